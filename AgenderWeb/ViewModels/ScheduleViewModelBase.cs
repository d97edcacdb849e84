/*
 * Shared by all schedule view models: a title, and the action and route values for the back link.
 */
namespace AgenderWeb.ViewModels
{
    public class ScheduleViewModelBase
    {
        #region Properties

        public string ViewTitle { get; set; }
        public string ActionBack { get; set; }
        public object ActionBackParams { get; set; }

        #endregion
    }
}
