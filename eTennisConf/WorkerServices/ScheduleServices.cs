/*
 * Builds each view model by reading the conference data from MvcApplication.GetData and copying or
 * looking up the pieces a page needs. No state is kept between calls, so every method starts from
 * whatever GetData returns at that moment.
 */
using System.Web;
using eTennisConf.ViewModels;

namespace eTennisConf.WorkerServices
{
    public class ScheduleServices : IScheduleServices
    {
        public MainMenuViewModel GetContentForMainMenu()
        {
            var data = MvcApplication.GetData();

            var ret = new MainMenuViewModel
            {
                Date = data.Date,
                Location = data.Location,
                ViewTitle = data.Conference,
                Days = data.Days
            };

            return ret;
        }

        public DayViewModel GetContentForDay(int index)
        {
            var data = MvcApplication.GetData();
            // index is used directly as a list position, so it must lie between 0 and the number
            // of days minus one; otherwise indexing throws.
            var ret = new DayViewModel
            {
                CurrentDay = data.Days[index],
                ViewTitle = data.Days[index].Date,
                DayIndex = index
            };

            return ret;
        }

        public SessionViewModel GetSessionDetails(string id)
        {
            var data = MvcApplication.GetData();
            var ret = new SessionViewModel
            {
                CurrentSession = data.GetSessionById(id),
                ViewTitle = "Session: " + id
            };

            return ret;
        }


        public SpeakersViewModel GetSpeakers()
        {
            var data = MvcApplication.GetData();

            var ret = new SpeakersViewModel()
            {
                ViewTitle = "Speakers",
                Speakers = data.Speakers
            };

            return ret;
        }

        /// <summary>
        /// Gets all data for speaker (with sessions).
        /// </summary>
        /// <param name="id">Speaker id</param>
        /// <returns>SpeakerViewModel containing also sessions</returns>
        public SpeakerViewModel GetSpeakerAndSessions(string id)
        {
            var data = MvcApplication.GetData();

            var ret = new SpeakerViewModel
            {
                Speaker = data.GetSpeakerById(id),
                Sessions = data.GetSessionsForSpeaker(id)
            };

            // This is set after the initializer because it reads the speaker just looked up, so a
            // lookup that yields null makes this line throw.
            ret.ViewTitle = ret.Speaker.Name;
            return ret;
        }
    }
}
