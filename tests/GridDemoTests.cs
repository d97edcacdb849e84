/*
 * Tests GridDemo's HomeController actions and the Table and Grid HTML helpers over its list of
 * cities, with paging supplied by the Pager action. Pager unwraps the PagedViewModel from the
 * ViewResult. The helpers are built on an empty ViewContext and ViewPage, which is enough to
 * render them to a string.
 */
using System.Linq;
using System.Web.Mvc;
using GridDemo.Common;
using GridDemo.Controllers;
using GridDemo.Models;
using MvcGallery3.Extensions.Html;
using MvcGallery3.Extensions.Html.Grid;
using Xunit;

namespace Tests
{
    public class GridDemoTests
    {
        private static PagedViewModel<City> Pager(int? pageIndex)
        {
            return (PagedViewModel<City>)((ViewResult)new HomeController().Pager(pageIndex, null)).Model;
        }

        [Fact]
        public void BlockAndHelperShowFiveCities()
        {
            Assert.Equal(5, ((System.Collections.Generic.List<City>)((ViewResult)new HomeController().Block()).Model).Count);
            var helper = new HtmlHelper(new ViewContext(), new ViewPage());
            var html = helper.Table(((ViewResult)new HomeController().Helper()).Model as System.Collections.Generic.List<City>).ToString();
            Assert.Contains("<tr><td>Madrid</td><td>Spain</td><td>No</td></tr>", html);
            // A name holding markup and a country holding an ampersand come out HTML-encoded, so
            // cell text is escaped.
            html = helper.Table(new[] { new City { Name = "<b>Rome</b>", Country = "Italy & Vatican" } }).ToString();
            Assert.Contains("<td>&lt;b&gt;Rome&lt;/b&gt;</td><td>Italy &amp; Vatican</td>", html);
        }

        [Fact]
        public void PageThreeHoldsLondonAndLjubljana()
        {
            var model = Pager(3);
            Assert.Equal(3, model.PageCount);
            Assert.Equal(new[] { "London", "Ljubljana" }, model.PageItems.Select(c => c.Name));
        }

        [Fact]
        public void MissingOrNonPositivePageGivesPageOne()
        {
            // A null, zero or negative index each falls back to page one.
            foreach (var index in new int?[] { null, 0, -3 })
                Assert.Equal(1, Pager(index).PageIndex);
            // Page four lies past the last page, yet it still gives a model with no items rather
            // than an error.
            Assert.Empty(Pager(4).PageItems);
        }

        [Fact]
        public void GridHeadsColumnsAndTransformsCells()
        {
            var html = new HtmlHelper(new ViewContext(), new ViewPage()).Grid(Pager(3)).ToString();
            // The header row shows display titles such as "Been there?", and the last cell turns a
            // true or false value into Yes or No.
            Assert.Contains("<tr><th>City</th><th>Country</th><th>Been there?</th></tr>", html);
            Assert.Contains("<tr><td>London</td><td>UK</td><td>Yes</td></tr>", html);
            // Pager links are relative, holding only the pageIndex query.
            Assert.Contains("<a href=\"?pageIndex=3\">3</a>", html);
            html = new HtmlHelper(new ViewContext(), new ViewPage()).Grid(Pager(2)).ToString();
            Assert.Contains("<tr><td>Madrid</td><td>Spain</td><td>No</td></tr>", html);
        }
    }
}
