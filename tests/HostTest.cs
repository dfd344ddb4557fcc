using System;
using System.Linq;
using System.Windows.Forms;
using Host;
using log4net;
using Xunit;

namespace Plugin.UI.LogWindow.Tests
{
    /// <summary>
    /// Starts the host program's main window for each test, as the program does.
    /// </summary>
    public abstract class HostTest : IDisposable
    {
        protected readonly MainForm host = new MainForm();
        protected readonly ILog log = LogManager.GetLogger("Test");

        protected HostTest()
        {
            host.Show();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        protected ToolStripMenuItem MenuItem
        {
            get { return (ToolStripMenuItem)((ToolStripMenuItem)host.MainMenuStrip.Items[0]).DropDownItems[0]; }
        }

        /// <summary>
        /// Clicks the plug-in's menu item and returns the log window it shows.
        /// </summary>
        protected LogDock Open()
        {
            MenuItem.PerformClick();
            Application.DoEvents();
            return host.DockPanel.Contents.OfType<LogDock>().Single();
        }

        protected static ListView List(LogDock dock)
        {
            return Ui.Find<ListView>(dock, "listLog");
        }

        protected static void ContextMenu(LogDock dock, string text)
        {
            List(dock).ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }
    }
}
