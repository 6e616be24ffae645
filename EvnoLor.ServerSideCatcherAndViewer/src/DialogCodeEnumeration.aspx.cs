/*
 * Fills the page's text box on every load with C# enumeration source named DialogCodes, built from
 * all DialogBoxCodes rows.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EvnoLor.ServerSideCatcherAndViewer
{
	public class DialogCodeEnumeration : Page
	{
		protected TextBox TextBox1;

		protected void Page_Load(object sender, EventArgs e)
		{
			TextBox1.Text = HelpEnumeration.Enumeration("DialogCodes", new DataClasses1DataContext().DialogBoxCodes);
		}
	}
}
