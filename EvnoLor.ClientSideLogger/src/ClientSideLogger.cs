/*
 * Records user actions in a Windows Forms application as fixed-size binary records and sends the
 * log file to a web endpoint at shutdown. Subclasses of menu items, buttons, toolbar buttons and
 * dialog forms override their click, close and help hooks to call the static Logger, using codes
 * set as designer properties. Logger packs each event into three 32-bit values after a 16-byte
 * GUID header. Initialize must run first, since records are dropped while no writer exists, and
 * one of the two Terminate methods ends the session.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Runtime.InteropServices;
using System.ComponentModel;


namespace EvnoLor.ClientSideLogger
{
	/// <summary>
	/// The value is widened to 32 bits when written, so the ushort base type does not change the
	/// record size.
	/// </summary>
	public enum EventCodes : ushort
	{
		Command = 0,
		Dialog,
		Help
	};

	/// <summary>
	/// Members after FileNew take consecutive values, so inserting one shifts every later code and
	/// changes how older logs decode.
	/// </summary>
	public enum CommandCodes
	{
		Undefined = 0,

		FileNew = 1,
		FileOpen,
		FileSave,
		FileSaveAs,
		FilePageSetup,
		FilePreview,
		FilePrint,
		FileExit,

		EditUndo,
		EditRedo,
		EditFind,
		EditReplace,
		EditSelectAll,
		EditCopy,
		EditCut,
		EditPaste,
		EditInsertImage,
		
		FontSelectFont,
		FontFontColor,
		FontBold,
		FontItalic,
		FontUnderline,
		FontNormal,
		FontPageColor,

		ParagraphIndentNone,
		ParagraphIndent5,
		ParagraphIndent10,
		ParagraphIndent15,
		ParagraphIndent20,

		AlignTextLeft,
		AlignTextCenter,
		AlignTextRight,

		BulletsAdd,
		BulletsRemove,

		NewDocumentOldOneUnsaved,
		NewDocumentOldOneSaved,
		NewDocumentUnmodified,

		FindFind,
		FindFindNext,

		ReplaceFind,
		ReplaceFindNext,
		ReplaceReplace,
		ReplaceReplaceAll
	};

	/// <summary>
	/// These values land in the high 16 bits of the packed command value.
	/// </summary>
	public enum CommandSourceCodes : ushort
	{
		Undefined = 0,
		MainMenu,
		ContextMenu,
		MenuKeyboardShortcut,
		ToolbarButton,
		Button
	};

	public enum DialogCodes
	{
		Undefined = 0,
		Print,
		PrintPreview,
		PageSetup,
		Color,
		OpenFile,
		SaveFile,
		Font,
		ToolsOptions
	};

	/// <summary>
	/// DialogFind is pinned at 6, so no member has the value 5; the number itself is used as the
	/// help topic id.
	/// </summary>
	public enum HelpTopicCodes
	{
		Home,
		UpperLeft,
		LowerLeft,
		UpperRight,
		LowerRight,
		DialogFind = 6,
		DialogReplace,
		DialogToolsOptions
	};

    /// <summary>
    /// Logging is off by default here, unlike the two button classes.
    /// </summary>
    public class ToolStripMenuItemLogger : ToolStripMenuItem
    {
		CommandCodes _thisItemCode = CommandCodes.Undefined;
		/// <summary>
		/// This is true only while a shortcut key is being processed, which lets OnClick tell a
		/// keyboard-triggered click from a mouse click.
		/// </summary>
		bool BeingFiredByShortcutKey = false;
		bool _botherLogging;

		[Category("Logging")]
		public CommandCodes CommandCode { get { return _thisItemCode; } set { _thisItemCode = value; } }
		[Category("Logging")]
		public bool BotherLogging { get { return _botherLogging; } set { _botherLogging = value; } }

		protected override void OnClick(EventArgs e)
        {
			// The record is written before base.OnClick, so it precedes anything the item's Click
			// handlers do.
			if (_botherLogging)
				if (BeingFiredByShortcutKey)
					Logger.LogCommand(_thisItemCode, CommandSourceCodes.MenuKeyboardShortcut);
				else
					Logger.LogCommand(_thisItemCode, CommandSourceCodes.MainMenu);
            base.OnClick(e);
        }

		protected override bool ProcessCmdKey(ref Message m, Keys keyData)
		{
			// Any OnClick raised inside base processing sees the flag set, and resetting it
			// afterwards makes later mouse clicks log as MainMenu.
			BeingFiredByShortcutKey = true;
			bool retval = base.ProcessCmdKey(ref m, keyData);
			BeingFiredByShortcutKey = false;
			return retval;
		}
		
    };

    public class ButtonLogger : Button
    {
        CommandCodes _thisItemCode;
		bool _botherLogging = true;
		/// <summary>
		/// Written unchanged as the third value of each click record; defaults to 0.
		/// </summary>
		uint _AdditionalButtonData = 0;

		[Category("Logging")]
		public CommandCodes CommandCode { get { return _thisItemCode; } set { _thisItemCode = value; } }
		[Category("Logging")]
		public bool BotherLogging { get { return _botherLogging; } set { _botherLogging = value; } }
        public uint AdditionalButtonData { get { return _AdditionalButtonData; } set { _AdditionalButtonData = value; } }

		protected override void OnClick(EventArgs e)
		{
			if (_botherLogging)
				Logger.LogCommand(_thisItemCode, CommandSourceCodes.Button, _AdditionalButtonData);
			base.OnClick(e);
		}
    };

    public class DialogFormLoggerBase : Form
    {
        DialogCodes _thisItemCode = DialogCodes.Undefined;
		bool _botherLogging = false;
		uint _AdditionalDialogData = 0;

		HelpTopicCodes _helpTopic = HelpTopicCodes.Home;
        bool _showAndLogHelpTopic;

		[Category("Logging")]
		public DialogCodes DialogCode { get { return _thisItemCode; } set { _thisItemCode = value; } }
		[Category("Logging")]
		public bool BotherLogging { get { return _botherLogging; } set { _botherLogging = value; } }
		public uint AdditionalDialogData { get { return _AdditionalDialogData; } set { _AdditionalDialogData = value; } }
		[Category("Logging")]
		public HelpTopicCodes HelpTopic { get { return _helpTopic; } set { _helpTopic = value; } }
		[Category("Logging")]
		public bool ShowAndLogHelpTopic { get { return _showAndLogHelpTopic; } set { _showAndLogHelpTopic = value; } }


		/// <summary>
		/// Logging on close records the DialogResult the form actually ended with.
		/// </summary>
		protected override void OnClosed(EventArgs e)
        {
			if (_botherLogging)
				Logger.LogDialog(_thisItemCode, DialogResult, _AdditionalDialogData);
            base.OnClosed (e);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // When enabled, the event is marked handled and the base handler is skipped; otherwise
            // nothing is logged.
            if (_showAndLogHelpTopic)
            {
                hevent.Handled = true;
                // The topic id is the enum's number as text; for example, DialogReplace gives "7".
                Help.ShowHelp(this, "RichTextEditorClientSampleHelp.chm", HelpNavigator.TopicId, ((int)_helpTopic).ToString());
                Logger.LogHelp(_helpTopic);
            }
            else
                base.OnHelpRequested (hevent);
        }

    };

	public static class Logger
	{
		/// <summary>
		/// Because the name is relative, the file is created in the current directory, and each
		/// Initialize overwrites it.
		/// </summary>
		static string LogFileName = "LogFile.tmp";
		static BinaryWriter bw;
		static FileStream fs;

        /// <summary>
        /// The GUID bytes come first, so every file is a 16-byte header followed by 12-byte
        /// records.
        /// </summary>
        public static void Initialize(Guid guid)
        {
            fs = new FileStream(LogFileName, FileMode.Create);
			bw = new BinaryWriter(fs);
            bw.Write(guid.ToByteArray());
        }

		public static void Log (EventCodes lc)
		{
			Log (lc, 0, 0);
		}
		public static void Log (EventCodes lc, uint data1)
		{
			Log (lc, data1, 0);
		}
		/// <summary>
		/// Each record is three little-endian uint values (12 bytes). If Initialize has not run or
		/// a Terminate method has cleared the writer, the call does nothing.
		/// </summary>
		public static void Log (EventCodes lc, uint data1, uint data2)
		{
			if (bw != null)
			{
				bw.Write((uint)lc);
				bw.Write(data1);
				bw.Write(data2);
			}
		}
	
        public static void LogHelp(HelpTopicCodes htc)
		{
			Logger.Log(EventCodes.Help, (uint)htc);
		}
		public static void LogHelp(HelpTopicCodes htc, uint AdditionalHelpData)
		{
			Logger.Log(EventCodes.Help, (uint)htc, AdditionalHelpData);
		}

        public static void LogDialog(DialogCodes DialogID, System.Windows.Forms.DialogResult dr)
		{
			Logger.LogDialog(DialogID, dr, 0);
		}
        public static void LogDialog(DialogCodes DialogID, System.Windows.Forms.DialogResult dr, uint AdditionalDialogData)
		{
			// The dialog id goes in the low 16 bits and the result in the high 16. For example,
			// Font (7) closed with OK (1) gives 7 + (1 << 16) = 65543.
			uint tempdata = ((uint)DialogID) + (((uint)dr) << 16);
			Log(EventCodes.Dialog, tempdata, AdditionalDialogData);
		}

		public static void LogCommand(CommandCodes Command, CommandSourceCodes source)
		{
			LogCommand(Command, source, 0);
		}
		public static void LogCommand(CommandCodes CommandID, CommandSourceCodes source, uint AdditionalCommandData)
		{
			// Same packing as dialogs: command id in the low 16 bits, source in the high 16.
			// Example: EditCopy (14) from ToolbarButton (4) gives 14 + (4 << 16) = 262158. An id
			// above 65535 would spill into the source bits.
			uint tempdata = ((uint)CommandID) + (((uint)source) << 16);
			Log(EventCodes.Command, tempdata, AdditionalCommandData);
		}

		/// <summary>
		/// Closing the writer also closes the stream it wraps, so the later fs.Close repeats a
		/// close on an already closed stream.
		/// </summary>
		public static void TerminateAndUpload()
		{
            if (bw != null)
            {
			    bw.Close();
			    bw = null;
            }
			if (fs != null)
			{
                fs.Close();
				fs = null;
				
                // The upload happens only when a stream was open, so a second call, or a call
                // without Initialize, sends nothing. UploadFile blocks until the POST completes
                // and throws on failure, after the file is already closed.
                WebClient Client = new WebClient();
    		    Client.UploadFile("http://localhost:1681/CatchIncomingClientLogs.aspx", "POST", LogFileName);
            }
		}
		/// <summary>
		/// Closes the log without sending it; the file stays on disk until the next Initialize
		/// overwrites it.
		/// </summary>
		public static void TerminateAndIgnore()
		{
			if (bw != null)
				bw.Close();
			if (fs != null)
				fs.Close();
			bw = null;
			fs = null;
		}

	};



    /// <summary>
    /// Logging is on by default, and each click is recorded with source ToolbarButton and
    /// additional data 0.
    /// </summary>
    public class ToolStripButtonLogger : ToolStripButton
    {
        CommandCodes _thisItemCode;
		bool _botherLogging = true;

		[Category("Logging")]
		public CommandCodes CommandCode { get { return _thisItemCode; } set { _thisItemCode = value; } }
		[Category("Logging")]
		public bool BotherLogging { get { return _botherLogging; } set { _botherLogging = value; } }

		protected override void OnClick(EventArgs e)
		{
			if (_botherLogging)
				Logger.LogCommand(_thisItemCode, CommandSourceCodes.ToolbarButton);
			base.OnClick(e);
		}
    };

}
