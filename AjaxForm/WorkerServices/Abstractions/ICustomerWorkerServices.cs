/*
 * Contract the controllers call to build customer view models: list all, load one by id, or
 * validate and save.
 */
using System.Web.Mvc;

using AjaxForm.ViewModels.Customers;
using Northwind.Model;

namespace AjaxForm.WorkerServices.Abstractions
{
    public interface ICustomerWorkerServices
    {
        ListCustomersViewModel FindAllCustomers();
        EditCustomerViewModel EditCustomer(string id);
        EditCustomerViewModel TryUpdateCustomer(ControllerContext context, Customer customer);
    }
}
