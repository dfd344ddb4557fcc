/*
 * Checks FilterHolder's display text. The five cases give the level range as its two ends joined
 * by a hyphen, the match level alone, and the regex then the string separated by a space.
 * DenyAllFilter gets its short name, and any other filter type falls back to its full type name.
 */
using log4net.Core;
using log4net.Filter;
using Xunit;

namespace Plugin.UI.LogWindow.Tests
{
    public class FilterHolderTests
    {
        [Fact]
        public void EachFilterTypeGetsItsText()
        {
            Assert.Equal("RangeFilter: DEBUG-ERROR",
                new FilterHolder(new LevelRangeFilter { LevelMin = Level.Debug, LevelMax = Level.Error }).ToString());
            Assert.Equal("MatchFilter: WARN",
                new FilterHolder(new LevelMatchFilter { LevelToMatch = Level.Warn }).ToString());
            Assert.Equal("StringMatchFilter: a.c abc",
                new FilterHolder(new StringMatchFilter { RegexToMatch = "a.c", StringToMatch = "abc" }).ToString());
            Assert.Equal("DenyAllFilter", new FilterHolder(new DenyAllFilter()).ToString());
            Assert.Equal("log4net.Filter.LoggerMatchFilter", new FilterHolder(new LoggerMatchFilter()).ToString());
        }
    }
}
