/*
 * Main menu model holding the conference date and location as text, plus the list of days.
 */
using System.Collections.Generic;
using AgenderCore.Framework;

namespace AgenderWeb.ViewModels
{
    public class MainMenuViewModel : ScheduleViewModelBase
    {
        #region Properties

        public string Date { get; set; }
        public string Location { get; set; }
        public IList<Day> Days { get; set; }

        #endregion
    }
}
