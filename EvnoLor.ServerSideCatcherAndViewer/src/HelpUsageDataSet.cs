/*
 * Holds one in-memory table of help topic usage, each row a topic, an access count, a preformatted
 * percentage string and a description.
 */
using System.Data;

namespace EvnoLor.ServerSideCatcherAndViewer
{
	public class HelpUsageDataSet : DataSet
	{
		public HelpUsageTableDataTable HelpUsageTable { get; } = new HelpUsageTableDataTable();

		public HelpUsageDataSet() { Tables.Add(HelpUsageTable); }

		public class HelpUsageTableDataTable : DataTable
		{
			public HelpUsageTableDataTable() : base("HelpUsageTable")
			{
				Columns.Add("Topic");
				// Only the access count is typed; the other columns default to string.
				Columns.Add("#Accesses", typeof(int));
				Columns.Add("Percentage");
				Columns.Add("Description");
			}

			public void AddHelpUsageTableRow(string topic, int accesses, string percentage, string description)
			{
				Rows.Add(topic, accesses, percentage, description);
			}
		}
	}
}
