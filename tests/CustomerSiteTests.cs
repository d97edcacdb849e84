/*
 * Drives the SEP, Prg and AjaxForm customer sites through their home and customer controllers,
 * against a new database for each test. The tests check listing, editing, and the rule that an
 * update is stored only when Country is USA. Posted attaches a POST to /Customer/Update carrying
 * the X-Requested-With header. Stored reads the customer back through a new repository to show
 * whether an update reached storage. Each site reports a refused update its own way: SEP through a
 * ModelState error, Prg through a redirect with state kept in TempData, and AjaxForm through a
 * partial view carrying an output message.
 */
using System.Linq;
using System.Web.Mvc;
using Northwind.DAL.Repositories;
using Northwind.Model;
using Xunit;

namespace Tests
{
    /// <summary>The three customer sites, through their controllers as MVC builds them, on a new database each.</summary>
    public class CustomerSiteTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this constructor gives each test its own
        /// database. The counts of five customers and the unchanged names rely on that.
        /// </summary>
        public CustomerSiteTests()
        {
            NorthwindTests.NewDatabase();
        }

        private static T Posted<T>(T controller) where T : Controller
        {
            // X-Requested-With set to XMLHttpRequest is the header that MVC's IsAjaxRequest
            // checks. The same request is used for all three sites.
            return Mvc.Attach(controller, new FakeRequest("/Customer/Update", "POST").Header("X-Requested-With", "XMLHttpRequest"));
        }

        private static Customer Stored(string id)
        {
            // A fresh repository reads from the database, so the value shows what Update stored
            // rather than what was posted.
            return new CustomerRepository().FindById(id);
        }

        [Fact]
        public void SepListsEditsAndSavesOnlyUsa()
        {
            var list = (SEP.ViewModels.Customers.EditCustomerViewModelBase)((ViewResult)new SEP.Controllers.HomeController().Index()).Model;
            Assert.Equal(5, list.Customers.Count);
            var edit = (SEP.ViewModels.Customers.EditCustomerViewModel)((ViewResult)new SEP.Controllers.CustomerController().Edit("ANATR")).Model;
            Assert.Equal("Ana Trujillo Emparedados", edit.Customer.CompanyName);

            var refused = Posted(new SEP.Controllers.CustomerController());
            // Mexico is refused. The stored name must still be the original one, and the error
            // text ends with a trailing space.
            refused.Update(new Customer { CustomerID = "ANATR", CompanyName = "Ana", Country = "Mexico" });
            Assert.Equal("Invalid country. ", refused.ModelState["Country"].Errors.Single().ErrorMessage);
            Assert.Equal("Ana Trujillo Emparedados", Stored("ANATR").CompanyName);

            var saved = Posted(new SEP.Controllers.CustomerController());
            // With USA the update is stored, and SEP answers with the Edit view itself rather than
            // a redirect, with the saved customer as its model.
            var result = (ViewResult)saved.Update(new Customer { CustomerID = "ANATR", CompanyName = "Ana", Country = "USA" });
            Assert.Equal("Edit", result.ViewName);
            Assert.Equal("Ana", Stored("ANATR").CompanyName);
            Assert.Equal("USA", ((SEP.ViewModels.Customers.EditCustomerViewModel)result.Model).Customer.Country);
        }

        [Fact]
        public void PrgRedirectsToEditAndCarriesStateThroughTempData()
        {
            Assert.Equal(5, ((Prg.ViewModels.Customers.EditCustomerViewModel)((ViewResult)new Prg.Controllers.HomeController().Index()).Model).Customers.Count);
            // EditViaPost answers with a redirect to the edit action, carrying the id, instead of
            // rendering a page.
            var redirect = (RedirectToRouteResult)new Prg.Controllers.CustomerController().EditViaPost("PARIS");
            Assert.Equal("edit", redirect.RouteValues["action"]);
            Assert.Equal("PARIS", redirect.RouteValues["id"]);

            var refused = Posted(new Prg.Controllers.CustomerController());
            Assert.Equal("PARIS", ((RedirectToRouteResult)refused.Update(new Customer { CustomerID = "PARIS", CompanyName = "P", Country = "France" })).RouteValues["id"]);
            // A second controller plays the follow-up GET. Copying TempData across is what carries
            // the refused post's error into this request.
            var next = Mvc.Attach(new Prg.Controllers.CustomerController(), new FakeRequest("/Customer/edit/PARIS"));
            next.TempData = refused.TempData;
            var page = (ViewResult)next.EditViaGet("PARIS");
            // The page shows the stored name rather than the posted "P", and the Country error is
            // back in ModelState with its fuller wording.
            Assert.Equal("Paris specialites", ((Prg.ViewModels.Customers.EditCustomerViewModel)page.Model).Customer.CompanyName);
            Assert.Equal("Invalid country. Can only be 'USA'.", next.ModelState["Country"].Errors.Single().ErrorMessage);

            var saved = Posted(new Prg.Controllers.CustomerController());
            saved.Update(new Customer { CustomerID = "PARIS", CompanyName = "P", Country = "USA" });
            // A successful Update leaves its message in TempData for the page that follows the
            // redirect.
            Assert.Equal("Successfully updated.", saved.TempData["OutputMessage"]);
            Assert.Equal("P", Stored("PARIS").CompanyName);
        }

        [Fact]
        public void AjaxFormEditsInAPartialAndSavesOnlyUsa()
        {
            Assert.Equal(5, ((AjaxForm.ViewModels.Customers.ListCustomersViewModel)((ViewResult)new AjaxForm.Controllers.HomeController().Index()).Model).Customers.Count);
            var editor = Posted(new AjaxForm.Controllers.CustomerController());
            // Edit returns the _customerEditor partial and puts the company name into a
            // Content-Title response header. The test reads that header from FakeResponse.
            var edit = (PartialViewResult)editor.Edit("LONEP");
            Assert.Equal("_customerEditor", edit.ViewName);
            Assert.Equal("Lonesome Pine Restaurant", ((FakeResponse)editor.Response).AddedHeaders["Content-Title"]);

            var refused = Posted(new AjaxForm.Controllers.CustomerController());
            var answer = (AjaxForm.ViewModels.Customers.EditCustomerViewModel)((PartialViewResult)refused.Update(new Customer { CustomerID = "LONEP", CompanyName = "L", Country = "UK" })).Model;
            Assert.Equal("Update failed. Check your input data!", answer.OutputMessage);
            // A refused update returns the partial again with a failure message and a Country
            // entry in ModelState, and the stored name stays unchanged.
            Assert.True(refused.ModelState.ContainsKey("Country"));
            Assert.Equal("Lonesome Pine Restaurant", Stored("LONEP").CompanyName);

            var saved = Posted(new AjaxForm.Controllers.CustomerController());
            answer = (AjaxForm.ViewModels.Customers.EditCustomerViewModel)((PartialViewResult)saved.Update(new Customer { CustomerID = "LONEP", CompanyName = "L", Country = "USA" })).Model;
            Assert.Equal("Successfully updated.", answer.OutputMessage);
            Assert.Equal("L", Stored("LONEP").CompanyName);
        }
    }
}
