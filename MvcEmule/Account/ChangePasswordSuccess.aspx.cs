/*
 * Code-behind for the page shown after a password change; loading does nothing.
 */
using System;
using System.Web.UI;

namespace MvcEmule.Account
{
    public class ChangePasswordSuccess : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
