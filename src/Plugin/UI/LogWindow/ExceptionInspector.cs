/*
 * Floating dockable window whose single PropertyGrid fills the client area and shows the public
 * properties of whatever object is assigned to SelectedObject. LogDock creates one for each
 * double-clicked log row, passes the row's LoggingEvent, and closes them all when it closes.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Plugin.UI.LogWindow
{
    /// <summary>
    /// Ett fönster för att inspektera exceptions eller andra
    /// loggvärden.
    /// </summary>
    public class ExceptionInspector : DockContent
    {
        #region Klassvariabler

        private System.ComponentModel.IContainer components;
        private PropertyGrid propertyGrid;

        #endregion

        #region Konstruktorer

        /// <summary>
        /// Skapar ett <see cref="ExceptionInspector"/>.
        /// </summary>
        public ExceptionInspector()
        {
            InitializeComponent();
        }

        #endregion

        #region Publika egenskaper

        /// <summary>
        /// Hämtar eller sätter det valda objektet i fönstret.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                return propertyGrid.SelectedObject;
            }
            set
            {
                // Assigning a new object replaces the grid's contents at once; null leaves the
                // grid empty.
                propertyGrid.SelectedObject = value;
            }
        }

        #endregion

        #region Metoder

        /// <summary>
        /// Används för att frigöra alla resurser som används av komponenten.
        /// </summary>
        /// <param name="disposing">
        /// true om hanterade resurser ska kasseras; annars false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the window icon from this class's resources; with HelpVisible off the grid gets
        /// all the space.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ExceptionInspector));
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.HelpVisible = false;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(284, 264);
            this.propertyGrid.TabIndex = 0;
            // 
            // ExceptionInspector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Controls.Add(this.propertyGrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExceptionInspector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "Inspektera loggvärde";
            this.Text = "Inspektera loggvärde";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
