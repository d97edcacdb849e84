/*
 * Reads and updates Northwind customers through Entity Framework. Each method opens a new
 * NorthwindEntities and disposes it before returning, so no context outlives a call and nothing is
 * cached between calls.
 */
using System.Collections.Generic;
using System.Linq;
using Northwind.DAL.Repositories.Abstractions;
using Northwind.Model;

namespace Northwind.DAL.Repositories
{
    /// <summary>
    /// Each call works through its own NorthwindEntities.
    /// </summary>
    public class CustomerRepository : ICustomerRepository
    {
        public IList<Customer> FindAll()
        {
            using (var context = new NorthwindEntities())
            {
                // ToList runs the query while the context is still open. A deferred query returned
                // without being run would be enumerated only after the using block had disposed
                // its context.
                return context.Customers.ToList();
            }
        }

        public Customer FindById(string id)
        {
            using (var context = new NorthwindEntities())
            {
                return context.Customers.FirstOrDefault(c => c.CustomerID == id);
            }
        }

        public bool Update(Customer customer)
        {
            using (var context = new NorthwindEntities())
            {
                // The stored row is loaded into this call's context and changed there. The
                // customer passed in is never attached, so any field of it other than the two
                // copied below is ignored.
                var stored = context.Customers.FirstOrDefault(c => c.CustomerID == customer.CustomerID);
                if (stored == null)
                    return false;

                stored.CompanyName = customer.CompanyName;
                stored.Country = customer.Country;
                context.SaveChanges();
                return true;
            }
        }
    }
}
