using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using log4net;
using log4net.Core;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Plugin.UI.LogWindow.Tests
{
    /// <summary>
    /// The log window's jobs, run through the host program's main window.
    /// </summary>
    public class LogWindowTests : HostTest
    {
        [Fact]
        public void LoadingPutsTheItemInTheViewMenuAndLogsTheRestart()
        {
            Assert.Equal("Loggfönstret", MenuItem.Text);
            Assert.NotNull(MenuItem.Image);
            Assert.Contains("Logg ominitierad till gränsnittet", List(Open()).Items[0].SubItems[1].Text);
        }

        [Fact]
        public void MenuItemOpensTheWindowDockedAtTheBottomAndAFreshOneAfterClose()
        {
            LogDock first = Open();
            Assert.Same(host.DockPanel, first.DockPanel);
            Assert.Equal(DockState.DockBottom, first.DockState);

            first.Close();
            // DoEvents lets the close finish before the next click, so Open finds one LogDock and
            // not the old one as well.
            Application.DoEvents();
            LogDock second = Open();
            Assert.NotSame(first, second);
            Assert.Equal(DockState.DockBottom, second.DockState);
        }

        [Fact]
        public void MessagesFromAnyThreadBecomeRowsNewestFirst()
        {
            ListView list = List(Open());
            log.Debug("d");
            log.Warn("w");
            log.Error("e", new InvalidOperationException("boom"));
            var thread = new Thread(() => log.Info("i"));
            thread.Start();
            thread.Join();
            // The other thread's message reaches the list only through work queued on the UI
            // thread, so DoEvents must run before the rows are read.
            Application.DoEvents();

            // Take(4) leaves out the load message, which now sits below the four new rows because
            // new rows go on top. The image indexes pair INFO with 2, ERROR with 1, WARN with 0
            // and DEBUG with 3.
            var rows = list.Items.Cast<ListViewItem>().Take(4).ToArray();
            Assert.Equal(new[] { "INFO", "ERROR", "WARN", "DEBUG" }, rows.Select(r => r.Text));
            Assert.Equal(new[] { 2, 1, 0, 3 }, rows.Select(r => r.ImageIndex));
            Assert.Matches(@"^\d\d:\d\d:\d\d Test - i$", rows[0].SubItems[1].Text);
            // A row's tooltip carries the exception's text, starting with its message and a
            // newline; a row without an exception gets an empty tooltip.
            Assert.StartsWith("boom\n", rows[1].ToolTipText);
            Assert.Equal("", rows[2].ToolTipText);
        }

        [Fact]
        public void CopyPutsTheSelectedRowsLevelAndTextOnTheClipboard()
        {
            LogDock dock = Open();
            log.Warn("w");
            Application.DoEvents();
            ListViewItem row = List(dock).Items[0];
            row.Selected = true;

            ContextMenu(dock, "Kopiera");
            Assert.Equal("WARN " + row.SubItems[1].Text, Clipboard.GetText());
        }

        [Fact]
        public void ClearEmptiesTheList()
        {
            LogDock dock = Open();
            ContextMenu(dock, "Rensa");
            Assert.Empty(List(dock).Items);
        }

        [Fact]
        public void SettingsOkWithoutTheListViewAppenderOnlyClosesThePanel()
        {
            // Once the configuration is reset, no ListViewAppender is left in the repository, so
            // Ok has nothing to write to and only hides the panel.
            LogManager.ResetConfiguration();
            LogDock dock = Open();
            ContextMenu(dock, "Inställningar...");
            Ui.Find<Button>(dock, "buttonOk").PerformClick();
            Assert.False(Ui.Find<Panel>(dock, "panelFilters").Visible);
        }

        [Fact]
        public void DoubleClickInspectsTheRowUntilTheWindowCloses()
        {
            LogDock dock = Open();
            ListViewItem row = List(dock).Items[0];
            row.Selected = true;
            // Ui.Raise calls the protected OnDoubleClick, because a ListView gives no public way
            // to raise a double click.
            Ui.Raise(List(dock), "OnDoubleClick", EventArgs.Empty);

            ExceptionInspector inspector = host.DockPanel.Contents.OfType<ExceptionInspector>().Single();
            Assert.Same(row.Tag, inspector.SelectedObject);
            Assert.IsType<LoggingEvent>(inspector.SelectedObject);
            Assert.Equal(DockState.Float, inspector.DockState);

            dock.Close();
            // Closing the log window also disposes the floating inspector it opened.
            Assert.True(inspector.IsDisposed);
        }
    }
}
