/*
 * Adds the single customer being edited to the inherited list and title.
 */
using Northwind.Model;

namespace Prg.ViewModels.Customers
{
    public class EditCustomerViewModel : EditCustomerViewModelBase
    {
        public Customer Customer { get; set; }
    }
}
