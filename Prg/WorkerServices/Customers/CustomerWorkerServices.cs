/*
 * Builds customer view models from a repository and carries out customer updates for the
 * controllers. An update first checks the country, then saves through the repository; each step
 * reports back by writing into the calling controller's TempData, either the model state with an
 * error or an output message, so the redirected GET can display it. A CustomerRepository is
 * created when no repository is passed in.
 */
using Prg.ViewModels.Customers;
using Prg.WorkerServices.Abstractions;
using Northwind.DAL.Repositories;
using System;
using System.Web;
using System.Web.Mvc;
using Northwind.Model;
using Northwind.DAL.Repositories.Abstractions;

namespace Prg.WorkerServices.Customers
{
    /// <summary>
    /// This is what the controller is 'made of'.
    /// </summary>
    public class CustomerWorkerServices : ICustomerWorkerServices
    {
        private readonly ICustomerRepository _repository;

        public CustomerWorkerServices() : this(new CustomerRepository())
        {
        }

        public CustomerWorkerServices(ICustomerRepository repository)
        {
            _repository = repository;
        }

        public EditCustomerViewModel FindAllCustomers()
        {
            var viewModel = new EditCustomerViewModel();
            viewModel.Title = "Find all";
            viewModel.Customers = _repository.FindAll();

            return viewModel;
        }

        public EditCustomerViewModel EditCustomer(string id)
        {
            var viewModel = new EditCustomerViewModel();

            viewModel.Title = "Edit customer";
            viewModel.Customer = _repository.FindById(id);
            // The edit view gets both the chosen customer and the full list, so another customer
            // can be picked from the same page.
            viewModel.Customers = _repository.FindAll();

            return viewModel;
        }

        public bool TryUpdateCustomer(ControllerContext context, Customer customer)
        {
            bool canUpdate = Validate(context, customer);
            // A failed validation returns before the repository is touched, so no output message
            // is set in that case.
            if (!canUpdate) return false;

            canUpdate = Update(context, customer);
            if(!canUpdate) return false;

            return true;    
        }

        private static bool Validate(ControllerContext context, Customer customer)
        {
            bool result = true;

            // Passes only when Country is exactly "USA" with ordinal, case-sensitive comparison;
            // null, empty or "usa" all fail.
            if (!(!string.IsNullOrEmpty(customer.Country) && customer.Country.Equals("USA")))
            {
                var modelState = context.Controller.ViewData.ModelState;
                modelState.AddModelError("Country", "Invalid country. Can only be 'USA'.");
                
                // Storing the model state in TempData lets it survive the redirect, where the edit
                // GET action merges it back.
                context.Controller.TempData["ModelState"] = modelState;

                result = false;
            }

            return result;
        }

        private bool Update(ControllerContext context, Customer customer)
        {
            bool result = _repository.Update(customer);

            // The message follows the repository's boolean result, so a false return is the only
            // signal of a failed save.
            string message = result == true
                ? "Successfully updated."
                : "Update failed. Check your input data!";

            context.Controller.TempData["OutputMessage"] = message;

            return result;
        }
    }
}
