// Stand-in for the Web API OData package, which no registry serves; Dynamic LINQ runs $filter and $orderby.
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.ModelBinding;

namespace System.Web.Http.OData.Query
{
    public class ODataQuerySettings { }

    public class QueryOption
    {
        public string Name, RawValue;
        /// <summary>
        /// The settings argument is ignored in this stub, unlike Web API OData, which applies it.
        /// </summary>
        public IQueryable<T> ApplyTo<T>(IQueryable<T> query, ODataQuerySettings settings = null) =>
            Name == "$filter" ? query.Where(RawValue.Replace('\'', '"')) :
            Name == "$orderby" ? query.OrderBy(RawValue) :
            Name == "$skip" ? query.Skip(int.Parse(RawValue)) : query.Take(int.Parse(RawValue));
    }

    [ModelBinder(typeof(ODataQueryOptions))]
    public class ODataQueryOptions : IModelBinder
    {
        public QueryOption Filter, OrderBy, InlineCount, Skip, Top;
        public bool BindModel(HttpActionContext actionContext, ModelBindingContext bindingContext)
        {
            bindingContext.Model = Activator.CreateInstance(bindingContext.ModelType);
            foreach (var pair in actionContext.Request.GetQueryNameValuePairs())
                foreach (var field in GetType().GetFields())
                    if ("$" + field.Name.ToLower() == pair.Key)
                        field.SetValue(bindingContext.Model, new QueryOption { Name = pair.Key, RawValue = pair.Value });
            return true;
        }
    }

    [ModelBinder(typeof(ODataQueryOptions))]
    public class ODataQueryOptions<TEntity> : ODataQueryOptions { }

    public abstract class PageResult { }

    public class PageResult<T> : PageResult
    {
        public IEnumerable<T> Items;
        public long? Count;
        /// <summary>
        /// The nextPageLink argument is dropped in this stub, unlike Web API OData, whose
        /// PageResult exposes it as NextPageLink.
        /// </summary>
        public PageResult(IEnumerable<T> items, Uri nextPageLink, long? count) { Items = items; Count = count; }
    }
}
