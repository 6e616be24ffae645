namespace EvnoLor.ServerSideCatcherAndViewer
{
    public partial class CommandCodes
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;
        protected global::System.Web.UI.WebControls.Button btnNewCommandCode;
        protected global::System.Web.UI.WebControls.Button btnGenerateCSEnumeration;
    }
}
