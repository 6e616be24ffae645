/*
 * Maps the EvnoLor database tables to LINQ to SQL entities and exposes each as a table of one data
 * context. The context builds its connection from the "EvnoLor" connection string, through
 * whichever ADO.NET provider factory that string's provider name selects. The three code tables
 * share ICode, so any of them can be passed where an enumeration is generated. The three access
 * tables record, per user GUID, which code was used, with extra data and a timestamp.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace EvnoLor.ServerSideCatcherAndViewer
{
	public class DataClasses1DataContext : DataContext
	{
		/// <summary>
		/// The configuration must hold an "EvnoLor" entry. The connection is created closed, and
		/// DataContext opens it when a query runs.
		/// </summary>
		public DataClasses1DataContext() : base(Open(ConfigurationManager.ConnectionStrings["EvnoLor"])) { }

		static DbConnection Open(ConnectionStringSettings settings)
		{
			// GetFactory throws if the provider name is not registered with DbProviderFactories.
			var connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
			connection.ConnectionString = settings.ConnectionString;
			return connection;
		}

		/// <summary>
		/// Queries on these tables are translated to SQL and run only when they are enumerated or
		/// counted.
		/// </summary>
		public Table<CommandCode> CommandCodes => GetTable<CommandCode>();
		public Table<DialogBoxCode> DialogBoxCodes => GetTable<DialogBoxCode>();
		public Table<HelpTopic> HelpTopics => GetTable<HelpTopic>();
		public Table<User> Users => GetTable<User>();
		public Table<HelpTopicAccess> HelpTopicAccesses => GetTable<HelpTopicAccess>();
		public Table<CommandAccess> CommandAccesses => GetTable<CommandAccess>();
		public Table<DialogAccess> DialogAccesses => GetTable<DialogAccess>();
	}

	/// <summary>
	/// A code's members that the C# enumerations are made of.
	/// </summary>
	public interface ICode
	{
		int ID { get; }
		string ShortName { get; }
	}

	[Table(Name = "CommandCodes")]
	public class CommandCode : ICode
	{
		/// <summary>
		/// The database assigns the ID on insert, and LINQ to SQL reads it back into this property
		/// on SubmitChanges.
		/// </summary>
		[Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
		[Column] public string ShortName { get; set; }
		[Column] public string Description { get; set; }
	}

	[Table(Name = "DialogBoxCodes")]
	public class DialogBoxCode : ICode
	{
		[Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
		[Column] public string ShortName { get; set; }
		[Column] public string Description { get; set; }
	}

	[Table(Name = "HelpTopics")]
	public class HelpTopic : ICode
	{
		[Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
		[Column] public string ShortName { get; set; }
		[Column] public string Description { get; set; }
	}

	[Table(Name = "Users")]
	public class User
	{
		/// <summary>
		/// Not generated by the database: the caller sets the GUID before inserting.
		/// </summary>
		[Column(IsPrimaryKey = true)] public Guid GUID { get; set; }
		[Column] public DateTime InstallationDate { get; set; }
	}

	[Table(Name = "HelpTopicAccesses")]
	public class HelpTopicAccess
	{
		[Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
		[Column] public Guid UserGUID { get; set; }
		/// <summary>
		/// Holds a HelpTopics ID as a plain int. No association is mapped, so joins are written in
		/// the queries.
		/// </summary>
		[Column] public int HelpTopicReferenced { get; set; }
		[Column] public long AdditionalData { get; set; }
		[Column] public DateTime DateTimeEntered { get; set; }
	}

	[Table(Name = "CommandAccesses")]
	public class CommandAccess
	{
		[Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
		[Column] public Guid UserGUID { get; set; }
		[Column] public int CommandReferenced { get; set; }
		[Column] public int CommandSource { get; set; }
		[Column] public long AdditionalData { get; set; }
		[Column] public DateTime DateTimeEntered { get; set; }
	}

	[Table(Name = "DialogAccesses")]
	public class DialogAccess
	{
		[Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
		[Column] public Guid UserGUID { get; set; }
		[Column] public int DialogReferenced { get; set; }
		[Column] public int DialogResult { get; set; }
		[Column] public long AdditionalData { get; set; }
		[Column] public DateTime DateTimeEntered { get; set; }
	}
}
