/*
 * Serves the customer editor partial. Edit loads a customer by the id posted under the field name
 * "customerList". Update validates and saves a posted customer, then re-renders the same partial
 * with a result message.
 */
using System.Web.Mvc;

using MvcGallery3.Extensions.Filters;
using AjaxForm.WorkerServices.Abstractions;
using AjaxForm.WorkerServices.Customers;
using Northwind.Model;

namespace AjaxForm.Controllers
{
    public class CustomerController : Controller
    {
        private readonly ICustomerWorkerServices _service;

        public CustomerController()
            : this(new CustomerWorkerServices())
        { }

        public CustomerController(ICustomerWorkerServices service)
        {
            _service = service;
        }

        [AjaxOnly]
        public ActionResult Edit([Bind(Prefix = "customerList")]string customerId)
        {
            var viewModel = _service.EditCustomer(customerId);
            // For AJAX requests, the company name is sent in a Content-Title response header
            // alongside the partial HTML.
            if (Request.IsAjaxRequest())
                HttpContext.Response.AddHeader("Content-Title", viewModel.Customer.CompanyName);
            return PartialView("_customerEditor", viewModel);
        }

        public ActionResult Update(Customer customer)
        {
            var viewModel = _service.TryUpdateCustomer(ControllerContext, customer);
            return PartialView("_customerEditor", viewModel);
        }
    }
}
