/*
 * Fills the page's text box on every load with C# enumeration source built from all rows of the
 * CommandCodes table.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EvnoLor.ServerSideCatcherAndViewer
{
	public class CommandCodeEnumeration : Page
	{
		protected TextBox TextBox1;

		protected void Page_Load(object sender, EventArgs e)
		{
			TextBox1.Text = HelpEnumeration.Enumeration("CommandCodes", new DataClasses1DataContext().CommandCodes);
		}
	}
}
