/*
 * Serves the customer edit screen; both actions hand their work to the customer worker service and
 * render the Edit view with the model it returns.
 */
using Northwind.Model;
using SEP.ViewModels.Customers;
using SEP.WorkerServices.Abstractions;
using SEP.WorkerServices.Customers;
using System.Web.Mvc;

namespace SEP.Controllers
{
    public class CustomerController : Controller
    {
        private readonly ICustomerWorkerServices _service;

        public CustomerController() : this(new CustomerWorkerServices()) { }

        public CustomerController(ICustomerWorkerServices service) { _service = service; }

        /// <summary>
        /// The id is bound from a request value named customerList rather than customerId.
        /// </summary>
        public ActionResult Edit([Bind(Prefix = "customerList")] string customerId)
        {
            var model = _service.EditCustomer(customerId);

            return View(model);
        }

        public ActionResult Update(Customer customer)
        {
            // Passing ControllerContext lets validation record errors in this controller's
            // ModelState.
            var model = _service.TryUpdateCustomer(ControllerContext, customer);

            return View("Edit", model);
        }
    }
}
