-- The Northwind database of the SQL Server stand-in, in SQLite: the tables and columns that the
-- Northwind model maps, a few rows in each, and the stored procedures' bodies in __Procedures.
CREATE TABLE Categories (CategoryID int PRIMARY KEY, CategoryName nvarchar(15) NOT NULL);
CREATE TABLE CustomerDemographics (CustomerTypeID nchar(10) PRIMARY KEY, CustomerDesc ntext);
CREATE TABLE Customers (CustomerID nchar(5) PRIMARY KEY, CompanyName nvarchar(40) NOT NULL, Country nvarchar(15));
CREATE TABLE Employees (EmployeeID int PRIMARY KEY, LastName nvarchar(20) NOT NULL, FirstName nvarchar(10) NOT NULL);
CREATE TABLE Region (RegionID int PRIMARY KEY, RegionDescription nchar(50) NOT NULL);
CREATE TABLE Territories (TerritoryID nvarchar(20) PRIMARY KEY, TerritoryDescription nchar(50) NOT NULL, RegionID int NOT NULL REFERENCES Region);
CREATE TABLE Shippers (ShipperID int PRIMARY KEY, CompanyName nvarchar(40) NOT NULL, Phone nvarchar(24));
CREATE TABLE Suppliers (SupplierID int PRIMARY KEY, CompanyName nvarchar(40) NOT NULL, ContactName nvarchar(30),
  ContactTitle nvarchar(30), Address nvarchar(60), City nvarchar(15), Region nvarchar(15), PostalCode nvarchar(10),
  Country nvarchar(15), Phone nvarchar(24), Fax nvarchar(24), HomePage ntext);
CREATE TABLE Products (ProductID int PRIMARY KEY, ProductName nvarchar(40) NOT NULL, SupplierID int REFERENCES Suppliers);
CREATE TABLE Orders (OrderID int PRIMARY KEY, CustomerID nchar(5) REFERENCES Customers, ShipVia int REFERENCES Shippers);
CREATE TABLE [Order Details] (OrderID int NOT NULL REFERENCES Orders, ProductID int NOT NULL REFERENCES Products,
  Quantity smallint NOT NULL, PRIMARY KEY (OrderID, ProductID));
CREATE TABLE __Procedures (Name nvarchar(128) PRIMARY KEY, Body ntext NOT NULL);

INSERT INTO Categories VALUES (1, 'Beverages'), (2, 'Condiments');
INSERT INTO CustomerDemographics VALUES ('RETAIL', 'Retail customers');
INSERT INTO Customers VALUES ('ALFKI', 'Alfreds Futterkiste', 'Germany'), ('ANATR', 'Ana Trujillo Emparedados', 'Mexico'),
  ('GREAL', 'Great Lakes Food Market', 'USA'), ('LONEP', 'Lonesome Pine Restaurant', 'USA'), ('PARIS', 'Paris specialites', 'France');
INSERT INTO Employees VALUES (1, 'Davolio', 'Nancy'), (2, 'Fuller', 'Andrew');
INSERT INTO Region VALUES (1, 'Eastern'), (2, 'Western');
INSERT INTO Territories VALUES ('01581', 'Westboro', 1), ('02116', 'Boston', 1), ('98004', 'Bellevue', 2);
INSERT INTO Shippers VALUES (1, 'Speedy Express', '(503) 555-9831'), (2, 'United Package', '(503) 555-3199');
INSERT INTO Suppliers (SupplierID, CompanyName, ContactName, City, Country) VALUES
  (1, 'Exotic Liquids', 'Charlotte Cooper', 'London', 'UK'), (2, 'Grandma Kelly''s Homestead', 'Regina Murphy', 'Ann Arbor', 'USA');
INSERT INTO Products VALUES (1, 'Chai', 1), (2, 'Chang', 1), (3, 'Aniseed Syrup', 1), (4, 'Boysenberry Spread', 2);
INSERT INTO Orders VALUES (10643, 'ALFKI', 1), (10692, 'ALFKI', 2), (10702, 'ALFKI', 1), (10308, 'ANATR', 2), (10528, 'GREAL', 2);
INSERT INTO [Order Details] VALUES (10643, 1, 15), (10643, 4, 21), (10692, 4, 20), (10702, 3, 6), (10702, 1, 15),
  (10308, 2, 5), (10528, 3, 3);
INSERT INTO __Procedures VALUES ('CustOrderHist',
  'SELECT ProductName, SUM(Quantity) AS Total FROM Products P, [Order Details] OD, Orders O, Customers C
   WHERE C.CustomerID = @CustomerID AND C.CustomerID = O.CustomerID AND O.OrderID = OD.OrderID AND OD.ProductID = P.ProductID
   GROUP BY ProductName');
