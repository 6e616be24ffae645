/*
 * Reports help-topic use over a window of months three ways: for all users, for recently installed
 * users, and for longer-standing users. Each report is a grid of topic, access count, share and
 * description. The button builds three queries, and GroupAndDisplayHelpTopics turns each into a
 * sorted table. Sorting the first grid later reuses the table kept in session.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace EvnoLor.ServerSideCatcherAndViewer
{
    public partial class HelpUsage : System.Web.UI.Page
    {




        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            DataClasses1DataContext dc = new DataClasses1DataContext();

            // Convert.ToInt32 throws on text that isn't a whole number, such as an empty box.
            int startingMonthsAgo=Convert.ToInt32(txtStartingMonthsAgo.Text);
            int runningBackForMonths=Convert.ToInt32(txtRunningBackForMonths.Text);

			// With 2 and 3, accesses from between five and two months ago are kept, both ends
			// exclusive.
			var data = from p in dc.HelpTopicAccesses 
			where p.DateTimeEntered<DateTime.Now.AddMonths(-startingMonthsAgo) && p.DateTimeEntered>DateTime.Now.AddMonths(-(startingMonthsAgo+runningBackForMonths)) 
			select p;
			GroupAndDisplayHelpTopics(GridView1, data);

            int maxUserExperience=Convert.ToInt32(txtUserMaxExperience.Text);
            // Keeps accesses by users installed within the last maxUserExperience months; data3
            // below keeps users installed before minUserExperience months ago.
            var data2 = from p1 in data
                       join u in (from u in dc.Users
                                       where u.InstallationDate > DateTime.Now.AddMonths(-maxUserExperience)
                                       select u)
                       on p1.UserGUID equals u.GUID
                       select p1;
            GroupAndDisplayHelpTopics(GridView2, data2);
			
						int minUserExperience=Convert.ToInt32(txtUserMinExperience.Text);
            var data3 = from p1 in data
                       join u in (from u in dc.Users
                                       where u.InstallationDate < DateTime.Now.AddMonths(-minUserExperience)
                                       select u)
                       on p1.UserGUID equals u.GUID
                       select p1;
            GroupAndDisplayHelpTopics(GridView3, data3);

        }
        void GroupAndDisplayHelpTopics(GridView gr, IQueryable<HelpTopicAccess> Data) 
        {
            DataClasses1DataContext dc = new DataClasses1DataContext();
             
var top = from p in Data 
					group p by p.HelpTopicReferenced into grp 
					select grp;
			// The first pass totals accesses so each topic's share is a percentage; with no
			// accesses, neither loop runs.
			int countParent = 0;
			foreach (var topic in top)
			{
				countParent += topic.Count();
			}
			
			HelpUsageDataSet ds = new HelpUsageDataSet();
			
			foreach (var topic in top)
			{
				int count = topic.Count();
				var t = from p in dc.HelpTopics where p.ID == topic.First().HelpTopicReferenced select p;
				// 30 of 120 accesses gives 25.0, and the "00.0" format shows 5 of 100 as 05.0.
				ds.HelpUsageTable.AddHelpUsageTableRow(t.First().ShortName, count, ((double)count / countParent * 100).ToString("00.0"),t.First().Description );
				
			}
            // GridView1_Sorting shows this again, so only GridView1's data set is kept.
            if (gr == GridView1) Session["HelpUsageDataSet"] = ds;
            // Rows start by access count, highest first; the name must match the data set's
            // column.
            ds.Tables[0].DefaultView.Sort = "#Accesses DESC";
            DataView viewToDisplay = ds.Tables[0].DefaultView;
            gr.AllowPaging = true;
            gr.DataSource = viewToDisplay;
            gr.DataBind();

        }
        

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Needs Button1 to have run earlier in the session; it only reorders the stored rows,
            // without querying again.
            HelpUsageDataSet ds = (HelpUsageDataSet)Session["HelpUsageDataSet"];
            ds.Tables[0].DefaultView.Sort = e.SortExpression;
            DataView viewToDisplay = ds.Tables[0].DefaultView;
            GridView1.DataSource = viewToDisplay;
            GridView1.DataBind();
        }
    }
}
