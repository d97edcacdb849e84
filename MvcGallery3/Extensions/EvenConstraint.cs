/*
 * Route constraint that matches only when the named route value parses as an even integer, for
 * incoming URLs and URL generation alike.
 */
using System.Web;
using System.Web.Routing;

namespace MvcGallery3.Extensions.Constraints
{
    /// <summary>
    /// Matches only when the route value is an even integer.
    /// </summary>
    public class EvenConstraint : IRouteConstraint
    {
        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            object value;
            int number;
            // Checks stop at the first failure: a missing key, a null value or unparsable text
            // gives false; "42" and "-4" match, "7" does not.
            return values.TryGetValue(parameterName, out value)
                && value != null
                && int.TryParse(value.ToString(), out number)
                && number % 2 == 0;
        }
    }
}
