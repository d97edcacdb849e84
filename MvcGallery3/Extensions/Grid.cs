using System;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace MvcGallery3.Extensions.Html.Grid
{
    /// <summary>
    /// Turns a cell's value into the text the grid shows.
    /// </summary>
    public interface ITransformer
    {
        string Transform(object value);
    }

    /// <summary>
    /// Names the ITransformer type that the grid passes the property's value through.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TransformerAttribute : Attribute
    {
        public TransformerAttribute(Type transformerType)
        {
            TransformerType = transformerType;
        }

        public Type TransformerType { get; private set; }
    }

    public class YesNoTransformer : ITransformer
    {
        public string Transform(object value)
        {
            return (bool)value ? "Yes" : "No";
        }
    }

    public static class GridExtensions
    {
        /// <summary>
        /// A table of the current page, one column per public property headed by its [Description]
        /// or else its name, followed by links to every page as ?pageIndex=n.
        /// </summary>
        public static MvcHtmlString Grid<T>(this HtmlHelper helper, PagedViewModel<T> model)
        {
            // Each column's header and cell text are worked out once per property, not once per cell.
            var columns = typeof(T).GetProperties().Select(p =>
            {
                var description = (DescriptionAttribute)Attribute.GetCustomAttribute(p, typeof(DescriptionAttribute));
                var transformer = (TransformerAttribute)Attribute.GetCustomAttribute(p, typeof(TransformerAttribute));
                Func<object, string> text = transformer != null
                    ? ((ITransformer)Activator.CreateInstance(transformer.TransformerType)).Transform
                    : (Func<object, string>)Convert.ToString;
                return new { Header = description != null ? description.Description : p.Name, Property = p, Text = text };
            }).ToList();
            var table = new TagBuilder("table");
            var html = "<tr>" + string.Concat(columns.Select(c => "<th>" + HttpUtility.HtmlEncode(c.Header) + "</th>")) + "</tr>";
            foreach (var item in model.PageItems)
            {
                html += "<tr>" + string.Concat(columns.Select(c =>
                    "<td>" + HttpUtility.HtmlEncode(c.Text(c.Property.GetValue(item, null))) + "</td>")) + "</tr>";
            }
            table.InnerHtml = html;
            var pager = string.Concat(Enumerable.Range(1, model.PageCount).Select(i =>
                string.Format(" <a href=\"?pageIndex={0}\">{0}</a>", i)));
            return MvcHtmlString.Create(table + "<div class=\"pager\">" + pager + "</div>");
        }
    }
}
