/*
 * Serves the conference schedule pages. Each action asks the injected schedule service for a ready
 * view model and passes it to a view: a full view for Index and partial views for the others.
 */
using System;
using System.Web.Mvc;
using AgenderWeb.WorkerServices;

namespace AgenderWeb.Controllers
{
    public class ScheduleController : Controller
    {
        #region Fields

        private readonly IScheduleServices _service;

        #endregion

        #region Constructors

        /// <summary>
        /// MVC's default controller factory needs a parameterless constructor, so this one chains
        /// to a new ScheduleServices.
        /// </summary>
        public ScheduleController() : this(new ScheduleServices()) { }

        public ScheduleController(IScheduleServices service)
        {
            _service = service;
        }

        #endregion

        #region Methods - values got from client

        public ActionResult Index()
        {
            var viewModel = _service.GetContentForMainMenu();

            return View(viewModel);
        }

        public ActionResult Days()
        {
            var viewModel = _service.GetContentForMainMenu();

            // Renders the index view as a partial, using the same main menu model as Index.
            return PartialView("index", viewModel);
        }

        /// <summary>
        /// Bind Prefix maps the route's id segment onto dayIndex, so /Schedule/Day/2 gives 2.
        /// </summary>
        public ActionResult Day([Bind(Prefix = "id")]int dayIndex)
        {
            var viewModel = _service.GetContentForDay(dayIndex);

            return PartialView(viewModel);
        }

        /// <summary>
        /// URLs reach this action as session rather than GetSession. id comes from the route, and
        /// returnIndex comes from the query or form.
        /// </summary>
        [ActionName("session")]
        public ActionResult GetSession(string id, int returnIndex)
        {
            var viewModel = _service.GetSessionDetails(id, returnIndex);

            return PartialView(viewModel);
        }

        public ActionResult Speakers()
        {
            var viewModel = _service.GetSpeakers();

            return PartialView(viewModel);
        }

        public ActionResult Speaker(string id)
        {
            var viewModel = _service.GetSpeakerAndSessions(id);

            return PartialView(viewModel);
        }

        #endregion
    }
}
