/*
 * Sets up the application at start: it registers a global error-handling filter, then builds the
 * route table. Routes are matched in the order they are added. The fixed "about", "echo", "Num"
 * and "Even" patterns must therefore come before the catch-all Default route. Otherwise Default
 * would take "about" as a controller name.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using MvcGallery3.Extensions.Constraints;

namespace HelloMvc
{
	public class MvcApplication : HttpApplication
	{
		protected void Application_Start()
		{
			RegisterGlobalFilters(GlobalFilters.Filters);
			RegisterRoutes(RouteTable.Routes);
		}

		public static void RegisterGlobalFilters(GlobalFilterCollection filters)
		{
			filters.Add(new HandleErrorAttribute());
		}

		public static void RegisterRoutes(RouteCollection routes)
		{
			// Keeps .axd handler requests out of MVC routing.
			routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

			routes.MapRoute(
				"AboutRoute",
				"about",
				new { controller = "Home", action = "About" }
			);

			routes.MapRoute(
				"EchoRoute",
				"echo/{data}",
				new { controller = "Home", action = "Echo", data = UrlParameter.Optional }
				);

			// MVC anchors regex constraints to the whole value, so "Num/123" reaches ShowNumber,
			// while "Num/1234" falls through to Default.
			routes.MapRoute(
				"NumericRoute",
				"Num/{id}",
				new { controller = "Home", action = "ShowNumber", id = UrlParameter.Optional },
				new { id = @"\d{3}" }
				);

			// Whether an id matches is decided by EvenConstraint.
			routes.MapRoute(
				"NumericRouteEven",
				"Even/{id}",
				new { controller = "Home", action = "ShowNumber", id = UrlParameter.Optional },
				new { id = new EvenConstraint() }
			);

			routes.MapRoute(
				"Default", // Route name
				"{controller}/{action}/{id}", // URL with parameters
				new { controller = "Home", action = "Index", id = UrlParameter.Optional } // Parameter defaults
			);
		}
	}
}
