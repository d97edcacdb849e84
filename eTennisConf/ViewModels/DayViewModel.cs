/*
 * Carries one conference day and its position in the days list.
 */
using System.Web;
using AgenderCore.Framework;

namespace eTennisConf.ViewModels
{
    public class DayViewModel : ScheduleViewModelBase
    {
        public Day CurrentDay { get; set; }
        public int DayIndex { get; set; }
    }
}
