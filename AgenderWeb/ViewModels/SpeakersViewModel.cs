/*
 * Model for the speakers list page, holding the speakers to show.
 */
using System.Collections.Generic;
using AgenderCore.Framework;

namespace AgenderWeb.ViewModels
{
    public class SpeakersViewModel : ScheduleViewModelBase
    {
        #region Properties

        public IList<Speaker> Speakers { get; set; }

        #endregion
    }
}
