/*
 * Runs MvcEmule's handler and two account pages on a real HttpContext built for each call. Request
 * replaces HttpContext.Current with a context for the given URL and query, and returns the
 * StringWriter that receives the response. Handle then runs MvcEmuleHandler on that context. Page
 * sets a private control field by reflection before ProcessRequest, so Page_Load finds the control
 * in place. Call invokes a private event handler the same way.
 */
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI.WebControls;
using MvcEmule.Components;
using Xunit;

namespace Tests
{
    public class MvcEmuleTests
    {
        private static StringWriter Request(string url, string query = "")
        {
            var output = new StringWriter();
            // Each call replaces the static HttpContext.Current, so Handle and Page always work on
            // the most recent Request.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost" + url, query), new HttpResponse(output));
            return output;
        }

        private static string Handle(string url)
        {
            var output = Request(url);
            new MvcEmuleHandler().ProcessRequest(HttpContext.Current);
            return output.ToString();
        }

        private static void Set(object page, string field, object value)
        {
            page.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, value);
        }

        /// <summary>A page of the site with its control, processed for the current request (Page_Load runs).</summary>
        private static T Page<T>(string control, object value) where T : System.Web.UI.Page, new()
        {
            var page = new T();
            Set(page, control, value);
            page.ProcessRequest(HttpContext.Current);
            return page;
        }

        private static void Call(object page, string method, params object[] args)
        {
            page.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, args);
        }

        [Fact]
        public void HandlerCallsTheControllersAction()
        {
            Assert.StartsWith("Home/Index, answered by MvcEmuleHandler", Handle("/Home/Index"));
            // The lower-case "home/hello" still reaches the action, and the last segment is passed
            // as its argument, which gives the greeting.
            Assert.Equal("Hello, World!", Handle("/home/hello/World"));
        }

        [Fact]
        public void HandlerGives404ForUnknownOrNonStringActions()
        {
            // A missing action and inherited object methods such as GetType and ToString each end
            // in an HttpException with code 404.
            foreach (var url in new[] { "/Home/Nothing", "/Home/GetType", "/Home/ToString" })
                Assert.Equal(404, Assert.Throws<HttpException>(() => Handle(url)).GetHttpCode());
        }

        [Fact]
        public void LoginsRegisterLinkCarriesTheReturnUrl()
        {
            Request("/Account/Login.aspx", "ReturnUrl=/Account/ChangePassword.aspx");
            var link = new HyperLink();
            Page<MvcEmule.Account.Login>("RegisterHyperLink", link);
            // The return URL is carried into the register link, with its slashes percent-encoded
            // as %2f.
            Assert.Equal("Register.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx", link.NavigateUrl);
        }

        [Fact]
        public void RegisterRedirectsToALocalReturnUrlOrHome()
        {
            // The three cases are a local path, no ReturnUrl, and an absolute outside URL. Only
            // the local path is kept; the other two redirect to "/".
            foreach (var returnUrl in new[] { "/About.aspx", null, "http://example.org/" })
            {
                Request("/Account/Register.aspx", returnUrl == null ? "" : "ReturnUrl=" + returnUrl);
                var page = Page<MvcEmule.Account.Register>("RegisterUser", new CreateUserWizard { UserName = "alice" });
                // If the handler ends the response, a ThreadAbortException arrives wrapped by
                // reflection's Invoke. ResetAbort lets the test thread carry on and check
                // RedirectLocation.
                try { Call(page, "RegisterUser_CreatedUser", null, System.EventArgs.Empty); }
                catch (TargetInvocationException e) when (e.InnerException is System.Threading.ThreadAbortException) { System.Threading.Thread.ResetAbort(); }
                Assert.Equal(returnUrl == "/About.aspx" ? returnUrl : "/", HttpContext.Current.Response.RedirectLocation);
            }
        }
    }
}
