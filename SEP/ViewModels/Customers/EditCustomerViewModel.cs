/*
 * Edit-screen model that adds the single customer being edited to the inherited customer list.
 */
namespace SEP.ViewModels.Customers
{
    public class EditCustomerViewModel : EditCustomerViewModelBase
    {
        public Northwind.Model.Customer Customer { get; set; }
    }
}
