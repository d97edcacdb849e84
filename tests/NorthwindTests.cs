/*
 * Exercises the data layer: CustomerRepository's find and update calls, the NorthwindEntities sets
 * and navigation properties, the customer order history function, and the collections that keep
 * Product.Supplier in step. Each test starts from NewDatabase, which CustomerSiteTests also calls,
 * so every test reads the seeded data unchanged.
 */
using System;
using System.IO;
using System.Linq;
using Northwind.DAL;
using Northwind.DAL.Repositories;
using Northwind.Model;
using Xunit;

namespace Tests
{
    public class NorthwindTests
    {
        /// <summary>Each test gets a new database, made by the SQL Server stand-in from its script.</summary>
        public static void NewDatabase()
        {
            SiteRequest.Use(AppDomain.CurrentDomain.BaseDirectory);
            Stubs.SqlServerStandIn.Register();
            // A GUID in "N" format gives 32 hex digits with no hyphens, which makes a new folder
            // name for each test.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // A connection string that uses |DataDirectory| resolves against this value, so each
            // test's database lives in its own empty folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir + "/");
        }

        public NorthwindTests()
        {
            NewDatabase();
        }

        [Fact]
        public void FindAllGivesEveryCustomer()
        {
            Assert.Equal(5, new CustomerRepository().FindAll().Count);
        }

        [Fact]
        public void FindByIdGivesTheCustomerOrNull()
        {
            Assert.Equal("Great Lakes Food Market", new CustomerRepository().FindById("GREAL").CompanyName);
            Assert.Null(new CustomerRepository().FindById("NOONE"));
        }

        [Fact]
        public void UpdateSavesNameAndCountry()
        {
            var repository = new CustomerRepository();
            // Update returns true when the customer exists and was saved, and false for an unknown
            // id.
            Assert.True(repository.Update(new Customer { CustomerID = "ALFKI", CompanyName = "Alfreds", Country = "USA" }));
            var stored = new CustomerRepository().FindById("ALFKI");
            Assert.Equal("Alfreds", stored.CompanyName);
            Assert.Equal("USA", stored.Country);
            Assert.False(repository.Update(new Customer { CustomerID = "NOONE", CompanyName = "x", Country = "USA" }));
        }

        [Fact]
        public void SupplierLoadsItsProductsLazily()
        {
            using (var context = new NorthwindEntities())
            {
                var supplier = context.Suppliers.First(s => s.SupplierID == 1);
                // Reading Products on a loaded supplier fills the collection, and each product's
                // Supplier points back to that same instance. The names are sorted because the
                // store's order is not asserted.
                Assert.Equal(new[] { "Aniseed Syrup", "Chai", "Chang" }, supplier.Products.Select(p => p.ProductName).OrderBy(n => n));
                Assert.Same(supplier, supplier.Products.First().Supplier);
                Assert.Equal("United Package", context.Orders.First(o => o.OrderID == 10692).Shipper.CompanyName);
                Assert.Equal(2, context.Regions.First(r => r.RegionID == 1).Territories.Count);
            }
        }

        [Fact]
        public void EverySetReads()
        {
            using (var context = new NorthwindEntities())
            {
                Assert.Equal(2, context.Categories.Count());
                Assert.Equal("RETAIL", context.CustomerDemographics.Single().CustomerTypeID);
                Assert.Equal("Davolio", context.Employees.OrderBy(e => e.EmployeeID).First().LastName);
                // An order detail is identified by its order and product together, so Single needs
                // both values.
                Assert.Equal(21, context.Order_Details.Single(d => d.OrderID == 10643 && d.ProductID == 4).Quantity);
                Assert.Equal("Bellevue", context.Territories.Single(t => t.TerritoryID == "98004").TerritoryDescription);
                Assert.Equal("(503) 555-9831", context.Shippers.First(s => s.ShipperID == 1).Phone);
            }
        }

        [Fact]
        public void OrderHistorySumsEachProductsQuantity()
        {
            using (var context = new NorthwindEntities())
            {
                var history = context.GetCustomerOrderHistory("ALFKI").OrderBy(r => r.ProductName).ToList();
                Assert.Equal(new[] { "Aniseed Syrup", "Boysenberry Spread", "Chai" }, history.Select(r => r.ProductName));
                // Totals are nullable ints, summed per product across the customer's orders. A
                // customer with no orders gives an empty result rather than an error.
                Assert.Equal(new int?[] { 6, 41, 30 }, history.Select(r => r.Total));
                Assert.Empty(context.GetCustomerOrderHistory("PARIS"));
            }
        }

        [Fact]
        public void FixupCollectionKeepsBackReferencesInStep()
        {
            var supplier = new Supplier();
            var other = new Supplier();
            var chai = new Product();
            var chang = new Product();
            // Adding a product to the collection sets its Supplier back-reference.
            supplier.Products.Add(chai);
            supplier.Products.Add(chang);
            Assert.Same(supplier, chai.Supplier);

            // Adding chang to other moves its Supplier there first. The later Remove from supplier
            // leaves chang's Supplier as other, which the assertion checks.
            other.Products.Add(chang);
            supplier.Products.Remove(chang);
            Assert.Same(other, chang.Supplier);

            // Clear detaches every product, which sets chai's Supplier to null.
            supplier.Products.Clear();
            Assert.Null(chai.Supplier);
            Assert.Empty(supplier.Products);
        }
    }
}
