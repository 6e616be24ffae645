/*
 * Counts CommandAccesses rows joined to their CommandCodes, grouped by command and source, and
 * shows them busiest first.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvnoLor.ClientSideLogger;

namespace EvnoLor.ServerSideCatcherAndViewer
{
    public partial class CommandUsage : System.Web.UI.Page
    {
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            DataClasses1DataContext dc = new DataClasses1DataContext();
            var usage = from a in dc.CommandAccesses
                        join c in dc.CommandCodes on a.CommandReferenced equals c.ID
                        group a by new { c.ID, c.ShortName, a.CommandSource } into g
                        orderby g.Count() descending
                        select new { Command = g.Key.ShortName, g.Key.CommandSource, Uses = g.Count() };
            // AsEnumerable moves the rest into memory, so the CommandSourceCodes enum cast and its
            // name lookup run as ordinary C# rather than in the database query.
            GridView1.DataSource = from u in usage.AsEnumerable()
                                   select new { u.Command, Source = ((CommandSourceCodes)u.CommandSource).ToString(), u.Uses };
            GridView1.DataBind();
        }
    }
}
