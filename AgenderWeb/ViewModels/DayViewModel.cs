/*
 * Model for one day's page, carrying that day and its index.
 */
using AgenderCore.Framework;

namespace AgenderWeb.ViewModels
{
    public class DayViewModel : ScheduleViewModelBase
    {
        #region Properties

        public Day CurrentDay { get; set; }

        public int DayIndex { get; set; }

        #endregion
    }
}
