/*
 * Uses xUnit to check that HomeController.Index sets a fixed ViewBag message and that the
 * MenuController actions return partial views whose MenuViewModel holds the expected items.
 * Reflection then checks that four menu actions carry ChildActionOnlyAttribute.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using RenderAction.Controllers;
using RenderAction.ViewModels;
using Xunit;

namespace Tests
{
    public class RenderActionTests
    {
        [Fact]
        public void IndexSetsTheMessage()
        {
            var controller = new HomeController();
            controller.Index();
            Assert.Equal("Playing with RenderActions!", controller.ViewBag.Message);
        }

        [Fact]
        public void ListBuildsTheMainMenu()
        {
            // The cast makes the test fail if List returns any other result type.
            var result = (PartialViewResult)new MenuController().List();
            Assert.Equal("_Menu", result.ViewName);
            Assert.Equal(new[] { "Home", "About us" }, ((MenuViewModel)result.Model).MenuItems.Select(i => i.LinkText));
        }

        [Fact]
        public void List1BuildsTheMenuFromTheGivenItems()
        {
            var items = new List<MenuItem> { new MenuItem { LinkText = "One" }, new MenuItem { LinkText = "Two" } };
            var result = (PartialViewResult)new MenuController().List1(items);
            // The model must hold the given items in the same order; an empty list must give an
            // empty menu.
            Assert.Equal(items, ((MenuViewModel)result.Model).MenuItems);
            Assert.Empty(((MenuViewModel)((PartialViewResult)new MenuController().List1(new List<MenuItem>())).Model).MenuItems);
        }

        [Fact]
        public void MenuActionsAreChildOnly()
        {
            // The method must be declared with the attribute itself, because inherit is false; a
            // missing method name makes the test fail.
            foreach (var name in new[] { "List", "List1", "CurrentTime", "Copyright" })
                Assert.NotEmpty(typeof(MenuController).GetMethod(name).GetCustomAttributes(typeof(ChildActionOnlyAttribute), false));
        }
    }
}
