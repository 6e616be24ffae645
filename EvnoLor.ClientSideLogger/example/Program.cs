// Example host program: logs a session while its menu, toolbar, button and dialog are used, and
// uploads the session when the main form closes (the site must be running to receive it).
using System;
using System.Windows.Forms;
using EvnoLor.ClientSideLogger;

class PageSetupForm : DialogFormLoggerBase
{
	public PageSetupForm()
	{
		Text = "Page setup (F1: help)";
		DialogCode = DialogCodes.PageSetup;
		BotherLogging = true;
		ShowAndLogHelpTopic = true;
		Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK });
	}
}

static class Program
{
	[STAThread]
	static void Main()
	{
		Logger.Initialize(Guid.NewGuid());
		var form = new Form { Text = "EvnoLor logger example" };
		var exit = new ToolStripMenuItemLogger { Text = "E&xit", CommandCode = CommandCodes.FileExit, BotherLogging = true };
		exit.Click += (s, e) => form.Close();
		var file = new ToolStripMenuItem("&File");
		file.DropDownItems.Add(new ToolStripMenuItemLogger { Text = "&New", CommandCode = CommandCodes.FileNew, BotherLogging = true, ShortcutKeys = Keys.Control | Keys.N });
		file.DropDownItems.Add(exit);
		var toolbar = new ToolStrip();
		toolbar.Items.Add(new ToolStripButtonLogger { Text = "Copy", CommandCode = CommandCodes.EditCopy });
		var pageSetup = new ButtonLogger { Text = "Page setup...", CommandCode = CommandCodes.FilePageSetup, AdditionalButtonData = 1, Top = 60, Width = 120 };
		pageSetup.Click += (s, e) => new PageSetupForm().ShowDialog(form);
		form.Controls.AddRange(new Control[] { pageSetup, toolbar, new MenuStrip { Items = { file } } });
		form.FormClosed += (s, e) => Logger.TerminateAndUpload();
		Application.Run(form);
	}
}
