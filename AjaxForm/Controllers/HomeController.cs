/*
 * Renders the home page with the full customer list from the worker service, plus a static About
 * page; the parameterless constructor creates the concrete service, while the other accepts any
 * implementation.
 */
using System.Web.Mvc;

using AjaxForm.WorkerServices.Customers;
using AjaxForm.WorkerServices.Abstractions;

namespace AjaxForm.Controllers
{
    public class HomeController : Controller
    {
        private readonly ICustomerWorkerServices _service;

        public HomeController()
            : this(new CustomerWorkerServices())
        { }

        public HomeController(ICustomerWorkerServices service)
        {
            _service = service;
        }

        public ActionResult Index()
        {
            var viewModel = _service.FindAllCustomers();
            return View(viewModel);
        }

        public ActionResult About()
        {
            return View();
        }
    }
}
