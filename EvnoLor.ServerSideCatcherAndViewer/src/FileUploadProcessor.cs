using System;
using System.Linq;
using EvnoLor.ClientSideLogger;

namespace EvnoLor.ServerSideCatcherAndViewer
{
	/// <summary>
	/// Stores an uploaded session, { 16-byte session GUID, 12-byte records }, as the client's Logger
	/// wrote it.
	/// </summary>
	public class FileUploadProcessor
	{
		public void SaveUserSessionToDatabase(object workPiece)
		{
			var parts = (byte[][])workPiece;
			var user = new Guid(parts[0]);
			var records = parts[1];
			var now = DateTime.Now;
			var db = new DataClasses1DataContext();
			if (!db.Users.Any(u => u.GUID == user))
				db.Users.InsertOnSubmit(new User { GUID = user, InstallationDate = now });
			for (int i = 0; i + 12 <= records.Length; i += 12)
			{
				uint data1 = BitConverter.ToUInt32(records, i + 4);
				long data2 = BitConverter.ToUInt32(records, i + 8);
				// Commands and dialogs pack their id into the low 16 bits, source or DialogResult into the high 16.
				int id = (int)(data1 & 0xFFFF), high = (int)(data1 >> 16);
				switch ((EventCodes)BitConverter.ToUInt32(records, i))
				{
					case EventCodes.Command:
						db.CommandAccesses.InsertOnSubmit(new CommandAccess { UserGUID = user, DateTimeEntered = now, AdditionalData = data2, CommandReferenced = id, CommandSource = high });
						break;
					case EventCodes.Dialog:
						db.DialogAccesses.InsertOnSubmit(new DialogAccess { UserGUID = user, DateTimeEntered = now, AdditionalData = data2, DialogReferenced = id, DialogResult = high });
						break;
					case EventCodes.Help:
						db.HelpTopicAccesses.InsertOnSubmit(new HelpTopicAccess { UserGUID = user, DateTimeEntered = now, AdditionalData = data2, HelpTopicReferenced = (int)data1 });
						break;
				}
			}
			db.SubmitChanges();
		}
	}
}
