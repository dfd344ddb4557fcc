using System;
using System.Windows.Forms;

using log4net.Filter;

/// <summary>
/// This is just meant for the list box in the log form. It simply encapsulates a log4net filter
/// and gives it a proper ToString-type name for the display in the list box.
/// </summary>
class FilterHolder
{
    private IFilter _filter;

    public FilterHolder(IFilter filter) { _filter = filter; }

    public IFilter Filter { get { return _filter; } set { _filter = value; } }

    public override string ToString()
    {
        // Checked before the other filter types so a range filter gets its min and max level names
        // rather than the generic type name.
        if (_filter is LevelRangeFilter)
        {
            var lrf = (LevelRangeFilter)_filter;
            return String.Format("RangeFilter: {0}-{1}",lrf.LevelMin?.DisplayName, lrf.LevelMax?.DisplayName);
        } 
        else if (_filter is LevelMatchFilter)
        {
            var lmf = (LevelMatchFilter)_filter;
            return String.Format("MatchFilter: {0}", lmf.LevelToMatch);
        }
        else if (_filter is StringMatchFilter)
        {
            var smf = (StringMatchFilter)_filter;
            // Both the regex and the plain match string are shown, since either may be the one
            // set; an unset one prints as nothing.
            return string.Format("StringMatchFilter: {0} {1}", smf.RegexToMatch, smf.StringToMatch);
        }
        else if (_filter is DenyAllFilter)
        {
            return "DenyAllFilter";
        }

        // Any other filter type falls back to its own ToString, which gives the type name.
        return _filter.ToString();
    }
}
