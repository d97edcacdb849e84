/*
 * Maps a request path to a controller method by reflection: the first segment names a
 * {name}Controller type in this namespace, the second a public instance method, the optional third
 * its argument. A new controller is made per request, only string-returning methods qualify, else
 * 404, and the result becomes the response.
 */
using System;
using System.Web;
using System.Reflection;

namespace MvcEmule.Components
{
    public class MvcEmuleHandler: IHttpHandler
    {	

		public void ProcessRequest( HttpContext context )
		{
			string[] urlParts = context.Request.Url.Segments;
			
			// Segments[0] is "/", so /Home/Index/5 gives "Home", "Index" and "5"; a path without
			// two segments throws on indexing.
			string controllerName = urlParts[1].TrimEnd('/');
			string action = urlParts[2].TrimEnd('/');
			string param = urlParts.Length > 3 ? urlParts[3].TrimEnd('/') : string.Empty;

			string controllerFullName = string.Format( "{0}.{1}Controller", this.GetType().Namespace,controllerName );

			// Throws if no such type exists; the name matches ignoring case.
			Type controllerType = Type.GetType(controllerFullName,true,true);
			object controllerInstance = Activator.CreateInstance(controllerType);

			MethodInfo actionMethod = controllerType.GetMethod( action,
				BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if( actionMethod == null
				|| actionMethod.DeclaringType == typeof(object)
				|| actionMethod.IsSpecialName
				|| actionMethod.IsGenericMethodDefinition
				|| actionMethod.ReturnType != typeof(string) )
			{
				throw new HttpException(404, "Not Found");
			}
			string responseString = string.Empty;
			// A method with parameters gets the third segment, possibly empty, as its only
			// argument.
			if( actionMethod.GetParameters().Length == 0 )
			{
				responseString = actionMethod.Invoke(controllerInstance,null) as string;
			}
			else
			{
				responseString=
					actionMethod.Invoke(controllerInstance,new object[] {param}) as string;
			}

			context.Response.Write(responseString); 
		
		}


        // Instructs IIS whether or not this handler can be reused
        public bool IsReusable
        {
            get 
            {
                return false;
            }
        }
    }
}
