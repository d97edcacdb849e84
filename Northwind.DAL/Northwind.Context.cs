/*
 * Exposes the Northwind database through an Entity Framework ObjectContext. The context offers one
 * typed entity set per table and one call to the GetCustomerOrderHistory function. Each of the
 * three constructors passes the same container name to the base class and turns on lazy loading,
 * whatever connection it was given. Each set property builds its ObjectSet on first read and then
 * keeps it in a private field, so later reads return that same instance.
 */
namespace Northwind.DAL
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    using Northwind.Model;
    
    /// <summary>
    /// The context tracks the entities it loads. Every set property and the function call share its
    /// connection and its change tracking.
    /// </summary>
    public class NorthwindEntities : ObjectContext
    {
        /// <summary>
        /// Points to a named connection string in the application config.
        /// </summary>
        public const string ConnectionString = "name=NorthwindEntities";
        /// <summary>
        /// This is the default container that the set properties' short names are looked up in.
        /// "Categories" is found in NorthwindEntities, for example.
        /// </summary>
        public const string ContainerName = "NorthwindEntities";
    
        /// <summary>
        /// These backing fields stay null until their property is first read. After that they hold
        /// that context's set for its whole life.
        /// </summary>
        private ObjectSet<Category> _categories;
        private ObjectSet<CustomerDemographic> _customerDemographics;
        private ObjectSet<Customer> _customers;
        private ObjectSet<Employee> _employees;
        private ObjectSet<Order_Detail> _order_Details;
        private ObjectSet<Order> _orders;
        private ObjectSet<Product> _products;
        private ObjectSet<Region> _regions;
        private ObjectSet<Shipper> _shippers;
        private ObjectSet<Supplier> _suppliers;
        private ObjectSet<Territory> _territories;
    
        /// <summary>
        /// Uses the named connection string above, so the application config must define an entry
        /// called NorthwindEntities.
        /// </summary>
        public NorthwindEntities()
            : base(ConnectionString, ContainerName)
        {
            // With lazy loading on, reading a navigation property on a tracked entity can send a
            // further query through this context.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// The argument may be a "name=..." reference or a full entity connection string. The
        /// container name stays fixed either way.
        /// </summary>
        public NorthwindEntities(string connectionString)
            : base(connectionString, ContainerName)
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Uses a connection the caller has already built instead of reading one from config.
        /// </summary>
        public NorthwindEntities(EntityConnection connection)
            : base(connection, ContainerName)
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<Category> Categories
        {
            get
            {
                // Building the set on first read means that creating the context costs nothing for
                // sets that are never used. The same pattern repeats in every property below.
                if ((_categories == null))
                {
                    _categories = base.CreateObjectSet<Category>("Categories");
                }
                return _categories;
            }
        }

        public ObjectSet<CustomerDemographic> CustomerDemographics
        {
            get
            {
                if ((_customerDemographics == null))
                {
                    _customerDemographics = base.CreateObjectSet<CustomerDemographic>("CustomerDemographics");
                }
                return _customerDemographics;
            }
        }

        public ObjectSet<Customer> Customers
        {
            get
            {
                if ((_customers == null))
                {
                    _customers = base.CreateObjectSet<Customer>("Customers");
                }
                return _customers;
            }
        }

        public ObjectSet<Employee> Employees
        {
            get
            {
                if ((_employees == null))
                {
                    _employees = base.CreateObjectSet<Employee>("Employees");
                }
                return _employees;
            }
        }

        public ObjectSet<Order_Detail> Order_Details
        {
            get
            {
                if ((_order_Details == null))
                {
                    _order_Details = base.CreateObjectSet<Order_Detail>("Order_Details");
                }
                return _order_Details;
            }
        }

        public ObjectSet<Order> Orders
        {
            get
            {
                if ((_orders == null))
                {
                    _orders = base.CreateObjectSet<Order>("Orders");
                }
                return _orders;
            }
        }

        public ObjectSet<Product> Products
        {
            get
            {
                if ((_products == null))
                {
                    _products = base.CreateObjectSet<Product>("Products");
                }
                return _products;
            }
        }

        public ObjectSet<Region> Regions
        {
            get
            {
                if ((_regions == null))
                {
                    _regions = base.CreateObjectSet<Region>("Regions");
                }
                return _regions;
            }
        }

        public ObjectSet<Shipper> Shippers
        {
            get
            {
                if ((_shippers == null))
                {
                    _shippers = base.CreateObjectSet<Shipper>("Shippers");
                }
                return _shippers;
            }
        }

        public ObjectSet<Supplier> Suppliers
        {
            get
            {
                if ((_suppliers == null))
                {
                    _suppliers = base.CreateObjectSet<Supplier>("Suppliers");
                }
                return _suppliers;
            }
        }

        public ObjectSet<Territory> Territories
        {
            get
            {
                if ((_territories == null))
                {
                    _territories = base.CreateObjectSet<Territory>("Territories");
                }
                return _territories;
            }
        }

        /// <summary>
        /// Runs the imported GetCustomerOrderHistory function and returns its rows as
        /// GetCustomerOrderHistory_Result objects. Like any ObjectResult, the result can be
        /// enumerated only once.
        /// </summary>
        public ObjectResult<GetCustomerOrderHistory_Result> GetCustomerOrderHistory(string customerID)
        {
            ObjectParameter customerIDParameter;
            // A non-null ID is sent as the parameter value, so "ALFKI" reaches the function as
            // CustomerID = "ALFKI".
            if ((customerID != null))
            {
                customerIDParameter = new ObjectParameter("CustomerID", customerID);
            }
            else
            {
                // For a null ID, the type-only form still tells the function its string type while
                // sending no value.
                customerIDParameter = new ObjectParameter("CustomerID", typeof(string));
            }
    
            // The function name must match the one imported in the model, and the parameter name
            // must match its declared parameter.
            return base.ExecuteFunction<GetCustomerOrderHistory_Result>("GetCustomerOrderHistory", customerIDParameter);
        }
    }
}
