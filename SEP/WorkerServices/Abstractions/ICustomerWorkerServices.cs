/*
 * Contract the controllers depend on for building customer view models, so a different
 * implementation can be passed in through their constructors.
 */
using Northwind.Model;
using SEP.ViewModels.Customers;
using System.Web.Mvc;

namespace SEP.WorkerServices.Abstractions
{
    public interface ICustomerWorkerServices
    {
        EditCustomerViewModelBase FindAllCustomers();

        EditCustomerViewModel EditCustomer(string id);

        EditCustomerViewModel TryUpdateCustomer(ControllerContext context, Customer customer);
    }
}
