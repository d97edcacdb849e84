using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RenderAction.ViewModels;

namespace RenderAction.Controllers
{
    public class MenuController : Controller
    {
        [ChildActionOnly]
        public ActionResult List()
        {
            MenuViewModel viewModel = new MenuViewModel();
            viewModel.MenuItems.Add(new MenuItem
            {
                ActionName = "index",
                ControllerName = "Home",
                LinkText = "Home"
            });

            viewModel.MenuItems.Add(new MenuItem
            {
                ActionName = "about",
                ControllerName = "Home",
                LinkText = "About us"
            });

            return PartialView("_Menu", viewModel);
        }

        /// <summary>
        /// Copies the caller's items into a fresh view model in the same order; a null list throws
        /// at the foreach.
        /// </summary>
        [ChildActionOnly]
        public ActionResult List1(IList<MenuItem> items)
        {
            MenuViewModel viewModel = new MenuViewModel();
            foreach (MenuItem item in items)
            {
                viewModel.MenuItems.Add(item);
            }
            return PartialView("_Menu", viewModel);
        }

        /// <summary>
        /// Output is cached for five seconds, so the rendered time can lag by up to that long.
        /// </summary>
        [OutputCache(Duration=5),ChildActionOnly]
        public ActionResult CurrentTime()
        {
            return PartialView("_CurrentTime");
        }

        [OutputCache(Duration=5),ChildActionOnly]
        public ActionResult Copyright()
        {
            return Content("Courtesy of 'Programming ASP.NET MVC'", "text/html");
        }
    }
}
