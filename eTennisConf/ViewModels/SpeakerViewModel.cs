/*
 * Pairs one speaker with the list of sessions looked up for that speaker.
 */
using System.Collections.Generic;
using System.Web;
using AgenderCore.Framework;

namespace eTennisConf.ViewModels
{
    public class SpeakerViewModel : ScheduleViewModelBase
    {
        public Speaker Speaker { get; set; }
        public IList<Session> Sessions { get; set; }
    }
}
