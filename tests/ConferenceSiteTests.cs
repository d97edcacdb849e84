/*
 * Xunit tests for two conference sites, AgenderWeb and eTennisConf. Most tests call controller
 * actions directly and check the models, view names, exceptions and JSON settings they return.
 * Xunit builds a new instance for each test, so the constructor's ConferenceTests.Reset runs
 * before every test. Each test then points SiteRequest at a site's folder through Use before its
 * first controller call. The last test instead runs an action through MVC's invoker against a fake
 * request, so that the action's filters take part.
 */
using System.Linq;
using System.Web.Mvc;
using Xunit;
using Web = AgenderWeb;
using Tennis = eTennisConf;

namespace Tests
{
    public class ConferenceSiteTests
    {
        public ConferenceSiteTests()
        {
            ConferenceTests.Reset();
        }

        private static void Use(string site)
        {
            SiteRequest.Use(SiteRequest.Folder(site));
        }

        [Fact]
        public void GetDataLoadsTheFileOnceThenServesTheCache()
        {
            Use("AgenderWeb");
            var first = Web.MvcApplication.GetData();
            Assert.Equal(2, first.Days.Count);
            // Pointing at a folder that does not exist proves the next GetData call reads no
            // files, because it must still return the first object.
            SiteRequest.Use("/nowhere");
            Assert.Same(first, Web.MvcApplication.GetData());
            // Assert.Same checks reference identity, so eTennisConf's GetData must hand back the
            // very instance AgenderWeb loaded.
            Assert.Same(first, Tennis.MvcApplication.GetData());
        }

        [Fact]
        public void AgenderWebIndexAndDaysShowTheMainMenu()
        {
            Use("AgenderWeb");
            var controller = new Web.Controllers.ScheduleController();
            var index = (Web.ViewModels.MainMenuViewModel)((ViewResult)controller.Index()).Model;
            Assert.Equal("Tennis Tech Conference", index.ViewTitle);
            Assert.Equal(string.Empty, index.ActionBack);
            // Days answers with the partial view named "index", lower case exactly as asserted.
            Assert.Equal("index", ((PartialViewResult)controller.Days()).ViewName);
        }

        [Fact]
        public void AgenderWebDayGoesBackToDays()
        {
            Use("AgenderWeb");
            var day = (Web.ViewModels.DayViewModel)((PartialViewResult)new Web.Controllers.ScheduleController().Day(1)).Model;
            Assert.Equal("May 13, 2027", day.ViewTitle);
            Assert.Equal(1, day.DayIndex);
            Assert.Equal("Days", day.ActionBack);
        }

        [Fact]
        public void AgenderWebSessionGoesBackToItsDay()
        {
            Use("AgenderWeb");
            // GetSession takes a session id and a day index. The model's back link must point to
            // the day action with that index, 0 here, as its id.
            var session = (Web.ViewModels.SessionViewModel)((PartialViewResult)new Web.Controllers.ScheduleController().GetSession("s2", 0)).Model;
            Assert.Equal("Booking courts", session.CurrentSession.Title);
            Assert.Equal("Session: s2", session.ViewTitle);
            Assert.Equal("day", session.ActionBack);
            // RouteValueDictionary reads ActionBackParams's id value, so the check does not depend
            // on that object's declared type.
            Assert.Equal(0, new System.Web.Routing.RouteValueDictionary(session.ActionBackParams)["id"]);
        }

        [Fact]
        public void AgenderWebSpeakersAndSpeaker()
        {
            Use("AgenderWeb");
            var controller = new Web.Controllers.ScheduleController();
            Assert.Equal(3, ((Web.ViewModels.SpeakersViewModel)((PartialViewResult)controller.Speakers()).Model).Speakers.Count);
            var speaker = (Web.ViewModels.SpeakerViewModel)((PartialViewResult)controller.Speaker("SP1")).Model;
            Assert.Equal("Ana Novak", speaker.ViewTitle);
            // Assert.Equal on two sequences compares them element by element, so the sessions must
            // come back as S1 then S4, in that order.
            Assert.Equal(new[] { "S1", "S4" }, speaker.Sessions.Select(s => s.Id));
            Assert.Equal("speakers", speaker.ActionBack);
            // An unknown speaker id throws HttpException with code 404 instead of returning a
            // result.
            Assert.Equal(404, Assert.Throws<System.Web.HttpException>(() => controller.Speaker("nobody")).GetHttpCode());
        }

        [Fact]
        public void TennisHomeShowsTheConference()
        {
            Use("eTennisConf");
            var model = (Tennis.ViewModels.MainMenuViewModel)((ViewResult)new Tennis.Controllers.HomeController().Index()).Model;
            Assert.Equal("Ljubljana", model.Location);
            Assert.Equal(2, model.Days.Count);
        }

        [Fact]
        public void TennisAjaxAnswersJson()
        {
            Use("eTennisConf");
            var controller = new Tennis.Controllers.AjaxController();
            Assert.Equal(3, ((Tennis.ViewModels.DayViewModel)((JsonResult)controller.Day(0)).Data).CurrentDay.TimeSlots.SelectMany(t => t.Sessions).Count());
            Assert.Equal("Ranking players", ((Tennis.ViewModels.SessionViewModel)((JsonResult)controller.GetSession("S3")).Data).CurrentSession.Title);
            Assert.Equal(3, ((Tennis.ViewModels.SpeakersViewModel)((JsonResult)controller.Speakers()).Data).Speakers.Count);
            var speaker = (Tennis.ViewModels.SpeakerViewModel)((JsonResult)controller.Speaker("sp1")).Data;
            Assert.Equal(2, speaker.Sessions.Count);
            // Without AllowGet, MVC's JsonResult refuses to answer a GET request, so the speakers
            // list could not be fetched by GET.
            Assert.Equal(JsonRequestBehavior.AllowGet, ((JsonResult)controller.Speakers()).JsonRequestBehavior);
        }

        [Fact]
        public void AjaxOnlyRefusesAPlainRequest()
        {
            Use("eTennisConf");
            // The loop runs the same request twice, first plain and then with the XMLHttpRequest
            // header. The plain request must end with 404 and no speaker in the body. The Ajax
            // request must leave StatusCode at 0 and write a body that names Ana Novak.
            foreach (var ajax in new[] { false, true })
            {
                var request = new FakeRequest("/Ajax/Speakers");
                if (ajax) request.Header("X-Requested-With", "XMLHttpRequest");
                var controller = Mvc.Attach(new Tennis.Controllers.AjaxController(), request);
                // InvokeAction runs the action's filters as well as the action, unlike the direct
                // calls in the other tests. That is what lets a plain request be turned away here.
                controller.ActionInvoker.InvokeAction(controller.ControllerContext, "Speakers");
                Assert.Equal(ajax ? 0 : 404, controller.Response.StatusCode);
                Assert.Equal(ajax, ((FakeResponse)controller.Response).Body.ToString().Contains("Ana Novak"));
            }
        }
    }
}
