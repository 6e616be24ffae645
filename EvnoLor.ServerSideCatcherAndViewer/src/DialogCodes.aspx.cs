/*
 * Backs a page for managing dialog box codes. One button inserts a placeholder row and rebinds the
 * grid, another opens the enumeration page, and grid row edits go to shared code-saving logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace EvnoLor.ServerSideCatcherAndViewer
{
	public class DialogCodes : System.Web.UI.Page
	{
		protected GridView GridView1;
		protected LinqDataSource LinqDataSource1;
		protected Button btnNewDialog;
		protected Button btnGenerateCSEnumeration;

		protected void Page_Load(object sender, EventArgs e)
		{

		}
		protected void btnNewDialog_Click(object sender, EventArgs e)
		{
			DataClasses1DataContext db = new DataClasses1DataContext();
			DialogBoxCode DialogCode = new DialogBoxCode();
			DialogCode.ShortName = "new dialog";
			DialogCode.Description = "(description goes here)";
			db.DialogBoxCodes.InsertOnSubmit(DialogCode);
			// The insert must be submitted before DataBind so the rebound grid shows the new row.
			db.SubmitChanges();
			this.GridView1.DataBind();
		}
		protected void btnGenerateCSEnumeration_Click(object sender, EventArgs e)
		{
			Response.Redirect("DialogCodeEnumeration.aspx");
		}
		protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
		{
			// The table name tells the shared save routine which table to update.
			CommandCodes.SaveCodeRow(GridView1, "DialogBoxCodes", e);
		}
}
}
