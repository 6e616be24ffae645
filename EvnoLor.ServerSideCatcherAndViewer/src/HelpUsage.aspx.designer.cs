namespace EvnoLor.ServerSideCatcherAndViewer
{
    public partial class HelpUsage
    {
        protected global::System.Web.UI.WebControls.TextBox txtStartingMonthsAgo;
        protected global::System.Web.UI.WebControls.TextBox txtRunningBackForMonths;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.TextBox txtUserMaxExperience;
        protected global::System.Web.UI.WebControls.GridView GridView2;
        protected global::System.Web.UI.WebControls.TextBox txtUserMinExperience;
        protected global::System.Web.UI.WebControls.GridView GridView3;
    }
}
