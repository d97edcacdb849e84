// Stand-in for the Windows file system's case-insensitive names, which IIS gives MVC and Mono on
// Linux does not: view and controller names from the code or the URL ("index", "Speakers") find
// their view files whatever their case. Registered as a module in a site's Web.config.
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;

namespace Stubs
{
    public class CaseInsensitiveViews : RazorViewEngine, IHttpModule
    {
        private static bool _registered;

        public void Init(HttpApplication context)
        {
            lock (typeof(CaseInsensitiveViews))
            {
                if (_registered) return;
                ViewEngines.Engines.Clear();
                ViewEngines.Engines.Add(new CaseInsensitiveViews());
                _registered = true;
            }
        }

        public void Dispose() { }

        /// <summary>The virtual path with each segment in the case it has on disk, or null when none is there.</summary>
        private static string Actual(string virtualPath)
        {
            if (string.IsNullOrEmpty(virtualPath)) return virtualPath;
            var path = HostingEnvironment.MapPath("~/");
            var actual = "~";
            foreach (var segment in virtualPath.TrimStart('~', '/').Split('/'))
            {
                var match = Directory.Exists(path)
                    ? Directory.GetFileSystemEntries(path).Select(Path.GetFileName)
                        .FirstOrDefault(n => string.Equals(n, segment, System.StringComparison.OrdinalIgnoreCase))
                    : null;
                if (match == null) return null;
                path = Path.Combine(path, match);
                actual += "/" + match;
            }
            return actual;
        }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return Actual(virtualPath) != null;
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return base.CreateView(controllerContext, Actual(viewPath), Actual(masterPath));
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return base.CreatePartialView(controllerContext, Actual(partialPath));
        }
    }
}
