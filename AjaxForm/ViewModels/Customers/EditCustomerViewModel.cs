/*
 * Carries one customer into the editor partial, plus the update result message.
 */
using Northwind.Model;

namespace AjaxForm.ViewModels.Customers
{
    public class EditCustomerViewModel : ViewModelBase
    {
        public Customer Customer { get; set; }

        public string OutputMessage { get; set; }
    }
}
