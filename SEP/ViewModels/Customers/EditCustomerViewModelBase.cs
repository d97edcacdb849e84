/*
 * View model carrying a page title and a customer list, which the constructor starts as an empty
 * list rather than null.
 */
using System.Collections.Generic;

namespace SEP.ViewModels.Customers
{
    public class EditCustomerViewModelBase : ViewModelBase
    {
        public IList<Northwind.Model.Customer> Customers { get; set; }

        public EditCustomerViewModelBase() { Customers = new List<Northwind.Model.Customer>(); }
    }
}
