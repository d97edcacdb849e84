/*
 * Wraps a single session for the session details response.
 */
using System.Web;
using AgenderCore.Framework;

namespace eTennisConf.ViewModels
{
    public class SessionViewModel : ScheduleViewModelBase
    {
        public Session CurrentSession { get; set; }
    }
}
