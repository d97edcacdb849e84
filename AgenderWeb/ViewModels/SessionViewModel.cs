/*
 * Model for a single session's detail page, holding that session.
 */
using AgenderCore.Framework;

namespace AgenderWeb.ViewModels
{
    public class SessionViewModel : ScheduleViewModelBase
    {
        #region Properties

        public Session CurrentSession { get; set; }

        #endregion
    }
}
