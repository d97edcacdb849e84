/*
 * Serves the home page, which lists every customer returned by the worker service, and a static
 * About page.
 */
using Prg.ViewModels.Customers;

using Prg.WorkerServices.Abstractions;
using Prg.WorkerServices.Customers;
using System;
using System.Web;
using System.Web.Mvc;

namespace Prg.Controllers
{
    public class HomeController : Controller
    {
        private readonly ICustomerWorkerServices _service;

        public HomeController() : this(new CustomerWorkerServices())
        {
        }

        public HomeController(ICustomerWorkerServices service)
        {
            _service = service;
        }

        public ActionResult Index()
        {
            // Only the customer list and title are filled here; the single Customer stays unset.
            EditCustomerViewModel model = _service.FindAllCustomers();

            return View(model);
        }

        public ActionResult About()
        {
            return View();
        }
    }
}
