using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EvnoLor.ServerSideCatcherAndViewer
{
	public class CommandCodeEnumeration : Page
	{
		protected TextBox TextBox1;

		protected void Page_Load(object sender, EventArgs e)
		{
			TextBox1.Text = Enumeration("CommandCodes", new DataClasses1DataContext().CommandCodes);
		}

		/// <summary>
		/// The client's C# enum of the codes, made in the manner of HelpEnumeration.
		/// </summary>
		internal static string Enumeration(string name, IEnumerable<ICode> codes)
		{
			StringBuilder sb = new StringBuilder("namespace EvnoLor.ClientSideLogger\n{\n\tpublic enum " + name + "\n\t{\n");
			foreach (ICode code in codes)
				sb.Append("\t\t" + code.ShortName + "=" + code.ID + ",\n");
			sb.Append("\n\t} ;\n}");
			return sb.ToString();
		}
	}
}
