/*
 * Builds customer view models from a repository. TryUpdateCustomer runs validation first and
 * records failures in the calling controller's ModelState. It then reloads the stored customer by
 * id for the view model and calls the repository's Update only when validation passed. The output
 * message defaults to failure and changes only when Update returns true.
 */
using AjaxForm.ViewModels.Customers;
using AjaxForm.WorkerServices.Abstractions;
using Northwind.DAL.Repositories;
using Northwind.DAL.Repositories.Abstractions;
using Northwind.Model;
using System.Web.Mvc;

namespace AjaxForm.WorkerServices.Customers
{
    public class CustomerWorkerServices : ICustomerWorkerServices
    {
        /// <summary>
        /// Data source for every operation; the parameterless constructor creates the concrete
        /// repository.
        /// </summary>
        private readonly ICustomerRepository _repository;

        public CustomerWorkerServices()
            : this(new CustomerRepository())
        { }

        public CustomerWorkerServices(ICustomerRepository repository)
        {
            _repository = repository;
        }

        public ListCustomersViewModel FindAllCustomers()
        {
            var viewModel = new ListCustomersViewModel
            {
                Title = @"Customers",
                Customers = _repository.FindAll()
            };

            return viewModel;
        }

        public EditCustomerViewModel EditCustomer(string id)
        {
            var viewModel = new EditCustomerViewModel
            {
                Title = @"Edit customer",
                Customer = _repository.FindById(id)
            };

            return viewModel;
        }

        public EditCustomerViewModel TryUpdateCustomer(ControllerContext context, Customer customer)
        {
            var updated = false;
            var valid = Validate(context, customer);
            // The view model's Customer comes from the repository lookup, not from the posted
            // object, and is fetched before any update runs.
            var viewModel = EditCustomer(customer.CustomerID);
            if(valid)
                updated = Update(context, customer);
            viewModel.OutputMessage = @"Update failed. Check your input data!";
            if(updated)
                viewModel.OutputMessage = @"Successfully updated.";
            return viewModel;
        }

        private static bool Validate(ControllerContext context, Customer customer)
        {
            var valid = true;
            // Country must equal "USA" exactly. Equals here is ordinal and case-sensitive, so
            // "usa", empty or null all fail and add a Country model error.
            if (string.IsNullOrEmpty(customer.Country) || !customer.Country.Equals("USA"))
            {
                var modelState = context.Controller.ViewData.ModelState;
                modelState.AddModelError("Country", "Invalid country. Can only be 'USA'.");
                valid = false;
            }

            return valid;
        }

        private bool Update(ControllerContext context, Customer customer)
        {
            return _repository.Update(customer);
        }
    }
}
