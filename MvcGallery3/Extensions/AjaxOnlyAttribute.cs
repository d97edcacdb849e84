using System.Web.Mvc;

namespace MvcGallery3.Extensions.Filters
{
    /// <summary>
    /// The action answers Ajax requests only (X-Requested-With: XMLHttpRequest); any other request
    /// gets 404.
    /// </summary>
    public class AjaxOnlyAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (!filterContext.HttpContext.Request.IsAjaxRequest())
                filterContext.Result = new HttpNotFoundResult();
        }
    }
}
