/*
 * Shows the home page with the full customer list from the worker service, plus a static About
 * page; the parameterless constructor builds the default service and its repository.
 */
using SEP.ViewModels.Customers;
using SEP.WorkerServices.Abstractions;
using SEP.WorkerServices.Customers;
using System.Web.Mvc;

namespace SEP.Controllers
{
    public class HomeController : Controller
    {
        private readonly ICustomerWorkerServices _service;

        public HomeController() : this(new CustomerWorkerServices()) { }
        public HomeController(ICustomerWorkerServices service) { _service = service; }

        public ActionResult Index()
        {
            var model = _service.FindAllCustomers();

            return View(model);
        }

        public ActionResult About() { return View(); }
    }
}
