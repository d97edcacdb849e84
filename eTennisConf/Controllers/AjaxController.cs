/*
 * Answers the app's asynchronous requests by passing route values to an IScheduleServices and
 * returning each resulting view model serialized as JSON.
 */
using System.Web;
using System.Web.Mvc;
using eTennisConf.ViewModels;
using eTennisConf.WorkerServices;
using MvcGallery3.Extensions.Filters;

namespace eTennisConf.Controllers
{
    public class AjaxController : Controller
    {
        private readonly IScheduleServices _service;

        /// <summary>
        /// MVC's default controller factory calls this parameterless constructor, which wires in
        /// ScheduleServices. The other constructor accepts any implementation.
        /// </summary>
        public AjaxController() : this(new ScheduleServices())
        {
        }

        public AjaxController(IScheduleServices service)
        {
            _service = service;
        }

        /// <summary>
        /// The Bind prefix maps the route's id segment to dayIndex, so /Ajax/Day/2 asks for the day
        /// at position 2.
        /// </summary>
        [AjaxOnly]
        public ActionResult Day([Bind(Prefix = "id")] int dayIndex)
        {

            var viewModel = _service.GetContentForDay(dayIndex);
            // AllowGet is needed because MVC otherwise refuses to return JSON to GET requests.
            return Json(viewModel, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// ActionName makes the URL segment "session", so /Ajax/session/abc calls this method with
        /// id "abc".
        /// </summary>
        [AjaxOnly, ActionName("session")]
        public ActionResult GetSession(string id)
        {
            var viewModel = _service.GetSessionDetails(id);
            return Json(viewModel, JsonRequestBehavior.AllowGet);
        }

        [AjaxOnly]
        public ActionResult Speakers()
        {
            var viewModel = _service.GetSpeakers();
            return Json(viewModel, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// This method gets the data to build the speakers details page.
        /// </summary>
        /// <param name="id">ID of the speaker</param>
        /// <returns>JSON object holding only the speaker, and its sessions data</returns>
        [AjaxOnly]
        public ActionResult Speaker(string id)
        {
            var viewModel = _service.GetSpeakerAndSessions(id);
            return Json(viewModel, JsonRequestBehavior.AllowGet);

        }

    }
}
