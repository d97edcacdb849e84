/*
 * Carries the full speaker list for the speakers overview response.
 */
using System.Collections.Generic;
using System.Web;
using AgenderCore.Framework;

namespace eTennisConf.ViewModels
{
    public class SpeakersViewModel : ScheduleViewModelBase
    {
        public IList<Speaker> Speakers { get; set; }
    }
}
