/*
 * Web API controller that serves Northwind order and employee views as OData-style pages.
 * GetOrders sorts, then filters, then counts, then applies skip and top, so the returned count
 * covers every matching row rather than just the page. GetSome returns every employee row with its
 * count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Http;
using System.Web.Http.OData;
using System.Web.Http.OData.Query;
using ServerOperations.Models;

namespace ServerOperations.Controllers
{
    public class OrdersController : ApiController
    {
        private NorthwindDataContext db = new NorthwindDataContext();

        // GET: api/Orders/GetOrders
        [HttpGet]
        [Route("api/Orders/GetOrders")]
        public PageResult<OrdersView> GetOrders(ODataQueryOptions opts)
        {
            IQueryable<OrdersView> res = db.OrdersViews.AsQueryable();
            // The count is taken on the whole view, so it stays the unfiltered total unless an
            // inline count is requested below.
            int count = res.Count();
            if (opts.OrderBy != null)
                res = opts.OrderBy.ApplyTo(res);
            if (opts.Filter != null)
            {
                if (opts.Filter.RawValue.Contains("substring"))
                {
                    // The search key is the text between the first pair of single quotes, e.g.
                    // substring('ALFKI',CustomerID) gives ALFKI. It is then matched against five
                    // columns instead of the parsed filter.
                    string key = opts.Filter.RawValue.Split(new string[] { "'" }, StringSplitOptions.None)[1];
                    res = res.Where(fil => fil.CustomerID.Contains(key) || fil.EmployeeID.ToString().Contains(key) || fil.Freight.ToString().Contains(key) || fil.OrderID.ToString().Contains(key) || fil.ShipCountry.Contains(key));
                }
                else
                    res = opts.Filter.ApplyTo(res, new ODataQuerySettings()).Cast<OrdersView>();
            }
            if (opts.InlineCount != null)
                count = res.Count();
            // Paging comes last, after counting, so the count is not limited to the page size.
            if (opts.Skip != null)
                res = opts.Skip.ApplyTo(res, new ODataQuerySettings());
            if (opts.Top != null)
                res = opts.Top.ApplyTo(res, new ODataQuerySettings());
            return new PageResult<OrdersView>(res, null, count);
        }
        [Route("api/Orders/GetSome")]
        [HttpGet]
        public PageResult GetSome(ODataQueryOptions<EmployeeView> parameters)
        {
            // All employee rows are loaded into memory, and the count is the list length.
            List<EmployeeView> res = db.EmployeeViews.ToList();
            return new PageResult<EmployeeView>(res, null, res.Count);
        }
    }
}
