/*
 * Builds an absolute URL from the current request's scheme and authority plus the given path,
 * dropping the request's own path and query; leading slashes are trimmed so a single one separates
 * them.
 */
using System;
using System.Web;

namespace MvcGallery3.Utils
{
    public static class RequestExtensions
    {
        public static string ReplacePath(this HttpRequestBase request, string path)
        {
            if (request == null) 
                throw new ArgumentNullException("request");
            if (request.Url == null) 
                throw new ArgumentNullException("url");
        
            return string.Format("{0}://{1}/{2}",
                request.Url.Scheme, 
                request.Url.Authority,
			    path.TrimStart('/'));
        }
    }
}
