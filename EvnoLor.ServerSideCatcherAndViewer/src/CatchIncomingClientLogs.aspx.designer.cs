namespace EvnoLor.ServerSideCatcherAndViewer
{
    public partial class CatchIncomingClientLogs
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
