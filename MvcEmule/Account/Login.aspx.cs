/*
 * Code-behind for the login page, which passes its incoming return address on to the register
 * link.
 */
using System;
using System.Web;
using System.Web.UI;

namespace MvcEmule.Account
{
    public class Login : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.HyperLink RegisterHyperLink;
        protected System.Web.UI.WebControls.Login LoginUser;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Encoding keeps the return address one query value; with none, the link ends in an
            // empty ReturnUrl=.
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
