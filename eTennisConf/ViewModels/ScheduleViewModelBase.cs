/*
 * Holds the title and back-action fields that every schedule view model inherits.
 */
using System.Web;

namespace eTennisConf.ViewModels
{
    public class ScheduleViewModelBase
    {
        public string ViewTitle { get; set; }
        public string ActionBack { get; set; }
        public object ActionBackParams { get; set; }

    }
}
