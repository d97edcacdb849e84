/*
 * Carries the customer list and page title into the home view.
 */
using System.Collections.Generic;
using Northwind.Model;

namespace AjaxForm.ViewModels.Customers
{
    public class ListCustomersViewModel : ViewModelBase
    {
        public IList<Customer> Customers { get; set; }
    }
}
