using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Tests
{
    /// <summary>A request for routing and controllers: a URL, a method and optional headers and form.</summary>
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
        public FakeRequest Field(string name, string value) { _form[name] = value; return this; }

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
        public override string this[string key] { get { return Params[key]; } }
    }

    public class FakeResponse : HttpResponseBase
    {
        public readonly NameValueCollection AddedHeaders = new NameValueCollection();
        public override void AddHeader(string name, string value) { AddedHeaders[name] = value; }
        public override string ApplyAppPathModifier(string virtualPath) { return virtualPath; }
        public override int StatusCode { get; set; }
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
}
