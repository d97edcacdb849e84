using System.Collections.Generic;
using Northwind.Model;

namespace Northwind.DAL.Repositories.Abstractions
{
    public interface ICustomerRepository
    {
        IList<Customer> FindAll();

        /// <summary>
        /// Returns null when no customer has the id.
        /// </summary>
        Customer FindById(string id);

        /// <summary>
        /// Stores CompanyName and Country on the existing customer; false when none has its CustomerID.
        /// </summary>
        bool Update(Customer customer);
    }
}
