using System;
using System.Web;

namespace MvcEmule.Components
{
    /// <summary>
    /// What MvcEmuleHandler calls for /Home/{action}/{param}: each action returns the text of the page.
    /// </summary>
    public class HomeController
    {
        public string Index()
        {
            return "Home/Index, answered by MvcEmuleHandler at " + DateTime.Now.ToString("HH:mm:ss");
        }

        public string Hello(string name)
        {
            return "Hello, " + HttpUtility.HtmlEncode(name) + "!";
        }
    }
}
