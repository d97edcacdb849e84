/*
 * Builds customer view models from a customer repository and applies updates. TryUpdateCustomer
 * validates the posted customer, saves it only if validation passes, and then rebuilds the edit
 * model from the repository. The returned model therefore holds the stored record, whether or not
 * the save happened. Validation errors go into the calling controller's ModelState.
 */
using Northwind.DAL.Repositories;
using Northwind.DAL.Repositories.Abstractions;
using Northwind.Model;
using SEP.ViewModels.Customers;
using SEP.WorkerServices.Abstractions;
using System.Web.Mvc;

namespace SEP.WorkerServices.Customers
{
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

        public EditCustomerViewModelBase FindAllCustomers()
        {
            var model = new EditCustomerViewModelBase
            {
                Title = "Find all",
                Customers = _repository.FindAll()
            };

            return model;
        }

        /// <summary>
        /// Makes two repository calls: one for the selected customer and one for the full list
        /// shown alongside it.
        /// </summary>
        public EditCustomerViewModel EditCustomer(string id)
        {
            var model = new EditCustomerViewModel
            {
                Title = "Edit customer",
                Customer = _repository.FindById(id),
                Customers = _repository.FindAll()
            };

            return model;
        }

        public EditCustomerViewModel TryUpdateCustomer(ControllerContext context, Customer customer)
        {
            if (Validate(context, customer))
                Update(customer);

            return EditCustomer(customer.CustomerID);
        }

        private static bool Validate(ControllerContext context, Customer customer)
        {
            var result = true;

            // Only the exact, case-sensitive value "USA" passes; "usa", null or an empty country
            // each add an error and make the method return false.
            if (string.IsNullOrEmpty(customer.Country) || !customer.Country.Equals("USA"))
            {
                context.Controller.ViewData.ModelState.AddModelError(nameof(customer.Country), "Invalid country. ");
                result = false;
            }

            return result;
        }

        private void Update(Customer customer)
        {
            _repository.Update(customer);
        }
    }
}
