namespace Plugin.UI.LogWindow
{
    /// <summary>
    /// Pluginets resurser (Resources.resx), lästa med en ComponentResourceManager.
    /// </summary>
    class Resources
    {
    }
}
