/*
 * Code-behind for the change-password page, exposing its ChangePassword control; its load handler
 * does no work.
 */
using System;
using System.Web.UI;

namespace MvcEmule.Account
{
    public class ChangePassword : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.ChangePassword ChangeUserPassword;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
