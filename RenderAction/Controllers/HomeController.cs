/*
 * Serves two full pages: Index passes a greeting through ViewBag to its view, and About renders
 * its view with no data.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace RenderAction.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Message = "Playing with RenderActions!";

            return View();
        }

        public ActionResult About()
        {
            return View();
        }
    }
}
