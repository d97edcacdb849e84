/*
 * Model for a speaker's page: the speaker together with a list of sessions.
 */
using System.Collections.Generic;
using AgenderCore.Framework;

namespace AgenderWeb.ViewModels
{
    public class SpeakerViewModel : ScheduleViewModelBase
    {
        #region Properties

        public Speaker Speaker { get; set; }

        public IList<Session> Sessions { get; set; }

        #endregion
    }
}
