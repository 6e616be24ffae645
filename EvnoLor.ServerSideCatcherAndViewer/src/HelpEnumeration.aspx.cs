using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

namespace EvnoLor.ServerSideCatcherAndViewer
{
	public class HelpEnumeration : System.Web.UI.Page
	{
		protected TextBox TextBox1;

		protected void Page_Load(object sender, EventArgs e)
		{
			TextBox1.Text = Enumeration("HelpTopicCodes", new DataClasses1DataContext().HelpTopics);
		}

		/// <summary>
		/// The client's C# enum of the codes; the command and dialog enumerations are made here too.
		/// </summary>
		internal static string Enumeration(string name, IEnumerable<ICode> codes)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("namespace EvnoLor.ClientSideLogger\n{\n\tpublic enum " + name + "\n\t{\n");
			foreach (ICode code in codes)
			{
				// Each code becomes one enum member whose value is its ID, so ShortName must
				// already be a valid, unique C# identifier for the output to compile.
				sb.Append("\t\t"+code.ShortName+"="+code.ID.ToString()+",\n");
			}
			// The final member keeps its trailing comma, which C# accepts inside an enum.
			sb.Append("\n\t} ;\n}");
			return sb.ToString();
		}
}
}
