/*
 * Checks HelloMvc's route table and HomeController: which URLs reach which actions, the ViewBag
 * values those actions set, and that Application_Start registers the HandleError filter. Show
 * routes a URL through RegisterRoutes and asserts the chosen action. It then attaches the route
 * data to a controller, runs ShowNumber or Echo, and returns ViewBag.Id or ViewBag.Data
 * accordingly.
 */
using System.Web.Mvc;
using HelloMvc;
using HelloMvc.Controllers;
using Xunit;

namespace Tests
{
    public class HelloMvcTests
    {
        private static object Show(string url, string action)
        {
            var request = new FakeRequest(url);
            var route = Mvc.Route(MvcApplication.RegisterRoutes, request);
            Assert.Equal(action, route.Values["action"]);
            var controller = Mvc.Attach(new HomeController(), request, route);
            // Only two action names are told apart: any name other than ShowNumber runs Echo.
            if (action == "ShowNumber") controller.ShowNumber(); else controller.Echo();
            return action == "ShowNumber" ? controller.ViewBag.Id : controller.ViewBag.Data;
        }

        [Fact]
        public void IndexAndAboutAreRouted()
        {
            Assert.Equal("Index", Mvc.Route(MvcApplication.RegisterRoutes, new FakeRequest("/")).Values["action"]);
            var about = Mvc.Route(MvcApplication.RegisterRoutes, new FakeRequest("/about"));
            Assert.Equal("About", about.Values["action"]);
            var controller = new HomeController();
            controller.About();
            Assert.Equal("SampleAuthor", controller.ViewBag.Param1);
        }

        [Fact]
        public void EchoShowsTheSegmentOrElseToday()
        {
            // The path segment wins over the today query value. Without the segment, today is
            // used, and with neither, Data ends up as an empty string.
            Assert.Equal("hello", Show("/echo/hello?today=monday", "Echo"));
            Assert.Equal("monday", Show("/echo?today=monday", "Echo"));
            Assert.Equal(string.Empty, Show("/echo", "Echo"));
        }

        [Fact]
        public void NumTakesThreeDigitsOnly()
        {
            Assert.Equal("123", Show("/Num/123", "ShowNumber"));
            // "12" has two digits, so the Num rule does not match, and a later route takes Num as
            // the controller name.
            var fallThrough = Mvc.Route(MvcApplication.RegisterRoutes, new FakeRequest("/Num/12"));
            Assert.Equal("Num", fallThrough.Values["controller"]);
        }

        [Fact]
        public void EvenTakesEvenNumbersOnly()
        {
            Assert.Equal("4", Show("/Even/4", "ShowNumber"));
            // 3 is odd and "x" is not a number, so both pass the Even rule by and are routed with
            // Even as the controller.
            foreach (var url in new[] { "/Even/3", "/Even/x" })
            {
                var fallThrough = Mvc.Route(MvcApplication.RegisterRoutes, new FakeRequest(url));
                Assert.Equal("Even", fallThrough.Values["controller"]);
            }
        }

        [Fact]
        public void ShowNumberWithoutIdShowsMinusOne()
        {
            var controller = Mvc.Attach(new HomeController(), new FakeRequest("/Home/ShowNumber"));
            controller.ShowNumber();
            // With no id in the route, ShowNumber puts the integer -1 into ViewBag.Id, not a
            // string.
            Assert.Equal(-1, controller.ViewBag.Id);
        }

        [Fact]
        public void StartRegistersTheErrorFilter()
        {
            // GlobalFilters is static, so it is cleared first to make sure the filter found was
            // added by this call. Application_Start is non-public, so reflection invokes it.
            GlobalFilters.Filters.Clear();
            typeof(MvcApplication).GetMethod("Application_Start", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new MvcApplication(), null);
            Assert.Contains(GlobalFilters.Filters, f => f.Instance is HandleErrorAttribute);
        }
    }
}
