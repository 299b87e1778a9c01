/*
 * Loads Northwind order and employee rows from App_Data/Northwind.json into two public lists,
 * re-reading the file each time a context is constructed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace ServerOperations.Models
{
    public class NorthwindDataContext
    {
        public List<OrdersView> OrdersViews;
        public List<EmployeeView> EmployeeViews;
        /// <summary>
        /// PopulateObject matches top-level JSON properties to these fields by name;
        /// File.ReadAllText throws if the file is missing.
        /// </summary>
        public NorthwindDataContext() => JsonConvert.PopulateObject(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data/Northwind.json")), this);
    }
    public class OrdersView { public int OrderID, EmployeeID; public string CustomerID, ShipCountry; public decimal Freight; }
    public class EmployeeView { public int EmployeeID; public string FirstName, LastName; }
}
