/*
 * Defines what controllers call to build customer view models and to validate and save edits, with
 * feedback written through the controller context.
 */
using Prg.ViewModels.Customers;
using System.Web;
using System.Web.Mvc;

namespace Prg.WorkerServices.Abstractions
{
    public interface ICustomerWorkerServices
    {
        EditCustomerViewModel FindAllCustomers();

        EditCustomerViewModel EditCustomer(string id);

        bool TryUpdateCustomer(ControllerContext context, Northwind.Model.Customer customer);
    }
}
