/*
 * Builds the view models for a conference schedule: the main menu, a single day, one session, the
 * speaker list and one speaker with their sessions. Each method reads the conference data again
 * through MvcApplication.GetData and copies the parts it needs into a new view model. It also sets
 * ActionBack to name the target of the back link. A day index or speaker id that matches nothing
 * raises an HTTP 404, while a session lookup result is passed through as it stands.
 */
using System.Web;
using AgenderCore.Framework;
using AgenderWeb.ViewModels;

namespace AgenderWeb.WorkerServices
{
    public class ScheduleServices : IScheduleServices
    {
        #region Methods - content methods

        public MainMenuViewModel GetContentForMainMenu()
        {
            var conference = MvcApplication.GetData();

            // ActionBack is empty only here; every other method names a back target.
            var viewModel = new MainMenuViewModel
                {
                    Date = conference.Date,
                    Location = conference.Location,
                    ActionBack = string.Empty,
                    ViewTitle = conference.Conference,
                    Days = conference.Days
                };

            return viewModel;
        }

        public DayViewModel GetContentForDay(int index)
        {
            var conference = MvcApplication.GetData();
            // Valid indexes run from 0 to Count - 1, so with 3 days, index 3 or -1 gives a 404.
            if (index < 0 || index >= conference.Days.Count)
                throw new HttpException(404, "No such day");

            var viewModel = new DayViewModel
                {
                    CurrentDay = conference.Days[index],
                    ViewTitle = null,
                    ActionBack = "Days",
                    DayIndex = index
                };

            // Set after construction because the title depends on CurrentDay.
            viewModel.ViewTitle = viewModel.CurrentDay.Date;

            return viewModel;
        }

        public SessionViewModel GetSessionDetails(string id, int returnIndex)
        {
            var conference = MvcApplication.GetData();

            // ActionBackParams carries returnIndex as the id route value, so the back action can
            // reopen the day the user came from.
            var viewModel = new SessionViewModel
                {
                    CurrentSession = conference.GetSessionById(id),
                    ViewTitle = null,
                    ActionBack = "day",
                    ActionBackParams = new {id = returnIndex}
                };

            // The title uses the raw id, so it shows even if no session matches.
            viewModel.ViewTitle = "Session: " + id;

            return viewModel;
        }

        public SpeakersViewModel GetSpeakers()
        {
            var conference = MvcApplication.GetData();

            var viewModel = new SpeakersViewModel
                {
                    ViewTitle = "Speakers",
                    ActionBack = "Days",
                    Speakers = conference.Speakers,
                };

            return viewModel;
        }

        public SpeakerViewModel GetSpeakerAndSessions(string id)
        {
            var conference = MvcApplication.GetData();

            var viewModel = new SpeakerViewModel
                {
                    Speaker = conference.GetSpeakerById(id),
                    Sessions = conference.GetSessionsForSpeaker(id),
                    ActionBack = "speakers"
                };

            if (viewModel.Speaker == null)
                throw new HttpException(404, "No such speaker");
            viewModel.ViewTitle = viewModel.Speaker.Name;

            return viewModel;
        }

        #endregion
    }
}
