/*
 * Checks the client logger's session file: a 16-byte GUID, then records of three uints, a kind, a
 * packed code and additional data. Nothing logged outside a session reaches it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvnoLor.ClientSideLogger;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoggerTests
{
	class HelpDialog : DialogFormLoggerBase
	{
		/// <summary>
		/// OnHelpRequested is protected, so the subclass raises HelpRequested the way an F1 press
		/// would.
		/// </summary>
		public void PressF1() => OnHelpRequested(new HelpEventArgs(default));
	}

	class MenuForm : Form
	{
		/// <summary>
		/// Calls the protected ProcessCmdKey with a keyboard message, so menu shortcuts are handled
		/// without showing the form.
		/// </summary>
		public bool Press(Keys keys) { var m = Message.Create(Handle, 0x100, IntPtr.Zero, IntPtr.Zero); return ProcessCmdKey(ref m, keys); }
	}

	// Runs the actions in a fresh session and returns the session's records, three uints each.
	static uint[] Records(Action actions)
	{
		var guid = Guid.NewGuid();
		Logger.Initialize(guid);
		try { actions(); }
		finally { Logger.TerminateAndIgnore(); }
		var bytes = File.ReadAllBytes("LogFile.tmp");
		Assert.Equal(guid.ToByteArray(), bytes.Take(16));
		// Trailing bytes short of a whole uint are dropped.
		var records = new uint[(bytes.Length - 16) / 4];
		Buffer.BlockCopy(bytes, 16, records, 0, records.Length * 4);
		return records;
	}

	[Fact]
	public void SessionFileHoldsGuidThenPackedRecords()
	{
		Logger.LogHelp(HelpTopicCodes.Home);
		var records = Records(() =>
		{
			Logger.LogCommand(CommandCodes.EditCopy, CommandSourceCodes.ToolbarButton);
			Logger.LogDialog(DialogCodes.SaveFile, DialogResult.OK, 7);
			Logger.LogHelp(HelpTopicCodes.DialogFind);
		});
		Logger.LogHelp(HelpTopicCodes.Home);
		// The second value packs the code into the low 16 bits and the source or result above
		// them, e.g. 262158 = 14 + (4 << 16).
		Assert.Equal(new uint[] { 0, 262158, 0, 1, 65542, 7, 2, 6, 0 }, records);
		// Nine uints make 36 bytes, so neither Home topic logged outside the session was written.
		Assert.Equal(16 + 36, new FileInfo("LogFile.tmp").Length);
	}

	[Fact]
	public void ControlsLogTheirUse()
	{
		var records = Records(() =>
		{
			var item = new ToolStripMenuItemLogger { CommandCode = CommandCodes.FileNew, ShortcutKeys = Keys.Control | Keys.N };
			item.PerformClick();
			item.BotherLogging = true;
			item.PerformClick();
			var form = new MenuForm();
			form.Controls.Add(new MenuStrip { Items = { new ToolStripMenuItem("File", null, item) } });
			Assert.True(form.Press(Keys.Control | Keys.N));
			new ToolStripButtonLogger { CommandCode = CommandCodes.EditCut }.PerformClick();
			new ButtonLogger { CommandCode = CommandCodes.FontBold, AdditionalButtonData = 3 }.PerformClick();
			var dialog = new HelpDialog { DialogCode = DialogCodes.Font, HelpTopic = HelpTopicCodes.DialogReplace };
			dialog.PressF1();
			dialog.ShowAndLogHelpTopic = dialog.BotherLogging = true;
			dialog.PressF1();
			dialog.AdditionalDialogData = 9;
			dialog.Show();
			dialog.DialogResult = DialogResult.Cancel;
			dialog.Close();
		});
		// The first menu click and the first F1 come before BotherLogging is set and leave no
		// records.
		Assert.Equal(new uint[] {
			0, 1 + (1 << 16), 0,
			0, 1 + (3 << 16), 0,
			0, 15 + (4 << 16), 0,
			0, 20 + (5 << 16), 3,
			2, 7, 0,
			1, 7 + (2 << 16), 9 }, records);
	}
}
