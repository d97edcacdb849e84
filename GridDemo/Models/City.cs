/*
 * Describes one city row, with attributes giving column header text and a transformer type for the
 * Visited column.
 */
using System.ComponentModel;
using MvcGallery3.Extensions.Html;
using MvcGallery3.Extensions.Html.Grid;

namespace GridDemo.Models
{
    public class City
    {
        [Description("City")]
        public string Name { get; set; }
        public string Country { get; set; }

        [Transformer(typeof(YesNoTransformer))]
        [Description("Been there?")]
        public bool Visited { get; set; }
    }
}
