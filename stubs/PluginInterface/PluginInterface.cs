// Plain stand-in for the plug-in contract of the host application that loads the log window
// plug-in. The host program can't be had; this holds only the members the plug-in calls.
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace PluginInterface
{
    /// <summary>
    /// The host program, as a plug-in sees it.
    /// </summary>
    public interface IPluginHost
    {
        void InitLogging();
    }

    public enum UIPluginCategory
    {
        Window
    }

    public enum MenuParent
    {
        VIEW
    }

    /// <summary>
    /// A plug-in whose MenuItems the host puts under the menus MenuParents names, pairwise.
    /// </summary>
    public interface IMenuPlugin
    {
        MenuParent[] MenuParents { get; }
        ToolStripMenuItem[] MenuItems { get; }
    }

    /// <summary>
    /// Base class of a UI plug-in. The host sets Host and DockPanel before it calls Initialize.
    /// </summary>
    public abstract class UIPluginBase
    {
        public IPluginHost Host { get; set; }
        public DockPanel DockPanel { get; set; }

        public abstract string Name { get; }
        public abstract string Description { get; }
        public abstract string Author { get; }
        public abstract string Caption { get; }
        public abstract UIPluginCategory Category { get; }
        public abstract DockContent MainInterface { get; }

        public abstract void Initialize();
        public abstract void Dispose();
    }

    public static class ThreadSafe
    {
        /// <summary>
        /// Queues method on the thread of control. Does nothing while control has no handle or
        /// is disposed.
        /// </summary>
        public static void BeginInvoke(Control control, Delegate method)
        {
            if (control.IsHandleCreated && !control.IsDisposed)
                control.BeginInvoke(method);
        }
    }
}
