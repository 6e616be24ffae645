using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EvnoLor.ServerSideCatcherAndViewer
{
    public partial class CommandUsage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
