/*
 * Checks the settings panel, which each test opens through the list's context menu once the log
 * window is shown. The panel loads the ListViewAppender's filters as FilterHolder items, along
 * with its pattern and exceptions flag. Plus, minus, Delete and clear edit only the list. Ok
 * writes the list back to the appender as a chain in list order, together with the pattern and
 * flag, and then hides the panel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using log4net;
using log4net.Core;
using log4net.Filter;
using Xunit;

namespace Plugin.UI.LogWindow.Tests
{
    /// <summary>
    /// The settings panel's jobs, run through the host program's main window.
    /// </summary>
    public class SettingsTests : HostTest
    {
        readonly LogDock dock;

        public SettingsTests()
        {
            dock = Open();
            ContextMenu(dock, "Inställningar...");
        }

        static ListViewAppender Appender
        {
            // Single throws unless the repository holds exactly one ListViewAppender.
            get { return LogManager.GetRepository().GetAppenders().OfType<ListViewAppender>().Single(); }
        }

        ListBox Filters
        {
            get { return Ui.Find<ListBox>(dock, "listFilters"); }
        }

        string[] FilterTexts
        {
            // GetItemText gives each FilterHolder's ToString, so the list is checked by its
            // display text.
            get { return Filters.Items.Cast<object>().Select(Filters.GetItemText).ToArray(); }
        }

        string[] Rows
        {
            get { return List(dock).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray(); }
        }

        void Click(string button)
        {
            Ui.Find<Button>(dock, button).PerformClick();
        }

        [Fact]
        public void SettingsShowTheAppendersFiltersPatternAndExceptionsFlag()
        {
            // Closing the panel and opening it again makes it reload the filter that was added to
            // the appender directly.
            Click("buttonOk");
            Appender.AddFilter(new LevelMatchFilter { LevelToMatch = Level.Warn });
            ContextMenu(dock, "Inställningar...");

            Assert.True(Ui.Find<Panel>(dock, "panelFilters").Visible);
            Assert.Equal(new[] { "MatchFilter: WARN" }, FilterTexts);
            Assert.Equal("%date{HH:mm:ss} %logger - %message", Ui.Find<TextBox>(dock, "textFormat").Text);
            Assert.True(Ui.Find<CheckBox>(dock, "checkIgnoreExceptions").Checked);
        }

        [Fact]
        public void PlusAddsTheDialogsFilterEvenWithBlankLevels()
        {
            var timer = new Timer { Interval = 50 };
            // Clicking plus opens the dialog modally and blocks until it closes. A Timer tick runs
            // on the UI thread inside that modal loop, finds the dialog and presses its Ok.
            // Stopping the timer first keeps it from firing again.
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                AddFilterDialog dialog = Application.OpenForms.OfType<AddFilterDialog>().Single();
                Ui.Find<Button>(dialog, "buttonOk").PerformClick();
            };
            timer.Start();
            Click("buttonAddFilter");

            // The dialog opens on LevelRangeFilter with both level boxes blank.
            Assert.Equal(new[] { "RangeFilter: -" }, FilterTexts);
        }

        [Fact]
        public void MinusDeleteKeyAndClearRemoveFilters()
        {
            Filters.Items.Add(new FilterHolder(new DenyAllFilter()));
            Filters.Items.Add(new FilterHolder(new LevelMatchFilter { LevelToMatch = Level.Warn }));
            Filters.Items.Add(new FilterHolder(new LevelMatchFilter { LevelToMatch = Level.Error }));

            // Each removal acts on the selected item. Removing index 0 twice takes out DenyAll
            // first and then WARN, so only ERROR is left.
            Filters.SelectedIndex = 0;
            Click("buttonRemoveFilter");
            Filters.SelectedIndex = 0;
            Ui.Raise(Filters, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Equal(new[] { "MatchFilter: ERROR" }, FilterTexts);

            Click("buttonClearFilters");
            Assert.Empty(Filters.Items);
        }

        [Fact]
        public void OkAppliesPatternExceptionsFlagAndFiltersInListOrder()
        {
            var match = new LevelMatchFilter { LevelToMatch = Level.Warn };
            var deny = new DenyAllFilter();
            Filters.Items.Add(new FilterHolder(match));
            Filters.Items.Add(new FilterHolder(deny));
            Ui.Find<TextBox>(dock, "textFormat").Text = "%level: %message";
            Ui.Find<CheckBox>(dock, "checkIgnoreExceptions").Checked = false;
            Click("buttonOk");

            Assert.False(Ui.Find<Panel>(dock, "panelFilters").Visible);
            Assert.Same(match, Appender.FilterHead);
            Assert.Same(deny, match.Next);
            // With the chain WARN match then DenyAll, Info matches nothing, so DenyAll drops it.
            // Warn is accepted by the match filter. The two rows are therefore the load message
            // and "WARN: w", and the assertion shows no exception text in the row.
            log.Info("i");
            log.Warn("w", new InvalidOperationException("boom"));
            Application.DoEvents();
            Assert.Equal(2, Rows.Length);
            Assert.Equal("WARN: w", Rows[0]);
        }

        [Fact]
        public void RemovedLastFilterIsNoLongerInForce()
        {
            Filters.Items.Add(new FilterHolder(new LevelMatchFilter { LevelToMatch = Level.Warn }));
            Filters.Items.Add(new FilterHolder(new DenyAllFilter()));
            Click("buttonOk");
            ContextMenu(dock, "Inställningar...");
            // Index 1 is DenyAll. Without it, Info passes the WARN match as Neutral and falls off
            // the end of the chain, so it is shown.
            Filters.SelectedIndex = 1;
            Click("buttonRemoveFilter");
            Click("buttonOk");

            log.Info("i");
            Application.DoEvents();
            Assert.EndsWith("Test - i", Rows[0]);
        }
    }
}
