/*
 * Holds the page title shared by the customer view models.
 */
namespace AjaxForm.ViewModels
{
    public class ViewModelBase
    {
        public string Title { get; set; }
    }
}
