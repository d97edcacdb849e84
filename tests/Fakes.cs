using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Xunit;

// Several parts keep static state (routes, the ASP.NET cache, ContentReader): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A request for routing and controllers: a URL, a method and optional headers.</summary>
    public class FakeRequest : HttpRequestBase
    {
        private readonly Uri _url;
        private readonly string _method;
        private readonly NameValueCollection _headers = new NameValueCollection();
        private readonly NameValueCollection _form = new NameValueCollection();

        public FakeRequest(string url, string method = "GET")
        {
            _url = new Uri(new Uri("http://localhost/"), url);
            _method = method;
        }

        public FakeRequest Header(string name, string value) { _headers[name] = value; return this; }

        public override Uri Url { get { return _url; } }
        public override string AppRelativeCurrentExecutionFilePath { get { return "~" + _url.AbsolutePath; } }
        public override string PathInfo { get { return string.Empty; } }
        public override string HttpMethod { get { return _method; } }
        public override string RawUrl { get { return _url.PathAndQuery; } }
        public override string ApplicationPath { get { return "/"; } }
        public override NameValueCollection Headers { get { return _headers; } }
        public override NameValueCollection Form { get { return _form; } }
        public override NameValueCollection QueryString { get { return HttpUtility.ParseQueryString(_url.Query); } }
        public override HttpCookieCollection Cookies { get { return new HttpCookieCollection(); } }
        public override NameValueCollection ServerVariables { get { return new NameValueCollection(); } }
        public override NameValueCollection Params
        {
            get { var all = new NameValueCollection(QueryString); all.Add(_form); return all; }
        }
        public override void ValidateInput() { }
        public override string this[string key] { get { return Params[key]; } }
    }

    public class FakeResponse : HttpResponseBase
    {
        public readonly NameValueCollection AddedHeaders = new NameValueCollection();
        public override void AddHeader(string name, string value) { AddedHeaders[name] = value; }
        public override string ApplyAppPathModifier(string virtualPath) { return virtualPath; }
        public override int StatusCode { get; set; }
        public override string StatusDescription { get; set; }
        public override string ContentType { get; set; }
        public override System.Text.Encoding ContentEncoding { get; set; }
        public readonly System.IO.StringWriter Body = new System.IO.StringWriter();
        public override System.IO.TextWriter Output { get { return Body; } }
        public override void Write(string s) { Body.Write(s); }
    }

    public class FakeContext : HttpContextBase
    {
        private readonly FakeRequest _request;
        private readonly FakeResponse _response = new FakeResponse();
        private readonly Dictionary<object, object> _items = new Dictionary<object, object>();

        public FakeContext(FakeRequest request) { _request = request; }

        public override HttpRequestBase Request { get { return _request; } }
        public override HttpResponseBase Response { get { return _response; } }
        public override System.Collections.IDictionary Items { get { return _items; } }
        public override HttpSessionStateBase Session { get { return null; } }
        public override bool IsCustomErrorEnabled { get { return false; } }
    }

    public static class Mvc
    {
        /// <summary>Routes a request through the given routes.</summary>
        public static RouteData Route(Action<RouteCollection> register, FakeRequest request)
        {
            var routes = new RouteCollection();
            register(routes);
            var data = routes.GetRouteData(new FakeContext(request));
            // MvcHandler drops the optional parameters that the URL left out before a controller runs.
            foreach (var key in data.Values.Where(v => v.Value == UrlParameter.Optional).Select(v => v.Key).ToList())
                data.Values.Remove(key);
            return data;
        }

        /// <summary>Gives the controller a context for the request, as MVC does before an action runs.</summary>
        public static T Attach<T>(T controller, FakeRequest request, RouteData routeData = null) where T : Controller
        {
            var context = new FakeContext(request);
            controller.ControllerContext = new ControllerContext(context, routeData ?? new RouteData(), controller);
            controller.Url = new UrlHelper(new RequestContext(context, routeData ?? new RouteData()));
            return controller;
        }
    }

    /// <summary>
    /// A real HttpContext.Current for code that reads it, with MapPath inside a site folder. The
    /// application root stays the tests' own folder: once System.Web is up, Mono reads the
    /// configuration from the Web.config there, which names the Northwind database.
    /// </summary>
    public class SiteRequest : System.Web.Hosting.SimpleWorkerRequest
    {
        private readonly string _site;

        private SiteRequest(string site) : base("", "", new System.IO.StringWriter()) { _site = site; }

        public override string MapPath(string virtualPath)
        {
            var relative = virtualPath.TrimStart('~', '/');
            return relative.Length == 0 ? AppDomain.CurrentDomain.BaseDirectory : System.IO.Path.Combine(_site, relative);
        }

        /// <summary>
        /// Before any test: System.Web's application is the tests' folder and, as under Mono's web
        /// server, takes its configuration from Web.config rather than from the test host's.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Host()
        {
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
        }

        public static void Use(string site)
        {
            HttpContext.Current = new HttpContext(new SiteRequest(site));
        }

        /// <summary>A folder of the repository.</summary>
        public static string Folder(string relative)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!System.IO.File.Exists(System.IO.Path.Combine(dir, "Backend.slnx")))
                dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
            return System.IO.Path.Combine(dir, relative);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}
