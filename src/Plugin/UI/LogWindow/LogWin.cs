/*
 * Provides a dockable log panel as a UI plug-in that is reached through one item in the View menu.
 * Initialize builds that menu item, sets up logging through the host and writes a first log line.
 * Clicking the item shows the panel docked at the bottom of the host's dock panel. The panel is
 * created lazily and recreated after disposal. The most recently constructed instance is exposed
 * statically.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using log4net;

namespace Plugin.UI.LogWindow
{
    using System.ComponentModel;
    using global::PluginInterface;

    /// <summary>
    /// Plug-in class
    /// </summary>
    public class LogWin : UIPluginBase, IMenuPlugin
    {
        static ILog _Logger;
        /// <summary>
        /// Overwritten by each constructor call, so Instance returns the last plug-in built, or
        /// null before any is built.
        /// </summary>
        static LogWin _instance;
        private LogDock _LogWindow;
        private ToolStripMenuItem _readMenuItem;
        private ComponentResourceManager resources = new ComponentResourceManager(typeof(Resources));
        public LogWin()
        {
            _instance = this;
        }

        public static LogWin Instance { get { return _instance; } }

        #region Interface Overrides

        public override string Name
        {
            get { return "Log Window UI"; }
        }

        public override string Description
        {
            get { return "Visar loggmeddelanden i en panel."; }
        }

        public override string Author
        {
            get { return "Karl Exempel"; }
        }

        public override void Initialize()
        {
            // Initialize must run before MenuItems is read; until then the returned array holds
            // null.
            _readMenuItem = new ToolStripMenuItem(Caption);
            _readMenuItem.Image = (Image)resources.GetObject("book");
            _readMenuItem.Click += Click;

            Host.InitLogging();
            // The logger is fetched only after the host's logging setup call, and is named after
            // the LogWin type.
            _Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            _Logger.Info("Logg ominitierad till gränsnittet, tidigare loggmeddelanden finns i loggfilerna.");
        }

        #endregion

        #region IUIPlugin Overrides

        public override void Dispose()
        {
        }

        public override string Caption
        {
            get { return "Loggfönstret"; }
        }

        public override UIPluginCategory Category
        {
            get { return UIPluginCategory.Window; }
        }

        public override DockContent MainInterface
        {
            get { return LogWindow; }
        }

        public LogDock LogWindow
        {
            get
            {
                // Recreating a disposed panel means Click never calls Show on a disposed form.
                if (_LogWindow == null || _LogWindow.IsDisposed)
                    _LogWindow = new LogDock(this);
                return _LogWindow;
            }
        }
        #endregion

        #region Events

        private void Click(object sender, EventArgs e)
        {
            LogWindow.Show(DockPanel, DockState.DockBottom);
        }

        #endregion

        #region IMenuPlugin Members
        public MenuParent[] MenuParents
        {
            get { return new MenuParent[] { MenuParent.VIEW }; }
        }

        public ToolStripMenuItem[] MenuItems
        {
            get { return new ToolStripMenuItem[] { _readMenuItem }; }
        }
        #endregion
    }
}
