/*
 * Master page with the site's form, menu and content area; loading it does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace EvnoLor.ServerSideCatcherAndViewer
{
    public partial class Site1 : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }



    }
}
