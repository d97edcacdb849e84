/*
 * Boots the MVC site. At start it adds a global error filter and a default route to the schedule
 * controller. GetData loads the conference content into the ASP.NET cache the first time it is
 * asked for.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using AgenderCore.Framework;

namespace AgenderWeb
{
    public class MvcApplication : HttpApplication
    {
        #region Methods - Route setup

        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // An empty path resolves to Schedule/Index, and id may be left out.
            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Schedule", action = "Index", id = UrlParameter.Optional }
            );
        }
        #endregion

        public static ConferenceInfo GetData()
        {
            var conf = HttpContext.Current.Cache["ConferenceData"] as ConferenceInfo;

            // On a cache miss, or after the cache has evicted the entry, the XML file is read and
            // cached again.
            if (conf == null)
            {
                string confDataFileName = HttpContext.Current.Server.MapPath("~/App_Data/TennisConference.xml");
                conf = ContentReader.Load(confDataFileName);

                HttpContext.Current.Cache["ConferenceData"] = conf;
            }
            return conf;
        }

        protected void Application_Start()
        {
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
