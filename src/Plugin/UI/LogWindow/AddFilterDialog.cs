/*
 * Lets the user choose one of four log4net filter types, shows the inputs that type needs and, on
 * Ok, builds that filter for the caller to read from NewFilter. The constructor replaces the value
 * combos' items with seven levels and selects the first filter type. That selection runs
 * filterType_SelectedIndexChanged, so the first layout matches LevelRangeFilter. Both handlers
 * switch on the same type strings that InitializeComponent puts in comboFilterType, so the three
 * places must stay in step. The caller shows the dialog modally and then checks NewFilter for
 * null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using log4net.Filter;
using log4net.Core;

namespace Plugin.UI.LogWindow
{
    /// <summary>
    /// Ett dialogfönster för att lägga till log4net-filter.
    /// </summary>
    public class AddFilterDialog : Form
    {
        #region Klassvariabler

        /// <summary>
        /// Stays null until buttonOk_Click builds a filter, so closing the dialog any other way
        /// leaves NewFilter null.
        /// </summary>
        private IFilter newFilter;
        private System.ComponentModel.IContainer components;
        private ComboBox comboFilterType;
        private Label labelFilterType;
        private Button buttonOk;
        private Label labelValue1;
        private Label labelValue2;
        private TextBox textValue2;
        private TextBox textValue1;
        private ComboBox comboValue1;
        private ComboBox comboValue2;

        #endregion

        #region Konstruktorer

        /// <summary>
        /// Skapar ett <see cref="AddFilterDialog"/>.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Reliability", 
            "CA2000:DisposeObjectsBeforeLosingScope", 
            MessageId = "System.String.#ctor(System.Char,System.Int32)"
        )]
        public AddFilterDialog()
        {
            InitializeComponent();
            // The same Level objects go into both value combos, so buttonOk_Click can cast their
            // selected items straight to Level.
            object[] levels = new object[]{ 
                log4net.Core.Level.Off,
                log4net.Core.Level.All,
                log4net.Core.Level.Debug,
                log4net.Core.Level.Info,
                log4net.Core.Level.Warn,
                log4net.Core.Level.Error,
                log4net.Core.Level.Fatal
             };
            // InitializeComponent fills both value combos with the filter type strings. Clearing
            // them first keeps those strings out, since a selected string would make the Level
            // casts in buttonOk_Click throw.
            comboValue1.Items.Clear();
            comboValue1.Items.AddRange( levels );
            comboValue2.Items.Clear();
            comboValue2.Items.AddRange( levels );

            this.newFilter = null;
            // Moving the index from -1 to 0 raises SelectedIndexChanged, which sets the labels and
            // visibility for LevelRangeFilter; without it the controls keep their designer state.
            comboFilterType.SelectedIndex = 0;
        }

        #endregion

        #region Publika egenskaper

        /// <summary>
        /// Hämtar det skapade filtret.
        /// </summary>
        public IFilter NewFilter
        {
            // Read after ShowDialog returns; holds the filter built by the last Ok click, or null.
            get { return this.newFilter; }
        }

        #endregion

        #region Skapade event-handlers

        /// <summary>
        /// comboValue1 and textValue1 sit at nearly the same spot, as do comboValue2 and
        /// textValue2, so each case shows either the combos or the text boxes to fill the two value
        /// slots. For DenyAllFilter the text boxes stay visible but disabled as empty placeholders.
        /// Type text that matches no case leaves the controls as they were.
        /// </summary>
        private void filterType_SelectedIndexChanged( object sender, EventArgs e )
        {
            switch ( comboFilterType.SelectedItem.ToString() )
            {
                case "LevelRangeFilter":
                    labelValue1.Text = "Nivå MIN:";
                    labelValue2.Text = "Nivå MAX:";
                    labelValue1.Enabled = true;
                    textValue1.Enabled = true;
                    labelValue2.Enabled = true;
                    textValue2.Enabled = true;
                    textValue1.Visible = false;
                    textValue2.Visible = false;
                    comboValue1.Visible = true;
                    comboValue2.Visible = true;
                    break;
                case "LevelMatchFilter":
                    labelValue1.Text = "Nivå att matcha:";
                    // A one-level filter blanks and disables the second slot and hides
                    // comboValue2.
                    labelValue2.Text = string.Empty;
                    labelValue1.Enabled = true;
                    textValue1.Enabled = true;
                    labelValue2.Enabled = false;
                    textValue2.Enabled = false;
                    textValue1.Visible = false;
                    textValue2.Visible = false;
                    comboValue1.Visible = true;
                    comboValue2.Visible = false;
                    break;
                case "StringMatchFilter":
                    labelValue1.Text = "Regexp att matcha...";
                    labelValue2.Text = "...ELLER sträng att matcha";
                    labelValue1.Enabled = true;
                    textValue1.Enabled = true;
                    labelValue2.Enabled = true;
                    textValue2.Enabled = true;
                    textValue1.Visible = true;
                    textValue2.Visible = true;
                    comboValue1.Visible = false;
                    comboValue2.Visible = false;
                    break;
                case "DenyAllFilter":
                    labelValue1.Text = "Inga värden nödvändiga";
                    labelValue2.Text = string.Empty;
                    labelValue1.Enabled = false;
                    textValue1.Enabled = false;
                    labelValue2.Enabled = false;
                    textValue2.Enabled = false;
                    textValue1.Visible = true;
                    textValue2.Visible = true;
                    comboValue1.Visible = false;
                    comboValue2.Visible = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a new filter from the current controls, replaces any earlier one in newFilter,
        /// then closes the dialog.
        /// </summary>
        private void buttonOk_Click( object sender, EventArgs e )
        {
            switch ( comboFilterType.SelectedItem.ToString() )
            {
                case "LevelRangeFilter":
                    LevelRangeFilter rangeFilter = new LevelRangeFilter();
                    // With no level selected, SelectedItem is null, and casting null to Level
                    // yields null rather than throwing.
                    rangeFilter.LevelMin = (Level)comboValue1.SelectedItem;
                    rangeFilter.LevelMax = (Level)comboValue2.SelectedItem;
                    this.newFilter = rangeFilter;
                    break;
                case "LevelMatchFilter":
                    LevelMatchFilter matchFilter = new LevelMatchFilter();
                    matchFilter.LevelToMatch = (Level)comboValue1.SelectedItem;
                    this.newFilter = matchFilter;
                    break;
                case "StringMatchFilter":
                    StringMatchFilter stringFilter = new StringMatchFilter();
                    // A blank regex box leaves the regex unset, since log4net tries the regex first
                    // and an empty one matches every message.
                    if ( textValue1.Text.Length > 0 )
                    {
                        stringFilter.RegexToMatch = textValue1.Text;
                    }
                    // Set every time, empty text included, so a filled regex box and this string
                    // are both stored on the filter.
                    stringFilter.StringToMatch = textValue2.Text;
                    this.newFilter = stringFilter;
                    break;
                case "DenyAllFilter":
                    // DenyAllFilter takes no values, so the value controls are ignored.
                    this.newFilter = new DenyAllFilter();
                    break;
                default:
                    break;
            }
            // The caller reads the outcome from NewFilter, not from the dialog result, so no
            // DialogResult is set before closing.
            this.Close();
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
            // Only the components container is disposed here; the child controls are disposed by
            // base.Dispose as members of Controls.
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
            comboFilterType = new ComboBox();
            labelFilterType = new Label();
            buttonOk = new Button();
            labelValue1 = new Label();
            labelValue2 = new Label();
            textValue2 = new TextBox();
            textValue1 = new TextBox();
            comboValue1 = new ComboBox();
            comboValue2 = new ComboBox();
            SuspendLayout();
            // 
            // comboFilterType
            // 
            comboFilterType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            comboFilterType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboFilterType.FormattingEnabled = true;
            comboFilterType.Items.AddRange( new object[] {
            "LevelRangeFilter",
            "LevelMatchFilter",
            "StringMatchFilter",
            "DenyAllFilter"} );
            comboFilterType.Location = new System.Drawing.Point( 15, 25 );
            comboFilterType.Name = "comboFilterType";
            comboFilterType.Size = new System.Drawing.Size( 183, 21 );
            comboFilterType.TabIndex = 0;
            comboFilterType.SelectedIndexChanged += new EventHandler( this.filterType_SelectedIndexChanged );
            // 
            // labelFilterType
            // 
            labelFilterType.AutoSize = true;
            labelFilterType.Location = new System.Drawing.Point( 12, 9 );
            labelFilterType.Name = "labelFilterType";
            labelFilterType.Size = new System.Drawing.Size( 43, 13 );
            labelFilterType.TabIndex = 1;
            labelFilterType.Text = @"Filtertyp";
            // 
            // buttonOk
            // 
            buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            buttonOk.Location = new System.Drawing.Point( 123, 162 );
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size( 75, 23 );
            buttonOk.TabIndex = 2;
            buttonOk.Text = @"&Ok";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler( this.buttonOk_Click );
            // 
            // labelValue1
            // 
            labelValue1.AutoSize = true;
            labelValue1.Location = new System.Drawing.Point( 12, 63 );
            labelValue1.Name = "labelValue1";
            labelValue1.Size = new System.Drawing.Size( 56, 13 );
            labelValue1.TabIndex = 3;
            labelValue1.Text = @"Level MIN";
            // 
            // labelValue2
            // 
            labelValue2.AutoSize = true;
            labelValue2.Location = new System.Drawing.Point( 9, 113 );
            labelValue2.Name = "labelValue2";
            labelValue2.Size = new System.Drawing.Size( 59, 13 );
            labelValue2.TabIndex = 4;
            labelValue2.Text = @"Level MAX";
            // 
            // textValue2
            // 
            textValue2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            textValue2.Location = new System.Drawing.Point( 12, 129 );
            textValue2.Name = "textValue2";
            textValue2.Size = new System.Drawing.Size( 186, 20 );
            textValue2.TabIndex = 5;
            // 
            // textValue1
            // 
            textValue1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            textValue1.Location = new System.Drawing.Point( 12, 79 );
            textValue1.Name = "textValue1";
            textValue1.Size = new System.Drawing.Size( 186, 20 );
            textValue1.TabIndex = 6;
            // 
            // comboValue1
            // 
            comboValue1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            comboValue1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboValue1.FormattingEnabled = true;
            comboValue1.Items.AddRange( new object[] {
            "LevelRangeFilter",
            "LevelMatchFilter",
            "StringMatchFilter",
            "DenyAllFilter"} );
            comboValue1.Location = new System.Drawing.Point( 12, 79 );
            comboValue1.Name = "comboValue1";
            comboValue1.Size = new System.Drawing.Size( 183, 21 );
            comboValue1.TabIndex = 7;
            comboValue1.Visible = false;
            // 
            // comboValue2
            // 
            comboValue2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            comboValue2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboValue2.FormattingEnabled = true;
            comboValue2.Items.AddRange( new object[] {
            "LevelRangeFilter",
            "LevelMatchFilter",
            "StringMatchFilter",
            "DenyAllFilter"} );
            comboValue2.Location = new System.Drawing.Point( 12, 128 );
            comboValue2.Name = "comboValue2";
            comboValue2.Size = new System.Drawing.Size( 183, 21 );
            comboValue2.TabIndex = 8;
            comboValue2.Visible = false;
            // 
            // AddFilterDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size( 210, 197 );
            Controls.Add( comboValue2 );
            Controls.Add( comboValue1 );
            Controls.Add( textValue1 );
            Controls.Add( textValue2 );
            Controls.Add( labelValue2 );
            Controls.Add( labelValue1 );
            Controls.Add( buttonOk );
            Controls.Add( labelFilterType );
            Controls.Add( comboFilterType );
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddFilterDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = @"Lägg till filter";
            ResumeLayout( false );
            PerformLayout();

        }

        #endregion

        #endregion
    }
}
