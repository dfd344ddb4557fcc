/*
 * Checks that AddFilterDialog turns its type combo index and value controls into a log4net filter:
 * index 0 gives a LevelRangeFilter, 1 a LevelMatchFilter, 2 a StringMatchFilter and 3 a
 * DenyAllFilter. Each case goes through the AddFilter helper, which shows the dialog, sets the
 * controls, presses Ok and reads NewFilter. NewFilter stays null when the dialog closes without
 * Ok. A blank regex box leaves RegexToMatch null, so the filter matches on its plain string alone.
 */
using System;
using System.Windows.Forms;
using log4net.Core;
using log4net.Filter;
using Xunit;

namespace Plugin.UI.LogWindow.Tests
{
    public class AddFilterDialogTests
    {
        /// <summary>
        /// Opens the dialog, chooses the filter type at index type, fills the value controls and
        /// presses Ok.
        /// </summary>
        static IFilter AddFilter(int type, Action<AddFilterDialog> fill)
        {
            using (var dialog = new AddFilterDialog())
            {
                // Showing the dialog makes the button visible, which Button.PerformClick needs
                // before it raises Click.
                dialog.Show();
                Ui.Find<ComboBox>(dialog, "comboFilterType").SelectedIndex = type;
                fill(dialog);
                Ui.Find<Button>(dialog, "buttonOk").PerformClick();
                return dialog.NewFilter;
            }
        }

        [Fact]
        public void OkGivesTheChosenFilterWithItsValues()
        {
            var range = (LevelRangeFilter)AddFilter(0, dialog =>
            {
                Ui.Find<ComboBox>(dialog, "comboValue1").SelectedItem = Level.Debug;
                Ui.Find<ComboBox>(dialog, "comboValue2").SelectedItem = Level.Error;
            });
            Assert.Equal(Level.Debug, range.LevelMin);
            Assert.Equal(Level.Error, range.LevelMax);

            var match = (LevelMatchFilter)AddFilter(1, dialog =>
                Ui.Find<ComboBox>(dialog, "comboValue1").SelectedItem = Level.Warn);
            Assert.Equal(Level.Warn, match.LevelToMatch);

            var text = (StringMatchFilter)AddFilter(2, dialog =>
            {
                Ui.Find<TextBox>(dialog, "textValue1").Text = "a.c";
                Ui.Find<TextBox>(dialog, "textValue2").Text = "abc";
            });
            Assert.Equal("a.c", text.RegexToMatch);
            Assert.Equal("abc", text.StringToMatch);

            Assert.IsType<DenyAllFilter>(AddFilter(3, dialog => { }));
        }

        [Fact]
        public void ClosedWithoutOkGivesNoFilter()
        {
            using (var dialog = new AddFilterDialog())
            {
                dialog.Show();
                dialog.Close();
                Assert.Null(dialog.NewFilter);
            }
        }

        [Fact]
        public void StringFilterWithBlankRegexMatchesOnItsString()
        {
            var filter = (StringMatchFilter)AddFilter(2, dialog =>
                Ui.Find<TextBox>(dialog, "textValue2").Text = "foo");
            // StringMatchFilter prepares its regex in ActivateOptions, so it must run before
            // Decide. A string filter does a substring test: "bar" does not contain "foo", so it
            // stays Neutral. "foo" matches and, because AcceptOnMatch is true by default, is
            // accepted.
            filter.ActivateOptions();

            Assert.Null(filter.RegexToMatch);
            Assert.Equal(FilterDecision.Neutral, filter.Decide(Event("bar")));
            Assert.Equal(FilterDecision.Accept, filter.Decide(Event("foo")));
        }

        static LoggingEvent Event(string message)
        {
            // A bare event with no repository and no exception, logged under "Test" at Info; only
            // its message differs between calls.
            return new LoggingEvent(typeof(AddFilterDialogTests), null, "Test", Level.Info, message, null);
        }
    }
}
