/*
 * Carries the list of customers offered for selection, plus the inherited title.
 */
using Northwind.Model;
using System.Collections.Generic;

namespace Prg.ViewModels.Customers
{
    public class EditCustomerViewModelBase : ViewModelBase
    {
        public IList<Customer> Customers { get; set; }
    }
}
