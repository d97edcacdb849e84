/*
 * Code-behind for the registration page: after the wizard creates a user, it signs them in and
 * redirects to the return address, or to the site root if that address is not local.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.WebPages;

namespace MvcEmule.Account
{
    public class Register : System.Web.UI.Page
    {
        protected CreateUserWizard RegisterUser;
        protected CreateUserWizardStep RegisterUserWizardStep;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The return address is stored on the wizard so the creation handler can read it back.
            RegisterUser.ContinueDestinationPageUrl = Request.QueryString["ReturnUrl"];
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            // False keeps the auth cookie only for the browser session.
            System.Web.Security.FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            // Only an address on this site is followed; any other, or none, goes home.
            if (!new HttpRequestWrapper(Request).IsUrlLocalToHost(continueUrl))
            {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
