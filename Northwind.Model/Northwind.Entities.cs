/*
 * Plain data classes for Northwind rows. Each property reads and writes its own private backing
 * field with no checks, so any value, null included, is stored as given. All accessors are
 * virtual, so a subclass can override any of them. Relations take two forms: Order, Product and
 * Territory hold object references, while Order and Order_Detail also carry ids as plain values.
 * Nothing here keeps those ids in step with the objects they name.
 */
namespace Northwind.Model {
    /// <summary>
    /// A product category.
    /// </summary>
    public class Category {
        /// <summary>
        /// An unset CategoryID reads as 0, the default for int.
        /// </summary>
        public virtual int CategoryID {
            get {
                return this._categoryID;
            }
            set {
                this._categoryID = value;
            }
        }
        
        public virtual string CategoryName {
            get {
                return this._categoryName;
            }
            set {
                this._categoryName = value;
            }
        }
        /// <summary>
        /// The backing fields are private, so the virtual accessors are the only way in, and an
        /// override decides what is stored.
        /// </summary>
        private int _categoryID;
        private string _categoryName;
    }
    /// <summary>
    /// A customer type.
    /// </summary>
    public class CustomerDemographic {
        public virtual string CustomerTypeID {
            get {
                return this._customerTypeID;
            }
            set {
                this._customerTypeID = value;
            }
        }
        
        public virtual string CustomerDesc {
            get {
                return this._customerDesc;
            }
            set {
                this._customerDesc = value;
            }
        }
        private string _customerTypeID;
        private string _customerDesc;
    }
    /// <summary>
    /// A customer: the sites list and edit its company name and country.
    /// </summary>
    public class Customer {
        /// <summary>
        /// CustomerRepository finds customers by this value in both FindById and Update. Update
        /// never changes it.
        /// </summary>
        public virtual string CustomerID {
            get {
                return this._customerID;
            }
            set {
                this._customerID = value;
            }
        }
        
        /// <summary>
        /// CompanyName and Country are the only fields CustomerRepository.Update copies onto the
        /// stored customer. A new value in any other field of the passed object is not saved.
        /// </summary>
        public virtual string CompanyName {
            get {
                return this._companyName;
            }
            set {
                this._companyName = value;
            }
        }
        
        public virtual string Country {
            get {
                return this._country;
            }
            set {
                this._country = value;
            }
        }
        /// <summary>
        /// Reference fields start as null, so an unset CompanyName or Country reads as null, not as
        /// an empty string.
        /// </summary>
        private string _customerID;
        private string _companyName;
        private string _country;
    }
    /// <summary>
    /// An employee.
    /// </summary>
    public class Employee {
        public virtual int EmployeeID {
            get {
                return this._employeeID;
            }
            set {
                this._employeeID = value;
            }
        }
        
        public virtual string LastName {
            get {
                return this._lastName;
            }
            set {
                this._lastName = value;
            }
        }
        
        public virtual string FirstName {
            get {
                return this._firstName;
            }
            set {
                this._firstName = value;
            }
        }
        private int _employeeID;
        private string _lastName;
        private string _firstName;
    }
    /// <summary>
    /// One product line of an order.
    /// </summary>
    public class Order_Detail {
        /// <summary>
        /// A line refers to its order and product by id alone and holds no Order or Product object.
        /// </summary>
        public virtual int OrderID {
            get {
                return this._orderID;
            }
            set {
                this._orderID = value;
            }
        }
        
        public virtual int ProductID {
            get {
                return this._productID;
            }
            set {
                this._productID = value;
            }
        }
        
        /// <summary>
        /// A short holds -32768 to 32767. An int must be cast to it, and in an unchecked context
        /// (short)40000 wraps to -25536.
        /// </summary>
        public virtual short Quantity {
            get {
                return this._quantity;
            }
            set {
                this._quantity = value;
            }
        }
        private int _orderID;
        private int _productID;
        private short _quantity;
    }
    /// <summary>
    /// A customer's order and the shipper that carries it.
    /// </summary>
    public class Order {
        public virtual int OrderID {
            get {
                return this._orderID;
            }
            set {
                this._orderID = value;
            }
        }
        
        /// <summary>
        /// This is a customer's id as a string, matching Customer.CustomerID, rather than a
        /// Customer reference. It is null until set.
        /// </summary>
        public virtual string CustomerID {
            get {
                return this._customerID;
            }
            set {
                this._customerID = value;
            }
        }
        
        /// <summary>
        /// Shipper is an object reference and stays null until set. The order has no separate
        /// shipper id to fall back on.
        /// </summary>
        public virtual Shipper Shipper {
            get {
                return this._shipper;
            }
            set {
                this._shipper = value;
            }
        }
        private int _orderID;
        private string _customerID;
        private Shipper _shipper;
    }
    /// <summary>
    /// A product and its supplier.
    /// </summary>
    public class Product {
        public virtual int ProductID {
            get {
                return this._productID;
            }
            set {
                this._productID = value;
            }
        }
        
        public virtual string ProductName {
            get {
                return this._productName;
            }
            set {
                this._productName = value;
            }
        }
        
        /// <summary>
        /// A product reaches its supplier only through this reference, which is null until set.
        /// </summary>
        public virtual Supplier Supplier {
            get {
                return this._supplier;
            }
            set {
                this._supplier = value;
            }
        }
        private int _productID;
        private string _productName;
        private Supplier _supplier;
    }
    /// <summary>
    /// A sales territory and its region.
    /// </summary>
    public class Territory {
        public virtual string TerritoryID {
            get {
                return this._territoryID;
            }
            set {
                this._territoryID = value;
            }
        }
        
        public virtual string TerritoryDescription {
            get {
                return this._territoryDescription;
            }
            set {
                this._territoryDescription = value;
            }
        }
        
        /// <summary>
        /// A territory reaches its region only through this reference, which is null until set.
        /// </summary>
        public virtual Region Region {
            get {
                return this._region;
            }
            set {
                this._region = value;
            }
        }
        private string _territoryID;
        private string _territoryDescription;
        private Region _region;
    }
    /// <summary>
    /// One row of a customer's order history: a product and the quantity ordered.
    /// </summary>
    public class GetCustomerOrderHistory_Result {
        public virtual string ProductName {
            get {
                return this._productName;
            }
            set {
                this._productName = value;
            }
        }
        
        /// <summary>
        /// Total is nullable, so a row can carry no total. SqlServerStandIn's Reader converts Int64
        /// values to Int32 before they reach an int property like this one. A value beyond Int32's
        /// range makes Convert.ToInt32 throw OverflowException.
        /// </summary>
        public virtual int? Total {
            get {
                return this._total;
            }
            set {
                this._total = value;
            }
        }
        private string _productName;
        private int? _total;
    }
}
