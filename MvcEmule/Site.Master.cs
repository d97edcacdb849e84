/*
 * Code-behind for the master page, exposing its head and main placeholders, login view and
 * navigation menu; load does no work.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MvcEmule
{
    public class SiteMaster : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder HeadContent;
        protected LoginView HeadLoginView;
        protected Menu NavigationMenu;
        protected ContentPlaceHolder MainContent;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
