/*
 * Exposes home-page MVC actions that each render their default view, moving values from route data
 * or request parameters into ViewBag or ViewData for the view to show.
 */
using System;
using System.Web.Mvc;
using System.Web.UI.WebControls;

namespace HelloMvc.Controllers
{
	public class HomeController : Controller
	{
		/// <summary>
		/// Requests for action "Index", including the Default route's fallback, reach this method.
		/// </summary>
		[ActionName("Index")]
		public ActionResult Index1()
		{
			return View();
		}

		public ActionResult About()
		{
			ViewData[ "Param1"] = "SampleAuthor";
			ViewBag.Param1 = "SampleAuthor";
			return View();
		}

		public ActionResult Echo()
		{
			// The "data" route value wins, then the "today" request parameter, then an empty
			// string.
			object todaysData = RouteData.Values["data"];
			if(todaysData == null)
			{
				todaysData = Request.Params["today"];
				if(todaysData == null) todaysData = string.Empty;
			}
			this.ViewBag.Data = todaysData;
			return View();
		}

		public ActionResult ShowNumber()
		{
			// The view gets -1 when no route supplies an id.
			this.ViewBag.Id = RouteData.Values["id"] ?? -1;
			return View();
		}

		/// <summary>
		/// NonAction keeps Foo unreachable by URL.
		/// </summary>
		[NonAction]
		public ActionResult Foo()
		{
			return View();
		}
	}
}
