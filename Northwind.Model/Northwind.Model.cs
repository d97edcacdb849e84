/*
 * Defines plain data classes for suppliers, shippers and regions, each holding scalar fields plus
 * one child collection whose items point back at their parent. Each child collection is created on
 * first read as a FixupCollection and subscribed to a private handler. When items are added or
 * removed through a subscribed collection, the handler writes or clears the item's back-reference
 * property. The scalar properties only store and return their backing fields, with no checks.
 */
namespace Northwind.Model {
    using System.Collections.Generic;
    using System.Collections.Specialized;
    /// <summary>
    /// Supplier owns a set of products, and each product added through Products gets its Supplier
    /// property set to this instance.
    /// </summary>
    public class Supplier {
        public virtual int SupplierID {
            get {
                return this._supplierID;
            }
            set {
                this._supplierID = value;
            }
        }
        
        public virtual string CompanyName {
            get {
                return this._companyName;
            }
            set {
                this._companyName = value;
            }
        }
        
        public virtual string ContactName {
            get {
                return this._contactName;
            }
            set {
                this._contactName = value;
            }
        }
        
        public virtual string ContactTitle {
            get {
                return this._contactTitle;
            }
            set {
                this._contactTitle = value;
            }
        }
        
        public virtual string Address {
            get {
                return this._address;
            }
            set {
                this._address = value;
            }
        }
        
        public virtual string City {
            get {
                return this._city;
            }
            set {
                this._city = value;
            }
        }
        
        public virtual string Region {
            get {
                return this._region;
            }
            set {
                this._region = value;
            }
        }
        
        public virtual string PostalCode {
            get {
                return this._postalCode;
            }
            set {
                this._postalCode = value;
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
        
        public virtual string Phone {
            get {
                return this._phone;
            }
            set {
                this._phone = value;
            }
        }
        
        public virtual string Fax {
            get {
                return this._fax;
            }
            set {
                this._fax = value;
            }
        }
        
        public virtual string HomePage {
            get {
                return this._homePage;
            }
            set {
                this._homePage = value;
            }
        }
        
        /// <summary>
        /// The getter never returns null: reading it while the field is null creates and subscribes
        /// a new empty collection, so assigning null and reading again yields a fresh collection.
        /// </summary>
        public virtual ICollection<Product> Products {
            get {
                // Creating the collection lazily means the handler is attached before any caller
                // can add items, so no addition escapes the back-reference fixup.
                if ((this._products == null)) {
                    var newCollection = new FixupCollection<Product>();
                    newCollection.CollectionChanged += this.FixupProducts;
                    this._products = newCollection;
                }
                return this._products;
            }
            set {
                // This is a reference comparison, so assigning the instance already held does
                // nothing and cannot subscribe the handler twice.
                if ((this._products != value)) {
                    var previousValue = this._products as FixupCollection<Product>;
                    if ((previousValue != null)) {
                        // Detaching from the old collection stops later changes to it from
                        // rewriting back-references on products that no longer belong here.
                        previousValue.CollectionChanged -= this.FixupProducts;
                    }
                    this._products = value;
                    // Only a FixupCollection gets the handler; any other ICollection is stored as
                    // given, and adding to it leaves each product's Supplier unchanged. Items
                    // already in the old or new collection are not touched by the swap itself;
                    // only the subscription moves.
                    var newValue = value as FixupCollection<Product>;
                    if ((newValue != null)) {
                        newValue.CollectionChanged += this.FixupProducts;
                    }
                }
            }
        }
        private ICollection<Product> _products;
        /// <summary>
        /// Handles change events by walking the added items first, setting their Supplier to this,
        /// and then the removed items, clearing Supplier only where it still points here. If an
        /// event lists neither NewItems nor OldItems, nothing happens.
        /// </summary>
        private void FixupProducts(object sender, NotifyCollectionChangedEventArgs e) {
            if ((e.NewItems != null)) {
                foreach (Product item in e.NewItems) {
                    item.Supplier = this;
                }
            }
            if ((e.OldItems != null)) {
                foreach (Product item in e.OldItems) {
                    // The check avoids overwriting a newer owner: if a product was first given to
                    // supplier B and is then removed from A's collection, its Supplier stays B
                    // rather than becoming null.
                    if (ReferenceEquals(item.Supplier, this)) {
                        item.Supplier = null;
                    }
                }
            }
        }
        private int _supplierID;
        private string _companyName;
        private string _contactName;
        private string _contactTitle;
        private string _address;
        private string _city;
        private string _region;
        private string _postalCode;
        private string _country;
        private string _phone;
        private string _fax;
        private string _homePage;
    }
    /// <summary>
    /// Shipper follows the same pattern for orders, keeping each order's Shipper in step with
    /// membership in Orders.
    /// </summary>
    public class Shipper {
        public virtual int ShipperID {
            get {
                return this._shipperID;
            }
            set {
                this._shipperID = value;
            }
        }
        
        public virtual string CompanyName {
            get {
                return this._companyName;
            }
            set {
                this._companyName = value;
            }
        }
        
        public virtual string Phone {
            get {
                return this._phone;
            }
            set {
                this._phone = value;
            }
        }
        
        /// <summary>
        /// As with Products, the first read creates and subscribes a FixupCollection, and assigning
        /// a collection moves the subscription only when the assigned value is a FixupCollection.
        /// </summary>
        public virtual ICollection<Order> Orders {
            get {
                if ((this._orders == null)) {
                    var newCollection = new FixupCollection<Order>();
                    newCollection.CollectionChanged += this.FixupOrders;
                    this._orders = newCollection;
                }
                return this._orders;
            }
            set {
                // The reference test keeps a repeated assignment of the same collection from
                // adding a second handler.
                if ((this._orders != value)) {
                    var previousValue = this._orders as FixupCollection<Order>;
                    if ((previousValue != null)) {
                        previousValue.CollectionChanged -= this.FixupOrders;
                    }
                    this._orders = value;
                    var newValue = value as FixupCollection<Order>;
                    if ((newValue != null)) {
                        newValue.CollectionChanged += this.FixupOrders;
                    }
                }
            }
        }
        private ICollection<Order> _orders;
        /// <summary>
        /// Added orders get Shipper set to this, and removed orders lose it only if they still
        /// reference this shipper. Added items are handled before removed ones within a single
        /// event.
        /// </summary>
        private void FixupOrders(object sender, NotifyCollectionChangedEventArgs e) {
            if ((e.NewItems != null)) {
                foreach (Order item in e.NewItems) {
                    item.Shipper = this;
                }
            }
            if ((e.OldItems != null)) {
                foreach (Order item in e.OldItems) {
                    // An order already reassigned to another shipper keeps that shipper when it
                    // leaves this collection.
                    if (ReferenceEquals(item.Shipper, this)) {
                        item.Shipper = null;
                    }
                }
            }
        }
        private int _shipperID;
        private string _companyName;
        private string _phone;
    }
    /// <summary>
    /// Region holds territories, and the collection keeps each territory's Region property aligned
    /// with which region lists it.
    /// </summary>
    public class Region {
        public virtual int RegionID {
            get {
                return this._regionID;
            }
            set {
                this._regionID = value;
            }
        }
        
        public virtual string RegionDescription {
            get {
                return this._regionDescription;
            }
            set {
                this._regionDescription = value;
            }
        }
        
        /// <summary>
        /// The getter guarantees a non-null collection, creating and subscribing one on first
        /// access. The setter unsubscribes the previous FixupCollection and subscribes the new one
        /// when it is a FixupCollection.
        /// </summary>
        public virtual ICollection<Territory> Territories {
            get {
                if ((this._territories == null)) {
                    var newCollection = new FixupCollection<Territory>();
                    newCollection.CollectionChanged += this.FixupTerritories;
                    this._territories = newCollection;
                }
                return this._territories;
            }
            set {
                if ((this._territories != value)) {
                    var previousValue = this._territories as FixupCollection<Territory>;
                    if ((previousValue != null)) {
                        previousValue.CollectionChanged -= this.FixupTerritories;
                    }
                    this._territories = value;
                    var newValue = value as FixupCollection<Territory>;
                    if ((newValue != null)) {
                        newValue.CollectionChanged += this.FixupTerritories;
                    }
                }
            }
        }
        private ICollection<Territory> _territories;
        /// <summary>
        /// Sets Region on each added territory. On removal, it clears Region only where the
        /// territory still points at this instance, so a territory moved elsewhere keeps its new
        /// region.
        /// </summary>
        private void FixupTerritories(object sender, NotifyCollectionChangedEventArgs e) {
            if ((e.NewItems != null)) {
                foreach (Territory item in e.NewItems) {
                    item.Region = this;
                }
            }
            if ((e.OldItems != null)) {
                foreach (Territory item in e.OldItems) {
                    // Compares by identity, so two distinct Region objects with equal fields are
                    // still treated as different owners.
                    if (ReferenceEquals(item.Region, this)) {
                        item.Region = null;
                    }
                }
            }
        }
        private int _regionID;
        private string _regionDescription;
    }
}
