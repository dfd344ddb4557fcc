// Plain stand-in for the host application that loads the log window plug-in (the real host
// program can't be had): a main window with a View menu and a DockPanel, which creates the
// plug-in, hands it itself and the panel, initializes it and puts its menu items in the menu.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using log4net.Config;
using PluginInterface;
using Plugin.UI.LogWindow;
using WeifenLuo.WinFormsUI.Docking;

namespace Host
{
    public class MainForm : Form, IPluginHost
    {
        public MainForm()
        {
            var menu = new MenuStrip();
            var viewMenu = new ToolStripMenuItem("&Visa");
            menu.Items.Add(viewMenu);
            DockPanel = new DockPanel { Dock = DockStyle.Fill, Theme = new PlainTheme() };
            Controls.Add(DockPanel);
            Controls.Add(menu);
            MainMenuStrip = menu;
            Text = "Värdprogram";
            Size = new System.Drawing.Size(900, 600);

            var plugin = new LogWin { Host = this, DockPanel = DockPanel };
            plugin.Initialize();
            var menus = new Dictionary<MenuParent, ToolStripMenuItem> { { MenuParent.VIEW, viewMenu } };
            for (int i = 0; i < plugin.MenuItems.Length; i++)
                menus[plugin.MenuParents[i]].DropDownItems.Add(plugin.MenuItems[i]);
        }

        public DockPanel DockPanel { get; private set; }

        /// <summary>
        /// Configures log4net from log4net.config beside the program.
        /// </summary>
        public void InitLogging()
        {
            XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
