/*
 * On application start, registers areas, a global error-handling filter and the URL routes, in
 * that order.
 */
using Prg.WorkerServices.Abstractions;
using Northwind.Model;
using Prg.WorkerServices.Customers;
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Prg
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handler resources skip MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // For example, "/customer/edit/ABC" reaches the customer controller's edit action with
            // id "ABC", while an empty path falls back to Home/Index with no id.
            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", //URL
                new { controller = "Home", action = "Index", id = UrlParameter.Optional } // Parameter defaults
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
