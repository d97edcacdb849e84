/*
 * Serves three demo pages, each building an in-memory list of City rows and passing it to a view
 * as the model, with the page header in ViewBag. Block and Helper pass the same five cities as a
 * plain list. Pager adds a sixth city and wraps the list in a PagedViewModel together with a page
 * number read from the request.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using GridDemo.Models;
using MvcGallery3.Extensions.Html;

namespace GridDemo.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Block()
        {
            // Block and Helper build identical models and, by MVC convention, each renders the
            // view named after its action.
            ViewBag.Header = "Cities in the world";

            var cities = new List<City>
            {
                new City { Name = "New York", Country = "USA", Visited = true },
                new City { Name = "Sydney", Country = "Australia", Visited = true },
                new City { Name = "Madrid", Country = "Spain", Visited = false },
                new City { Name = "Beijing", Country = "China", Visited = false },
                new City { Name = "London", Country = "UK", Visited = true }                          
            };

            return View(cities);
        }

        public ActionResult Helper()
        {
            ViewBag.Header = "Cities in the world";

            var cities = new List<City>
            {
                new City { Name = "New York", Country = "USA", Visited = true },
                new City { Name = "Sydney", Country = "Australia", Visited = true },
                new City { Name = "Madrid", Country = "Spain", Visited = false },
                new City { Name = "Beijing", Country = "China", Visited = false },
                new City { Name = "London", Country = "UK", Visited = true }                          
            };

            return View(cities);
        }


        /// <summary>
        /// The page number comes from the query string's pageIndex or else the route id, and may be absent.
        /// </summary>
        public ActionResult Pager(int? pageIndex, int? id)
        {
            ViewBag.Header = "Cities in the world";

            var cities = new List<City>
            {
                new City { Name = "New York", Country = "USA", Visited = true },
                new City { Name = "Sydney", Country = "Australia", Visited = true },
                new City { Name = "Madrid", Country = "Spain", Visited = false },
                new City { Name = "Beijing", Country = "China", Visited = false },
                new City { Name = "London", Country = "UK", Visited = true },
                new City { Name = "Ljubljana", Country = "Slovenia", Visited = true }
            };

            // A query-string pageIndex takes precedence over the route id, and 1 is used when
            // neither is given; for example /Home/Pager/3 yields 3, and /Home/Pager/3?pageIndex=2
            // yields 2.
            var index = pageIndex ?? id ?? 1;
            // Zero and negative values are raised to 1, so -4 becomes 1; values above the last
            // page pass through unchanged.
            index = index < 1 ? 1 : index;

            // The full list and the page number go to the view model, not a slice already cut to
            // PageSize.
            var model = new PagedViewModel<City>
            {
                PageIndex = index,
                PageSize = 2,
                DataSource = cities
            };

            return View(model);
        }
    }
}
