/*
 * Builds the view models that the schedule controller renders, one method per page, each taking a
 * day index, a session id or a speaker id as needed.
 */
using AgenderCore.Framework;
using AgenderWeb.ViewModels;

namespace AgenderWeb.WorkerServices
{
    public interface IScheduleServices
    {
        MainMenuViewModel GetContentForMainMenu();

        DayViewModel GetContentForDay(int index);

        SessionViewModel GetSessionDetails(string id, int returnIndex);

        SpeakersViewModel GetSpeakers();

        SpeakerViewModel GetSpeakerAndSessions(string id);
    }
}
