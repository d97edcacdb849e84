/*
 * Root view model holding only the page title that derived models share.
 */
namespace SEP.ViewModels
{
    public class ViewModelBase
    {
        public string Title { get; set; }

        public ViewModelBase() { }
    }
}
