/*
 * Code-behind for the about page; its load handler does nothing.
 */
using System;

namespace MvcEmule
{
    public class About : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
