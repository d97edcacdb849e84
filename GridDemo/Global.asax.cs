/*
 * Configures the MVC application at startup: Application_Start registers areas, adds
 * HandleErrorAttribute as a global filter, and then maps the routes.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace GridDemo
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801

    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handlers are kept out of MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // With these defaults, the site root goes to Home/Block, and a third URL segment such
            // as /Home/Pager/2 binds to the id parameter.
            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Home", action = "Block", id = UrlParameter.Optional } // Parameter defaults
            );

        }

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
