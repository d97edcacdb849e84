/*
 * Handles customer editing with a post-redirect-get cycle: choosing a customer or posting an
 * update redirects to the GET edit action, which restores any model state stored in TempData and
 * then asks the worker service for the view model. Update hands validation and saving to the
 * service, which writes errors and a status message into TempData before the redirect.
 */
using Northwind.DAL.Repositories;
using Northwind.DAL.Repositories.Abstractions;
using Northwind.Model;
using Prg.ViewModels.Customers;
using Prg.WorkerServices.Abstractions;
using Prg.WorkerServices.Customers;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Prg.Controllers
{
    public class CustomerController : Controller
    {
        private readonly ICustomerWorkerServices _service;

        public CustomerController() : this(new CustomerWorkerServices())
        {
        }

        public CustomerController(ICustomerWorkerServices service)
        {
            _service = service;
        }

        /// <summary>
        /// Activated by POST
        /// </summary>
        [HttpPost]
        [ActionName("edit")]
        public ActionResult EditViaPost([Bind(Prefix = "customerList")]string customerId)
        {
            // The id arrives from the form field named "customerList" because of the Bind prefix,
            // and is turned into a GET so refreshing the page does not repost.
            return RedirectToAction("edit", new { id = customerId});
        }

        /// <summary>
        /// Activated by GET
        /// </summary>
        [ActionName("edit")]
        [HttpGet]
        public ActionResult EditViaGet(string id)
        {
            // Must run before the view renders so that errors from a failed Update, carried across
            // the redirect, appear on the edit page.
            LoadStateFromTempData();

            EditCustomerViewModel model = _service.EditCustomer(id);

            return View("edit", model);
        }

        [HttpPost]
        public ActionResult Update(Customer customer)
        {
            _service.TryUpdateCustomer(this.ControllerContext, customer);

            // Redirects whatever the update outcome, so any errors reach the next GET only through
            // TempData.
            return RedirectToAction("edit", new { id = customer.CustomerID });
        }

        /// <summary>
        /// This loads the state back from Post-Redirect Get for MVC.
        /// </summary>
        private void LoadStateFromTempData()
        {
            var myModelState = TempData["ModelState"] as ModelStateDictionary;
            
            // TempData holds no model state unless an update failed validation just before.
            if (myModelState != null)
                ModelState.Merge(myModelState);

        }
    }
}
