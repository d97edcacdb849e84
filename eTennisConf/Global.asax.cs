/*
 * Configures routing and error filtering when the MVC application starts. It also provides the
 * conference data that every schedule service call reads, loading it from an XML file and keeping
 * it in the ASP.NET cache.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using AgenderCore.Framework;

namespace eTennisConf
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801

    public class MvcApplication : HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Keeps requests for .axd handlers out of MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Home", action = "Index", id = UrlParameter.Optional } // Parameter defaults
            );
        }

        /// <summary>
        /// Returns the cached ConferenceInfo. On a miss, either the first call or after the cache
        /// has dropped the entry, it reloads the data from App_Data and stores it again.
        /// </summary>
        public static ConferenceInfo GetData()
        {
            var data = HttpContext.Current.Cache["ConferenceData"] as ConferenceInfo;

            if (data == null)
            {
                var path = HttpContext.Current.Server.MapPath("~/App_Data/TennisConference.xml");
                data = ContentReader.Load(path);
                // Storing through the indexer attaches no expiry or file dependency to the entry.
                HttpContext.Current.Cache["ConferenceData"] = data;
            }

            return data;
        }

        protected void Application_Start()
        {
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
