/*
 * Drives the running site over HTTP as a browser would, replaying WebForms postbacks by copying
 * each shown page's hidden fields. The codes pages are exercised by adding, renaming and
 * generating enumerations. The upload test logs commands with the client logger and polls the
 * usage report. The help usage test writes users and accesses straight into the SQLite file the
 * site reads, then checks the report's counts and percentages.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using EvnoLor.ClientSideLogger;
using Mono.Data.Sqlite;
using Xunit;

// Runs against the started site (test.sh starts it on a fresh database).
public class SiteTests
{
	static readonly HttpClient Browser = new HttpClient { BaseAddress = new Uri("http://localhost:1681/") };

	internal static string Get(string page) => Browser.GetStringAsync(page).Result;

	// Posts the form of a page the browser has shown back to it, with its hidden fields and the
	// given ones; names not starting with "__" or "ctl00" are the content's controls.
	internal static string Post(string page, string shown, params string[] fields)
	{
		// The pattern needs the hidden inputs' attributes in the order type, name, id, value. The
		// values are HTML-decoded because the page encodes them.
		var form = Regex.Matches(shown, "<input type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
			.Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
		for (int i = 0; i < fields.Length; i += 2)
			form[Regex.IsMatch(fields[i], "^(__|ctl00)") ? fields[i] : "ctl00$ContentPlaceHolder1$" + fields[i]] = fields[i + 1];
		var response = Browser.PostAsync(page, new FormUrlEncodedContent(form)).Result;
		Assert.Equal(HttpStatusCode.OK, response.StatusCode);
		return WebUtility.HtmlDecode(response.Content.ReadAsStringAsync().Result);
	}

	// Adds a code on a codes page, renames it in the grid and returns the enumeration generated.
	static string AddRenameAndGenerate(string page, string newButton, string name)
	{
		var shown = Get(page);
		// Row links are numbered from zero, so the count is the index a row appended last gets,
		// e.g. links Edit$0 to Edit$2 mean the new row is Edit$3.
		int row = Regex.Matches(shown, "Edit\\$").Count;
		shown = Post(page, shown, newButton, "New");
		Assert.Contains("Edit$" + row, shown);
		// Posts the target and argument that the row's Edit link would pass to __doPostBack.
		shown = Post(page, shown, "__EVENTTARGET", "ctl00$ContentPlaceHolder1$GridView1", "__EVENTARGUMENT", "Edit$" + row);
		// The first two text inputs on the page are taken as the name and the description.
		var boxes = Regex.Matches(shown, "type=\"text\" value=\"[^\"]*\" name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
		shown = Post(page, shown, "__EVENTTARGET", Regex.Match(shown, "__doPostBack\\('([^']+)',''\\)\">Update").Groups[1].Value,
			boxes[0], name, boxes[1], "Described");
		Assert.Contains("<td>" + name + "</td><td>Described</td>", shown);
		return Post(page, shown, "btnGenerateCSEnumeration", "Generate");
	}

	[Fact]
	public void CommandCodesAreAddedEditedAndGenerated()
	{
		var enumeration = AddRenameAndGenerate("CommandCodes.aspx", "btnNewCommandCode", "EditSpellCheck");
		Assert.Matches("public enum CommandCodes\\s*\\{[^}]*\t\tEditSpellCheck=\\d+,", enumeration);
	}

	[Fact]
	public void DialogCodesAreAddedEditedAndGenerated()
	{
		var enumeration = AddRenameAndGenerate("DialogCodes.aspx", "btnNewDialog", "FindDialog");
		Assert.Matches("public enum DialogCodes\\s*\\{[^}]*\t\tFindDialog=\\d+,", enumeration);
	}

	[Fact]
	public void HelpTopicsEnumerationIsGenerated()
	{
		// Each member takes its row's ID, so the gap before DialogFind=6 depends on the database
		// the site starts with.
		Assert.Contains("public enum HelpTopicCodes\n\t{\n\t\tHome=0,\n\t\tUpperLeft=1,\n\t\tLowerLeft=2,\n\t\tUpperRight=3,\n\t\tLowerRight=4,\n\t\tDialogFind=6,",
			Get("HelpEnumeration.aspx"));
	}

	[Fact]
	public void UploadedSessionIsStoredAndReported()
	{
		// Ten zero bytes are shorter than a session's 16-byte GUID header, yet the upload must
		// still be answered with OK.
		var upload = new MultipartFormDataContent { { new ByteArrayContent(new byte[10]), "file", "LogFile.tmp" } };
		Assert.Equal(HttpStatusCode.OK, Browser.PostAsync("CatchIncomingClientLogs.aspx", upload).Result.StatusCode);
		var codes = Post("CommandCodes.aspx", Get("CommandCodes.aspx"), "btnNewCommandCode", "New");
		// The new code's ID is read from the last row described as "new topic", the description a
		// new code is shown with.
		var command = (CommandCodes)int.Parse(Regex.Matches(codes, "<td>(\\d+)</td><td>new topic</td>").Cast<Match>().Last().Groups[1].Value);
		Logger.Initialize(Guid.NewGuid());
		Logger.LogCommand(command, CommandSourceCodes.MainMenu);
		Logger.LogCommand(command, CommandSourceCodes.ToolbarButton);
		Logger.LogCommand(command, CommandSourceCodes.ToolbarButton);
		// The second call must add nothing: the report still expects counts of 2 and 1.
		Logger.TerminateAndUpload();
		Logger.TerminateAndUpload();
		string usage = "";
		// Polls up to 50 times, 200 ms apart, until the report shows the MainMenu row.
		for (int i = 0; i < 50 && !usage.Contains("MainMenu"); i++, Thread.Sleep(200))
			usage = Get("CommandUsage.aspx");
		Assert.Matches("<td>new topic</td><td>ToolbarButton</td><td>2</td>.*<td>new topic</td><td>MainMenu</td><td>1</td>", usage.Replace("\n", ""));
	}

	static string Grid(string shown, int number) => Regex.Match(shown, "GridView" + number + "\".*?</table>", RegexOptions.Singleline).Value;

	// Stores a user installed so many months ago, with accesses to help topics so many months ago.
	static void StoreUser(int installedMonthsAgo, params int[] topicAndMonthsAgo)
	{
		// The path is relative to the tests' working directory and points at the database file the
		// site reads.
		using (var db = new SqliteConnection("Data Source=../../../../EvnoLor.ServerSideCatcherAndViewer/src/App_Data/evnolor.db"))
		{
			db.Open();
			var insert = new SqliteCommand("INSERT INTO Users VALUES (@user, @date)", db);
			insert.Parameters.AddWithValue("@user", Guid.NewGuid());
			var date = insert.Parameters.AddWithValue("@date", DateTime.Now.AddMonths(-installedMonthsAgo));
			insert.ExecuteNonQuery();
			insert.CommandText = "INSERT INTO HelpTopicAccesses (UserGUID, DateTimeEntered, HelpTopicReferenced, AdditionalData) VALUES (@user, @date, @topic, 0)";
			var topic = insert.Parameters.AddWithValue("@topic", 0);
			for (int i = 0; i < topicAndMonthsAgo.Length; i += 2)
			{
				topic.Value = topicAndMonthsAgo[i];
				date.Value = DateTime.Now.AddMonths(-topicAndMonthsAgo[i + 1]);
				insert.ExecuteNonQuery();
			}
		}
	}

	[Fact]
	public void HelpUsageCountsTheWindowByUserExperience()
	{
		// The first user was installed 3 months ago and has two accesses to topic 6 two months
		// ago. The second was installed 24 months ago and has topic 0 two months ago and topic 7
		// ten months ago.
		StoreUser(3, 6, 2, 6, 2);
		StoreUser(24, 0, 2, 7, 10);
		// The window runs from 1 to 7 months ago, which leaves out the topic 7 access. Grid 1
		// counts both users, so 2 of 3 and 1 of 3 give 66.7 and 33.3. Grid 2 holds the user of at
		// most 4 months and grid 3 the user of at least 12.
		var shown = Post("HelpUsage.aspx", Get("HelpUsage.aspx"), "txtStartingMonthsAgo", "1", "txtRunningBackForMonths", "6",
			"txtUserMaxExperience", "4", "txtUserMinExperience", "12", "Button1", "Show");
		Assert.Matches("<td>DialogFind</td><td>2</td><td>66.7</td><td>Find dialog</td>.*<td>Home</td><td>1</td><td>33.3</td>", Grid(shown, 1).Replace("\n", ""));
		// Each row has four cells, so exactly two topics are counted.
		Assert.Equal(2, Regex.Matches(Grid(shown, 1), "<td>").Count / 4);
		Assert.Contains("<td>DialogFind</td><td>2</td><td>100.0</td>", Grid(shown, 2));
		Assert.Contains("<td>Home</td><td>1</td><td>100.0</td>", Grid(shown, 3));
		// Sorting by topic posts back and keeps the same counts and percentages.
		shown = Post("HelpUsage.aspx", shown, "__EVENTTARGET", "ctl00$ContentPlaceHolder1$GridView1", "__EVENTARGUMENT", "Sort$Topic");
		Assert.Contains("<td>DialogFind</td><td>2</td><td>66.7</td>", Grid(shown, 1));
	}
}
