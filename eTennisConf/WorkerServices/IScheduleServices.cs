/*
 * Defines the view-model lookups the controllers call, so another implementation can be passed to
 * their constructors instead of ScheduleServices.
 */
using System.Web;
using eTennisConf.ViewModels;

namespace eTennisConf.WorkerServices
{
    public interface IScheduleServices
    {

        MainMenuViewModel GetContentForMainMenu();
        DayViewModel GetContentForDay(int index);
        SessionViewModel GetSessionDetails(string id);
        SpeakersViewModel GetSpeakers();

        SpeakerViewModel GetSpeakerAndSessions(string id);
    }
}
