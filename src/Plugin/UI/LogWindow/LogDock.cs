/*
 * Shows log4net events in a list, newest at the top, and lets the user change the
 * ListViewAppender's layout and filters at run time. Events arrive through AppendLog from
 * whichever thread logs them and are queued under syncRoot. syncList is then handed to
 * PluginInterface.ThreadSafe.BeginInvoke with listLog and drains the queue into the list. On Load
 * the dock finds the ListViewAppender in the log4net repository. Showing the settings panel copies
 * that appender's filter chain and PatternLayout into the controls, and Ok writes the edited
 * values back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net.Core;
using log4net.Layout;
using log4net.Filter;
using log4net.Appender;
using log4net;
using WeifenLuo.WinFormsUI.Docking;

namespace Plugin.UI.LogWindow
{
    /// <summary>
    /// Panelen i logfönstret där alla loggmeddelanden
    /// samt grafiskt inställningsområde finns.
    /// </summary>
    public class LogDock : DockContent
    {
        #region Klassvariabler

        /// <summary>
        /// Static, so every LogDock instance locks the same object; it guards loggingEventQueue
        /// between AppendLog and syncList.
        /// </summary>
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Null until LogDock_Load finds a ListViewAppender, and stays null if none exists; then
        /// the settings panel neither loads nor applies anything.
        /// </summary>
        private AppenderSkeleton appender;
        private LogWin ownerPlugin;
        /// <summary>
        /// Every inspector opened by a double-click is added and never removed, so
        /// LogDock_FormClosed can close them all.
        /// </summary>
        private List<ExceptionInspector> exceptionInspectors;
        /// <summary>
        /// Holds events between AppendLog and the next syncList run; only touched while holding
        /// syncRoot.
        /// </summary>
        private Queue<Logging> loggingEventQueue = new Queue<Logging>();

        private System.ComponentModel.IContainer components;
        private Panel panelFilters;
        private Label labelFilters;
        private TextBox textFormat;
        private CheckBox checkIgnoreExceptions;
        private Button buttonOk;
        private Label labelSettings;
        private LinkLabel linkFormatting;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem kopieraToolStripMenuItem;
        private ToolStripMenuItem rensaToolStripMenuItem;
        private ToolStripMenuItem inställningarToolStripMenuItem;
        private Label labelFormat;
        private Splitter splitterMain;
        private ListBox listFilters;
        private Button buttonRemoveFilter;
        private Button buttonClearFilters;
        private Button buttonAddFilter;
        private Button buttonEditPermanently;
        private ImageList imageList;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ListView listLog;

        #endregion

        #region Konstruktorer

        /// <summary>
        /// Skapar ett <see cref="LogDock"/>.
        /// </summary>
        /// <param name="ownerPlugin">Pluginet som äger objektet.</param>
        public LogDock( LogWin ownerPlugin )
        {
            InitializeComponent();

            // Spara pluginet som äger detta fönster
            this.ownerPlugin = ownerPlugin;
            // Lista över öppnade inspektionsfönster
            this.exceptionInspectors = new List<ExceptionInspector>();
        }

        #endregion

        #region Skapade event-handlers

        /// <summary>
        /// Posts syncList only when the queue holds events. If three AppendLog calls arrive before
        /// the list catches up, three syncList calls are posted: the first drains all three events,
        /// and the other two find the queue empty and return.
        /// </summary>
        private void scrollAndSync()
        {
            if ( loggingEventQueue.Count > 0 )
            {
                PluginInterface.ThreadSafe.BeginInvoke( listLog, new Action( syncList ) );
            }

        }

        /// <summary>
        /// Skriver loggmeddelandet till panelens lista.
        /// </summary>
        /// <param name="logging">
        /// Logghändelsen att lägga till i logglistan.
        /// </param>
        public void AppendLog( Logging logging )
        {
            // The enqueue and the count check in scrollAndSync happen under the lock, so syncList
            // cannot drain the queue between them.
            lock ( syncRoot )
            {
                loggingEventQueue.Enqueue( logging );
                scrollAndSync();
            }
        }

        private void LogDock_Load( object sender, EventArgs e )
        {
            // Takes the first appender whose exact type is ListViewAppender; a subclass would not
            // match because the types are compared directly.
            foreach ( IAppender candidate in LogManager.GetRepository().GetAppenders() )
            {
                if ( candidate.GetType() == typeof( ListViewAppender ) )
                {
                    this.appender = (AppenderSkeleton)candidate;
                    break;
                }
            }
            // Drains anything still queued once the dock has loaded.
            scrollAndSync();
        }

        private void clearItem_Click( object sender, EventArgs e )
        {
            // Removes only rows already shown; events still in the queue appear at the next
            // syncList run.
            listLog.Items.Clear();
        }

        private void settingsItem_Click( object sender, EventArgs e )
        {
            // Showing the panel raises VisibleChanged, whose handler reloads the controls from the
            // appender.
            panelFilters.Visible = true;
        }

        private void buttonOk_Click( object sender, EventArgs e )
        {
            // Without a ListViewAppender there is nothing to apply, so Ok only closes the panel.
            if ( appender == null )
            {
                panelFilters.Visible = false;
                return;
            }

            // The appender's layout must be a PatternLayout for this cast. ActivateOptions is
            // called after both properties change so that the new conversion pattern takes effect.
            PatternLayout layout = (PatternLayout)appender.Layout;
            layout.IgnoresException = checkIgnoreExceptions.Checked;
            layout.ConversionPattern = textFormat.Text;
            layout.ActivateOptions();

            // Only FilterHolder items count; they are copied out first so the appender's chain can
            // be rebuilt from the copy.
            List<FilterHolder> filters = new List<FilterHolder>();
            foreach ( object item in listFilters.Items )
            {
                if ( item is FilterHolder )
                {
                    filters.Add( (FilterHolder)item );
                }
            }

            // Filters are re-added in list order, so the appender's filter chain follows the order
            // shown in the list. ClearFilters leaves each filter's Next linked, so it is unlinked
            // before the filter is added again.
            appender.ClearFilters();
            foreach ( FilterHolder holder in filters )
            {
                holder.Filter.Next = null;
                appender.AddFilter( holder.Filter );
                // Activation runs after each filter is added, including filters just built by
                // AddFilterDialog, which does not activate them itself.
                holder.Filter.ActivateOptions();
            }
            // Hiding the panel also raises VisibleChanged, but that handler returns at once when
            // the panel is not visible.
            panelFilters.Visible = false;
        }

        private void linkFormatting_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // The process object is disposed after Start. If the browser fails to start, a message
            // box is shown and the exception is not propagated.
            using ( System.Diagnostics.Process process = new System.Diagnostics.Process() )
            {
                process.StartInfo = new System.Diagnostics.ProcessStartInfo(
                    "http://logging.apache.org/log4net/release/sdk/log4net.Layout.PatternLayout.html", "" );
                try
                {
                    process.Start();
                }
                catch ( Exception )
                {
                    MessageBox.Show( "Kunde inte starta webbläsaren.", "Fel" );
                }
            }
        }

        private void panelFilters_VisibleChanged( object sender, EventArgs e )
        {
            // Reloads only when the panel becomes visible and an appender exists; otherwise the
            // controls keep what they held.
            if ( !panelFilters.Visible || appender == null )
            {
                return;
            }

            listFilters.Items.Clear();
            // Walks the appender's linked chain from FilterHead through Next, so the list shows
            // the filters in chain order.
            for ( IFilter filter = appender.FilterHead; filter != null; filter = filter.Next )
            {
                listFilters.Items.Add( new FilterHolder( filter ) );
            }

            PatternLayout layout = (PatternLayout)appender.Layout;
            checkIgnoreExceptions.Checked = layout.IgnoresException;
            textFormat.Text = layout.ConversionPattern;
        }

        private void listFilters_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Delete )
            {
                // Deleting here only changes the list; the appender keeps its filters until Ok
                // rebuilds the chain.
                listFilters.Items.Remove( listFilters.SelectedItem );
            }
        }

        private void buttonClearFilters_Click( object sender, EventArgs e )
        {
            // Empties only the list; pressing Ok afterwards leaves the appender with no filters.
            listFilters.Items.Clear();
        }

        private void buttonRemoveFilter_Click( object sender, EventArgs e )
        {
            listFilters.Items.Remove( listFilters.SelectedItem );
        }

        private void buttonAddFilter_Click( object sender, EventArgs e )
        {
            // The dialog is modal and is disposed after use. A null NewFilter means it was closed
            // without Ok, so nothing is added.
            using ( AddFilterDialog addFilterDialog = new AddFilterDialog() )
            {
                addFilterDialog.ShowDialog();
                if ( addFilterDialog.NewFilter != null )
                {
                    listFilters.Items.Add( new FilterHolder( addFilterDialog.NewFilter ) );
                }
            }
        }

        private void listLog_DoubleClick( object sender, EventArgs e )
        {
            // MultiSelect is off, so at most one row is selected and index 0 is that row.
            if ( listLog.SelectedItems.Count > 0 )
            {
                ListViewItem item = listLog.SelectedItems[0];
                // Tag holds the LoggingEvent stored by syncList.
                if ( item.Tag != null && item.Tag is LoggingEvent )
                {
                    ExceptionInspector inspector = new ExceptionInspector();
                    inspector.SelectedObject = item.Tag;
                    // The inspector floats inside this dock's DockPanel rather than docking.
                    inspector.Show( this.DockPanel, DockState.Float );
                    exceptionInspectors.Add( inspector );
                }
            }
        }

        private void LogDock_FormClosed( object sender, FormClosedEventArgs e )
        {
            // Closes each inspector opened from this dock.
            foreach ( ExceptionInspector inspector in exceptionInspectors )
            {
                inspector.Close();
            }
        }

        private void listLog_SizeChanged( object sender, EventArgs e )
        {
            // Gives the message column the space left beside the level column, minus 28 pixels.
            // With listLog 623 wide and the level column at 60, the message column gets 535. At a
            // width of 50 the result would be -38, and Math.Max raises it to 1.
            columnHeader2.Width = Math.Max( 1, listLog.Width - columnHeader1.Width - 28 );
        }

        private void copyItem_Click( object sender, EventArgs e )
        {
            // Copies the selected row's level and message separated by a space. Passing true keeps
            // the text on the clipboard after the application exits.
            if ( listLog.SelectedItems.Count > 0 && listLog.SelectedItems[0] != null )
            {
                ListViewItem item = listLog.SelectedItems[0];
                string text = string.Format( "{0} {1}", item.Text, item.SubItems[1].Text );
                Clipboard.SetDataObject( text, true );
            }
        }

        #endregion

        #region Publika egenskaper

        /// <summary>
        /// Hämtar eller sätter pluginet som äger detta fönster.
        /// </summary>
        public LogWin OwnerPlugin
        {
            get
            {
                return this.ownerPlugin;
            }
            set
            {
                this.ownerPlugin = value;
            }
        }

        #endregion

        #region Metoder

        #region Komponentgenererad kod

        /// <summary>
        /// Används för att frigöra alla resurser som används av komponenten.
        /// </summary>
        /// <param name="disposing">
        /// true om hanterade resurser ska kasseras; annars false.
        /// </param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the components container, which owns the context menu and the image list;
            // the controls are disposed by base.Dispose.
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        /// <summary> 
        /// Initierar komponenten.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogDock));
            contextMenuStrip = new ContextMenuStrip( components );
            kopieraToolStripMenuItem = new ToolStripMenuItem();
            rensaToolStripMenuItem = new ToolStripMenuItem();
            inställningarToolStripMenuItem = new ToolStripMenuItem();
            panelFilters = new Panel();
            buttonEditPermanently = new Button();
            buttonClearFilters = new Button();
            buttonRemoveFilter = new Button();
            buttonAddFilter = new Button();
            listFilters = new ListBox();
            linkFormatting = new LinkLabel();
            labelFilters = new Label();
            labelFormat = new Label();
            textFormat = new TextBox();
            checkIgnoreExceptions = new CheckBox();
            buttonOk = new Button();
            labelSettings = new Label();
            splitterMain = new Splitter();
            this.listLog = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.imageList = new ImageList( this.components );
            contextMenuStrip.SuspendLayout();
            panelFilters.SuspendLayout();
            SuspendLayout();
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange( new ToolStripItem[] {
        kopieraToolStripMenuItem,
        rensaToolStripMenuItem,
        inställningarToolStripMenuItem} );
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new Size( 149, 70 );
            // 
            // kopieraToolStripMenuItem
            // 
            kopieraToolStripMenuItem.Name = "kopieraToolStripMenuItem";
            kopieraToolStripMenuItem.Size = new Size( 148, 22 );
            kopieraToolStripMenuItem.Text = "Kopiera";
            kopieraToolStripMenuItem.Click += new EventHandler( this.copyItem_Click );
            // 
            // rensaToolStripMenuItem
            // 
            rensaToolStripMenuItem.Name = "rensaToolStripMenuItem";
            rensaToolStripMenuItem.Size = new Size( 148, 22 );
            rensaToolStripMenuItem.Text = "Rensa";
            rensaToolStripMenuItem.Click += new EventHandler( this.clearItem_Click );
            // 
            // inställningarToolStripMenuItem
            // 
            inställningarToolStripMenuItem.Name = "inställningarToolStripMenuItem";
            inställningarToolStripMenuItem.Size = new Size( 148, 22 );
            inställningarToolStripMenuItem.Text = "Inställningar...";
            inställningarToolStripMenuItem.Click += new EventHandler( this.settingsItem_Click );
            // 
            // panelFilters
            // 
            panelFilters.AutoScroll = true;
            panelFilters.Controls.Add( buttonEditPermanently );
            panelFilters.Controls.Add( buttonClearFilters );
            panelFilters.Controls.Add( buttonRemoveFilter );
            panelFilters.Controls.Add( buttonAddFilter );
            panelFilters.Controls.Add( listFilters );
            panelFilters.Controls.Add( linkFormatting );
            panelFilters.Controls.Add( labelFormat );
            panelFilters.Controls.Add( labelFilters );
            panelFilters.Controls.Add( textFormat );
            panelFilters.Controls.Add( checkIgnoreExceptions );
            panelFilters.Controls.Add( buttonOk );
            panelFilters.Controls.Add( labelSettings );
            panelFilters.Dock = DockStyle.Right;
            panelFilters.Location = new Point( 626, 0 );
            panelFilters.Name = "panelFilters";
            panelFilters.Size = new Size( 231, 337 );
            panelFilters.TabIndex = 10;
            panelFilters.Visible = false;
            panelFilters.VisibleChanged += new EventHandler( panelFilters_VisibleChanged );
            // 
            // buttonEditPermanently
            // 
            buttonEditPermanently.Location = new Point( 16, 248 );
            buttonEditPermanently.Name = "buttonEditPermanently";
            buttonEditPermanently.Size = new Size( 75, 23 );
            buttonEditPermanently.TabIndex = 12;
            buttonEditPermanently.Text = "Redigera &fil";
            buttonEditPermanently.UseVisualStyleBackColor = true;
            buttonEditPermanently.Visible = false;
            // 
            // buttonClearFilters
            // 
            buttonClearFilters.Location = new Point( 16, 162 );
            buttonClearFilters.Name = "buttonClearFilters";
            buttonClearFilters.Size = new Size( 75, 23 );
            buttonClearFilters.TabIndex = 11;
            buttonClearFilters.Text = "&Rensa";
            buttonClearFilters.UseVisualStyleBackColor = true;
            buttonClearFilters.Click += new EventHandler( this.buttonClearFilters_Click );
            // 
            // buttonRemoveFilter
            // 
            buttonRemoveFilter.Location = new Point( 160, 162 );
            buttonRemoveFilter.Name = "buttonRemoveFilter";
            buttonRemoveFilter.Size = new Size( 25, 23 );
            buttonRemoveFilter.TabIndex = 10;
            buttonRemoveFilter.Text = "-";
            buttonRemoveFilter.UseVisualStyleBackColor = true;
            buttonRemoveFilter.Click += new EventHandler( this.buttonRemoveFilter_Click );
            // 
            // buttonAddFilter
            // 
            buttonAddFilter.Location = new Point( 191, 162 );
            buttonAddFilter.Name = "buttonAddFilter";
            buttonAddFilter.Size = new Size( 25, 23 );
            buttonAddFilter.TabIndex = 9;
            buttonAddFilter.Text = "+";
            buttonAddFilter.UseVisualStyleBackColor = true;
            buttonAddFilter.Click += new EventHandler( this.buttonAddFilter_Click );
            // 
            // listFilters
            // 
            listFilters.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
        | AnchorStyles.Right)));
            listFilters.FormattingEnabled = true;
            listFilters.Location = new Point( 16, 74 );
            listFilters.Name = "listFilters";
            listFilters.Size = new Size( 203, 82 );
            listFilters.TabIndex = 8;
            listFilters.KeyDown += new KeyEventHandler( this.listFilters_KeyDown );
            // 
            // linkFormatting
            // 
            linkFormatting.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            linkFormatting.AutoSize = true;
            linkFormatting.Location = new Point( 188, 206 );
            linkFormatting.Name = "linkFormatting";
            linkFormatting.Size = new Size( 31, 13 );
            linkFormatting.TabIndex = 7;
            linkFormatting.TabStop = true;
            linkFormatting.Text = "Hjälp";
            linkFormatting.LinkClicked += new LinkLabelLinkClickedEventHandler( this.linkFormatting_LinkClicked );
            // 
            // labelFilters
            // 
            labelFilters.AutoSize = true;
            labelFilters.Location = new Point( 13, 58 );
            labelFilters.Name = "labelFilters";
            labelFilters.Size = new Size( 29, 13 );
            labelFilters.TabIndex = 5;
            labelFilters.Text = "Filter";
            // 
            // labelFormat
            // 
            labelFormat.AutoSize = true;
            labelFormat.Location = new Point( 13, 206 );
            labelFormat.Name = "labelFormat";
            labelFormat.Size = new Size( 96, 13 );
            labelFormat.TabIndex = 6;
            labelFormat.Text = "Formateringssträng";
            // 
            // textFormat
            // 
            textFormat.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
        | AnchorStyles.Right)));
            textFormat.Location = new Point( 16, 222 );
            textFormat.Name = "textFormat";
            textFormat.Size = new Size( 203, 20 );
            textFormat.TabIndex = 4;
            // 
            // checkIgnoreExceptions
            // 
            checkIgnoreExceptions.AutoSize = true;
            checkIgnoreExceptions.Location = new Point( 16, 28 );
            checkIgnoreExceptions.Name = "checkIgnoreExceptions";
            checkIgnoreExceptions.Size = new Size( 78, 17 );
            checkIgnoreExceptions.TabIndex = 3;
            checkIgnoreExceptions.Text = "Exceptions";
            checkIgnoreExceptions.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            buttonOk.Location = new Point( 144, 248 );
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size( 75, 23 );
            buttonOk.TabIndex = 1;
            buttonOk.Text = "&Ok";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler( this.buttonOk_Click );
            // 
            // labelSettings
            // 
            labelSettings.BackColor = SystemColors.ControlDark;
            labelSettings.Dock = DockStyle.Top;
            labelSettings.ForeColor = Color.White;
            labelSettings.Location = new Point( 0, 0 );
            labelSettings.Name = "labelSettings";
            labelSettings.Size = new Size( 231, 16 );
            labelSettings.TabIndex = 0;
            labelSettings.Text = "Logg inställningar";
            // 
            // splitterMain
            // 
            splitterMain.Dock = DockStyle.Right;
            splitterMain.Location = new Point( 623, 0 );
            splitterMain.Name = "splitterMain";
            splitterMain.Size = new Size( 3, 337 );
            splitterMain.TabIndex = 12;
            splitterMain.TabStop = false;
            // 
            // listLog
            // 
            this.listLog.Columns.AddRange( new ColumnHeader[] {
        this.columnHeader1,
        this.columnHeader2} );
            this.listLog.ContextMenuStrip = contextMenuStrip;
            this.listLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLog.FullRowSelect = true;
            this.listLog.Location = new System.Drawing.Point( 0, 0 );
            this.listLog.MultiSelect = false;
            this.listLog.Name = "listLog";
            this.listLog.ShowItemToolTips = true;
            this.listLog.Size = new System.Drawing.Size( 623, 337 );
            this.listLog.SmallImageList = this.imageList;
            this.listLog.TabIndex = 13;
            this.listLog.UseCompatibleStateImageBehavior = false;
            this.listLog.View = System.Windows.Forms.View.Details;
            this.listLog.SizeChanged += new System.EventHandler( this.listLog_SizeChanged );
            this.listLog.DoubleClick += new System.EventHandler( this.listLog_DoubleClick );
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nivå";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Meddelande";
            this.columnHeader2.Width = 350;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ( (ImageListStreamer)( resources.GetObject( "imageList.ImageStream" ) ) );
            this.imageList.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList.Images.SetKeyName( 0, "error.png" );
            this.imageList.Images.SetKeyName( 1, "exclamation.png" );
            this.imageList.Images.SetKeyName( 2, "information.png" );
            this.imageList.Images.SetKeyName( 3, "bug.png" );
            // 
            // LogDock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 857, 337 );
            this.Controls.Add( this.listLog );
            this.Controls.Add( splitterMain );
            this.Controls.Add( panelFilters );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "LogDock";
            this.TabText = "Logg";
            this.Text = "Logg";
            this.Load += new System.EventHandler( this.LogDock_Load );
            this.FormClosed += new FormClosedEventHandler( this.LogDock_FormClosed );
            contextMenuStrip.ResumeLayout( false );
            panelFilters.ResumeLayout( false );
            panelFilters.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        /// <summary>
        /// Runs through BeginInvoke from scrollAndSync and drains the whole queue under syncRoot.
        /// Each row is inserted at index 0, so events queued A then B end up with B above A. The
        /// Tag keeps the LoggingEvent for the inspector. If the event carries an exception, its
        /// message and stack trace become the row's tooltip.
        /// </summary>
        private void syncList()
        {
            lock ( syncRoot )
            {
                while ( loggingEventQueue.Count > 0 )
                {
                    Logging logging = loggingEventQueue.Dequeue();
                    ListViewItem item = new ListViewItem( logging.LoggingEvent.Level.ToString() );
                    item.SubItems.Add( logging.LoggingMessage );
                    item.Tag = logging.LoggingEvent;
                    if ( logging.LoggingEvent.ExceptionObject != null )
                    {
                        item.ToolTipText = logging.LoggingEvent.ExceptionObject.Message +
                            "\n" + logging.LoggingEvent.ExceptionObject.StackTrace;
                    }
                    // Bestäm ikon
                    if ( logging.LoggingEvent.Level >= Level.Warn && logging.LoggingEvent.Level < Level.Error )
                    {
                        // Levels from Warn up to, but not including, Error.
                        item.ImageIndex = 0;        // Varning!
                    }
                    else if ( logging.LoggingEvent.Level >= Level.Error )
                    {
                        // Error and every higher level, Fatal and Off included.
                        item.ImageIndex = 1;        // Felmeddelande!!
                    }
                    else if ( logging.LoggingEvent.Level == Level.Debug )
                    {
                        // Only a level of exactly Debug gets this icon.
                        item.ImageIndex = 3;        // Debug
                    }
                    else
                    {
                        // Every remaining level, such as Info or any level below Debug, lands
                        // here.
                        item.ImageIndex = 2;        // Info
                    }
                    listLog.Items.Insert( 0, item );
                }
            }
        }

        #endregion
    }
}
