/*
 * Admin page for the CommandCodes table: it adds placeholder rows, links to the enumeration page,
 * and saves grid edits with a direct SQL update.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EvnoLor.ServerSideCatcherAndViewer
{
    public partial class CommandCodes : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnNewCommandCode_Click(object sender, EventArgs e)
        {
            DataClasses1DataContext dc = new DataClasses1DataContext();
            // The placeholder text is meant to be edited in the grid, and rebinding shows the new
            // row at once.
            CommandCode newCC = new CommandCode();
            newCC.ShortName = "new topic";
            newCC.Description = "(description goes here)";
            dc.CommandCodes.InsertOnSubmit(newCC);
            dc.SubmitChanges();
            GridView1.DataBind();

        }

        protected void btnGenerateCSEnumeration_Click(object sender, EventArgs e)
        {
            Response.Redirect("CommandCodeEnumeration.aspx");
        }

        protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            SaveCodeRow(GridView1, "CommandCodes", e);
        }

        /// <summary>
        /// Saves an edited code row itself, since Mono's LinqDataSource can't update.
        /// </summary>
        internal static void SaveCodeRow(GridView grid, string table, GridViewUpdateEventArgs e)
        {
            // Values pass as command parameters through {0} to {2}, but the table name is joined
            // into the text, so callers pass a fixed name.
            new DataClasses1DataContext().ExecuteCommand("UPDATE " + table + " SET ShortName = {0}, Description = {1} WHERE ID = {2}",
                e.NewValues["ShortName"], e.NewValues["Description"], e.Keys["ID"]);
            // Cancelling keeps the grid from running its own update, and EditIndex -1 leaves edit
            // mode.
            e.Cancel = true;
            grid.EditIndex = -1;
        }
    }
}
