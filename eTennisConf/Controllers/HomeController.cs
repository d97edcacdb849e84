/*
 * Renders the home page: Index gets the main-menu view model from the schedule service and hands
 * it to the default view.
 */
using System;
using System.Web;
using System.Web.Mvc;
using eTennisConf.ViewModels;
using eTennisConf.WorkerServices;

namespace eTennisConf.Controllers
{
    public class HomeController : Controller
    {
        private readonly IScheduleServices _service;

        /// <summary>
        /// MVC's default factory calls this constructor, which supplies ScheduleServices.
        /// </summary>
        public HomeController() : this(new ScheduleServices())
        {
        }

        public HomeController(IScheduleServices service)
        {
            _service = service;
        }

        public ActionResult Index()
        {
            var viewModel = _service.GetContentForMainMenu();
            return View(viewModel);
        }
    }
}
