/*
 * Holds the page title that the customer view models inherit.
 */
namespace Prg.ViewModels
{
    public class ViewModelBase
    {
        public string Title { get; set; }
    }
}
