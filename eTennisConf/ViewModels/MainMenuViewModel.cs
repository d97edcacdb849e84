/*
 * Carries the conference date, the location and the list of days for the main menu.
 */
using System.Collections.Generic;
using System.Web;
using AgenderCore.Framework;

namespace eTennisConf.ViewModels
{
    public class MainMenuViewModel : ScheduleViewModelBase
    {
        public string Date { get; set; }
        public string Location { get; set; }
        public IList<Day> Days { get; set; }

    }
}
