using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;
using GridDemo.Models;

namespace GridDemo.Common
{
    public static class TableHelper
    {
        /// <summary>
        /// The whole table is built as one string, with each value HTML-encoded, and wrapped in
        /// MvcHtmlString, so the view writes it without encoding it again.
        /// </summary>
        public static MvcHtmlString Table(this HtmlHelper helper, ICollection<City> cities)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("<table>");

            // headers
            sb.AppendFormat("<thead><th>City</th><th>Country</th><th>Been there?</th></thead>");

            foreach (var row in cities)
            {            
                // Visited is shown as Yes or No, matching the "Been there?" header above.
                sb.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>", helper.Encode(row.Name), helper.Encode(row.Country), row.Visited ? "Yes" : "No");                
            }

            sb.AppendFormat("</table>");
            return MvcHtmlString.Create(sb.ToString());
        }
    }
}
