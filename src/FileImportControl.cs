/*
 * Runs a step-by-step import of a delimited text file into one of three tables, picked by import
 * type. FileImportControl_Load resets the wizard, and committing an import type shows the encoding
 * list and the open button. openFileButton_Click copies the file into the data folder with 20
 * generated rows in front, reads it through OLE DB, and fills the first preview and the column
 * pickers. actionButton_Click first runs LoadPreview to map the picked columns into a fixed
 * 12-column grid, and on its next click runs ImportRows to write each grid row. The fields
 * tableName, textFolder and textFileName, and the three existing-record lists, carry state between
 * these steps, so each step depends on the one before.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

public sealed class FileImportControl : UserControl
{
    private System.ComponentModel.IContainer components;
    private Panel mainPanel;
    private Panel wizardPanel;
    private Label wizardTitleLabel;
    private Panel wizardContentPanel;
    private ComboBox encodingComboBox;
    private Button openFileButton;
    private Label wizardMessageLabel;
    private Button hideWizardButton;
    private Label stepStartLabel;
    private Button showWizardButton;
    private Label stepFinishedLabel;
    private DataGridView previewGrid;
    private Label stepImportLabel;
    private Label stepMappingLabel;
    private Label stepFileLabel;
    private Panel mappingPanel;
    private ComboBox codeColumnComboBox;
    private Label codeColumnLabel;
    private Button restartButton;
    private Label field2Label;
    private ComboBox field2ComboBox;
    private Button actionButton;
    private ComboBox field3ComboBox;
    private Label field5Label;
    private ComboBox field4ComboBox;
    private ComboBox field5ComboBox;
    private ComboBox nameColumnComboBox;
    private Label nameColumnLabel;
    private ComboBox importTypeComboBox;
    private Label field3Label;
    private Label importTypeLabel;
    private CheckBox headerRowCheckBox;
    private Label field4Label;
    private Label stepsFrameLabel;
    private Label field10Label;
    private ComboBox field9ComboBox;
    private Label field9Label;
    private ComboBox field8ComboBox;
    private Label field8Label;
    private Label field7Label;
    private ComboBox field7ComboBox;
    private Label field6Label;
    private ComboBox field6ComboBox;
    private TextBox fileNameTextBox;
    private ComboBox field10ComboBox;
    private CheckBox updateExistingCheckBox;
    private Button helpButton;
    /// <summary>
    /// Set by LoadPreview from the import type; ImportRows and LoadExistingRecords build their SQL
    /// against it.
    /// </summary>
    private string tableName = string.Empty;
    /// <summary>
    /// Kept in the same order as the encodingComboBox items built in Load, so the combo's
    /// SelectedIndex indexes this list directly.
    /// </summary>
    private System.Collections.Generic.List<Encoding> encodings = AppData.TextEncodings();
    /// <summary>
    /// These are parallel lists, filled by LoadExistingRecords and extended by ImportRows after
    /// each insert. Index i of existingIds, existingCodes and existingNames describes one record,
    /// so a match found by code or name gives its id at the same index.
    /// </summary>
    private System.Collections.Generic.List<int> existingIds = new System.Collections.Generic.List<int>();
    private System.Collections.Generic.List<string> existingCodes = new System.Collections.Generic.List<string>();
    private System.Collections.Generic.List<string> existingNames = new System.Collections.Generic.List<string>();
    /// <summary>
    /// Set by openFileButton_Click to the folder of the rewritten copy plus a looked-up suffix,
    /// while textFileName holds that copy's name; LoadPreview opens the same file through these
    /// two.
    /// </summary>
    private string textFolder = string.Empty;
    private string textFileName = string.Empty;

    public FileImportControl()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Releases the designer container's components along with the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the fixed layout. wizardPanel, the step labels and previewGrid sit in mainPanel, and
    /// mappingPanel starts hidden and disabled. The open button, the encoding list and the hide
    /// button also start hidden until later steps show them. Every handler of this control is wired
    /// here, Load included.
    /// </summary>
    private void InitializeComponent()
    {
        this.mainPanel = new Panel();
        this.fileNameTextBox = new TextBox();
        this.wizardPanel = new Panel();
        this.wizardTitleLabel = new Label();
        this.wizardContentPanel = new Panel();
        this.encodingComboBox = new ComboBox();
        this.openFileButton = new Button();
        this.wizardMessageLabel = new Label();
        this.importTypeComboBox = new ComboBox();
        this.hideWizardButton = new Button();
        this.stepStartLabel = new Label();
        this.showWizardButton = new Button();
        this.stepFinishedLabel = new Label();
        this.previewGrid = new DataGridView();
        this.stepImportLabel = new Label();
        this.stepMappingLabel = new Label();
        this.stepFileLabel = new Label();
        this.mappingPanel = new Panel();
        this.helpButton = new Button();
        this.updateExistingCheckBox = new CheckBox();
        this.field10ComboBox = new ComboBox();
        this.field10Label = new Label();
        this.field9ComboBox = new ComboBox();
        this.field9Label = new Label();
        this.field8ComboBox = new ComboBox();
        this.field8Label = new Label();
        this.field7Label = new Label();
        this.field7ComboBox = new ComboBox();
        this.field6Label = new Label();
        this.field6ComboBox = new ComboBox();
        this.codeColumnComboBox = new ComboBox();
        this.codeColumnLabel = new Label();
        this.restartButton = new Button();
        this.field2Label = new Label();
        this.field2ComboBox = new ComboBox();
        this.actionButton = new Button();
        this.field3ComboBox = new ComboBox();
        this.field5Label = new Label();
        this.field4ComboBox = new ComboBox();
        this.field5ComboBox = new ComboBox();
        this.nameColumnComboBox = new ComboBox();
        this.nameColumnLabel = new Label();
        this.field3Label = new Label();
        this.importTypeLabel = new Label();
        this.headerRowCheckBox = new CheckBox();
        this.field4Label = new Label();
        this.stepsFrameLabel = new Label();
        this.mainPanel.SuspendLayout();
        this.wizardPanel.SuspendLayout();
        this.wizardContentPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.previewGrid).BeginInit();
        this.mappingPanel.SuspendLayout();
        base.SuspendLayout();
        this.mainPanel.Anchor = AnchorStyles.Top | (AnchorStyles.Bottom | (AnchorStyles.Left | AnchorStyles.Right));
        this.mainPanel.Controls.Add(this.fileNameTextBox);
        this.mainPanel.Controls.Add(this.wizardPanel);
        this.mainPanel.Controls.Add(this.stepStartLabel);
        this.mainPanel.Controls.Add(this.showWizardButton);
        this.mainPanel.Controls.Add(this.stepFinishedLabel);
        this.mainPanel.Controls.Add(this.previewGrid);
        this.mainPanel.Controls.Add(this.stepImportLabel);
        this.mainPanel.Controls.Add(this.stepMappingLabel);
        this.mainPanel.Controls.Add(this.stepFileLabel);
        this.mainPanel.Controls.Add(this.mappingPanel);
        this.mainPanel.Controls.Add(this.stepsFrameLabel);
        this.mainPanel.Location = new Point(3, 3);
        this.mainPanel.Name = TextLookup.Get(-690275073);
        this.mainPanel.Size = new Size(915, 474);
        this.mainPanel.TabIndex = 16;
        this.fileNameTextBox.Location = new Point(641, 9);
        this.fileNameTextBox.Name = TextLookup.Get(-690275092);
        this.fileNameTextBox.ReadOnly = true;
        this.fileNameTextBox.Size = new Size(266, 20);
        this.fileNameTextBox.TabIndex = 43;
        this.wizardPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.wizardPanel.BackColor = Color.FromArgb(72, 138, 199);
        this.wizardPanel.BorderStyle = BorderStyle.FixedSingle;
        this.wizardPanel.Controls.Add(this.wizardTitleLabel);
        this.wizardPanel.Controls.Add(this.wizardContentPanel);
        this.wizardPanel.Controls.Add(this.hideWizardButton);
        this.wizardPanel.Location = new Point(15, 80);
        this.wizardPanel.Name = TextLookup.Get(-690245017);
        this.wizardPanel.Size = new Size(496, 224);
        this.wizardPanel.TabIndex = 32;
        this.wizardPanel.Visible = false;
        this.wizardTitleLabel.AutoSize = true;
        this.wizardTitleLabel.ForeColor = SystemColors.ActiveCaptionText;
        this.wizardTitleLabel.Location = new Point(3, 4);
        this.wizardTitleLabel.Name = TextLookup.Get(-690246585);
        this.wizardTitleLabel.Size = new Size(93, 13);
        this.wizardTitleLabel.TabIndex = 10;
        this.wizardTitleLabel.Text = TextLookup.Get(-690275109);
        this.wizardContentPanel.BackColor = Color.FromArgb(230, 230, 230);
        this.wizardContentPanel.BorderStyle = BorderStyle.FixedSingle;
        this.wizardContentPanel.Controls.Add(this.encodingComboBox);
        this.wizardContentPanel.Controls.Add(this.openFileButton);
        this.wizardContentPanel.Controls.Add(this.wizardMessageLabel);
        this.wizardContentPanel.Controls.Add(this.importTypeComboBox);
        this.wizardContentPanel.Location = new Point(3, 20);
        this.wizardContentPanel.Name = TextLookup.Get(-690240681);
        this.wizardContentPanel.Size = new Size(488, 199);
        this.wizardContentPanel.TabIndex = 9;
        this.encodingComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.encodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.encodingComboBox.FormattingEnabled = true;
        this.encodingComboBox.Location = new Point(13, 168);
        this.encodingComboBox.Name = TextLookup.Get(-690244969);
        this.encodingComboBox.Size = new Size(285, 21);
        this.encodingComboBox.TabIndex = 26;
        this.encodingComboBox.Visible = false;
        this.openFileButton.Location = new Point(306, 160);
        this.openFileButton.Name = TextLookup.Get(-690275135);
        this.openFileButton.Size = new Size(177, 34);
        this.openFileButton.TabIndex = 25;
        this.openFileButton.Text = TextLookup.Get(-690275026);
        this.openFileButton.UseVisualStyleBackColor = true;
        this.openFileButton.Visible = false;
        this.openFileButton.Click += new EventHandler(this.openFileButton_Click);
        this.wizardMessageLabel.Location = new Point(10, 10);
        this.wizardMessageLabel.Name = TextLookup.Get(-690244895);
        this.wizardMessageLabel.Size = new Size(472, 117);
        this.wizardMessageLabel.TabIndex = 8;
        this.wizardMessageLabel.Text = TextLookup.Get(-690275048);
        this.importTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.importTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.importTypeComboBox.FormattingEnabled = true;
        this.importTypeComboBox.Location = new Point(306, 133);
        this.importTypeComboBox.Name = TextLookup.Get(-690246158);
        this.importTypeComboBox.Size = new Size(177, 21);
        this.importTypeComboBox.TabIndex = 16;
        this.importTypeComboBox.DropDown += new EventHandler(this.importTypeComboBox_DropDown);
        this.importTypeComboBox.SelectionChangeCommitted += new EventHandler(this.importTypeComboBox_SelectionChangeCommitted);
        this.hideWizardButton.ForeColor = Color.White;
        this.hideWizardButton.Location = new Point(459, 0);
        this.hideWizardButton.Name = TextLookup.Get(-690244917);
        this.hideWizardButton.Size = new Size(32, 20);
        this.hideWizardButton.TabIndex = 5;
        this.hideWizardButton.Text = TextLookup.Get(-690244803);
        this.hideWizardButton.TextAlign = ContentAlignment.TopCenter;
        this.hideWizardButton.UseVisualStyleBackColor = false;
        this.hideWizardButton.Visible = false;
        this.hideWizardButton.Click += new EventHandler(this.hideWizardButton_Click);
        this.stepStartLabel.BackColor = Color.FromArgb(220, 220, 255);
        this.stepStartLabel.ForeColor = SystemColors.ControlText;
        this.stepStartLabel.Location = new Point(12, 11);
        this.stepStartLabel.Name = TextLookup.Get(-690274942);
        this.stepStartLabel.Size = new Size(110, 17);
        this.stepStartLabel.TabIndex = 37;
        this.stepStartLabel.Text = TextLookup.Get(-690245182);
        this.showWizardButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.showWizardButton.Location = new Point(9, 444);
        this.showWizardButton.Name = TextLookup.Get(-690245120);
        this.showWizardButton.Size = new Size(51, 24);
        this.showWizardButton.TabIndex = 42;
        this.showWizardButton.Text = TextLookup.Get(-690245006);
        this.showWizardButton.UseVisualStyleBackColor = true;
        this.showWizardButton.Visible = false;
        this.showWizardButton.Click += new EventHandler(this.showWizardButton_Click);
        this.stepFinishedLabel.ForeColor = SystemColors.ControlText;
        this.stepFinishedLabel.Location = new Point(552, 11);
        this.stepFinishedLabel.Name = TextLookup.Get(-690274836);
        this.stepFinishedLabel.Size = new Size(60, 17);
        this.stepFinishedLabel.TabIndex = 41;
        this.stepFinishedLabel.Text = TextLookup.Get(-690245273);
        this.previewGrid.AllowUserToAddRows = false;
        this.previewGrid.AllowUserToDeleteRows = false;
        this.previewGrid.AllowUserToResizeRows = false;
        this.previewGrid.Anchor = AnchorStyles.Top | (AnchorStyles.Bottom | (AnchorStyles.Left | AnchorStyles.Right));
        this.previewGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.previewGrid.Location = new Point(9, 36);
        this.previewGrid.Name = TextLookup.Get(-690244838);
        this.previewGrid.Size = new Size(693, 393);
        this.previewGrid.TabIndex = 34;
        this.stepImportLabel.ForeColor = SystemColors.ControlText;
        this.stepImportLabel.Location = new Point(404, 11);
        this.stepImportLabel.Name = TextLookup.Get(-690274859);
        this.stepImportLabel.Size = new Size(151, 17);
        this.stepImportLabel.TabIndex = 40;
        this.stepImportLabel.Text = TextLookup.Get(-690245304);
        this.stepMappingLabel.ForeColor = SystemColors.ControlText;
        this.stepMappingLabel.Location = new Point(248, 11);
        this.stepMappingLabel.Name = TextLookup.Get(-690274880);
        this.stepMappingLabel.Size = new Size(160, 17);
        this.stepMappingLabel.TabIndex = 39;
        this.stepMappingLabel.Text = TextLookup.Get(-690245220);
        this.stepFileLabel.BackColor = Color.Transparent;
        this.stepFileLabel.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.stepFileLabel.Location = new Point(121, 11);
        this.stepFileLabel.Name = TextLookup.Get(-690281945);
        this.stepFileLabel.Size = new Size(132, 17);
        this.stepFileLabel.TabIndex = 38;
        this.stepFileLabel.Text = TextLookup.Get(-690245140);
        this.mappingPanel.Anchor = AnchorStyles.Top | (AnchorStyles.Bottom | AnchorStyles.Right);
        this.mappingPanel.BackColor = SystemColors.GradientInactiveCaption;
        this.mappingPanel.Controls.Add(this.helpButton);
        this.mappingPanel.Controls.Add(this.updateExistingCheckBox);
        this.mappingPanel.Controls.Add(this.field10ComboBox);
        this.mappingPanel.Controls.Add(this.field10Label);
        this.mappingPanel.Controls.Add(this.field9ComboBox);
        this.mappingPanel.Controls.Add(this.field9Label);
        this.mappingPanel.Controls.Add(this.field8ComboBox);
        this.mappingPanel.Controls.Add(this.field8Label);
        this.mappingPanel.Controls.Add(this.field7Label);
        this.mappingPanel.Controls.Add(this.field7ComboBox);
        this.mappingPanel.Controls.Add(this.field6Label);
        this.mappingPanel.Controls.Add(this.field6ComboBox);
        this.mappingPanel.Controls.Add(this.codeColumnComboBox);
        this.mappingPanel.Controls.Add(this.codeColumnLabel);
        this.mappingPanel.Controls.Add(this.restartButton);
        this.mappingPanel.Controls.Add(this.field2Label);
        this.mappingPanel.Controls.Add(this.field2ComboBox);
        this.mappingPanel.Controls.Add(this.actionButton);
        this.mappingPanel.Controls.Add(this.field3ComboBox);
        this.mappingPanel.Controls.Add(this.field5Label);
        this.mappingPanel.Controls.Add(this.field4ComboBox);
        this.mappingPanel.Controls.Add(this.field5ComboBox);
        this.mappingPanel.Controls.Add(this.nameColumnComboBox);
        this.mappingPanel.Controls.Add(this.nameColumnLabel);
        this.mappingPanel.Controls.Add(this.field3Label);
        this.mappingPanel.Controls.Add(this.importTypeLabel);
        this.mappingPanel.Controls.Add(this.headerRowCheckBox);
        this.mappingPanel.Controls.Add(this.field4Label);
        this.mappingPanel.Enabled = false;
        this.mappingPanel.Location = new Point(277, 32);
        this.mappingPanel.Name = TextLookup.Get(-690281969);
        this.mappingPanel.Size = new Size(630, 437);
        this.mappingPanel.TabIndex = 33;
        this.mappingPanel.Visible = false;
        this.helpButton.Location = new Point(520, 51);
        this.helpButton.Name = TextLookup.Get(-690281864);
        this.helpButton.Size = new Size(20, 23);
        this.helpButton.TabIndex = 47;
        this.helpButton.Text = TextLookup.Get(-690244757);
        this.helpButton.UseVisualStyleBackColor = true;
        this.helpButton.Click += new EventHandler(this.helpButton_Click);
        this.updateExistingCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.updateExistingCheckBox.Location = new Point(298, 396);
        this.updateExistingCheckBox.Name = TextLookup.Get(-690281887);
        this.updateExistingCheckBox.Size = new Size(127, 34);
        this.updateExistingCheckBox.TabIndex = 46;
        this.updateExistingCheckBox.Text = TextLookup.Get(-690281911);
        this.updateExistingCheckBox.UseVisualStyleBackColor = true;
        this.updateExistingCheckBox.Click += new EventHandler(this.updateExistingCheckBox_Click);
        this.field10ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field10ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.field10ComboBox.FormattingEnabled = true;
        this.field10ComboBox.Location = new Point(521, 332);
        this.field10ComboBox.Name = TextLookup.Get(-690281829);
        this.field10ComboBox.Size = new Size(101, 21);
        this.field10ComboBox.TabIndex = 45;
        this.field10Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field10Label.AutoSize = true;
        this.field10Label.Location = new Point(480, 335);
        this.field10Label.Name = TextLookup.Get(-690246224);
        this.field10Label.Size = new Size(35, 13);
        this.field10Label.TabIndex = 44;
        this.field10Label.Text = TextLookup.Get(-690281847);
        this.field9ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field9ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.field9ComboBox.FormattingEnabled = true;
        this.field9ComboBox.Location = new Point(521, 304);
        this.field9ComboBox.Name = TextLookup.Get(-690281732);
        this.field9ComboBox.Size = new Size(101, 21);
        this.field9ComboBox.TabIndex = 43;
        this.field9Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field9Label.AutoSize = true;
        this.field9Label.Location = new Point(490, 307);
        this.field9Label.Name = TextLookup.Get(-690246496);
        this.field9Label.Size = new Size(25, 13);
        this.field9Label.TabIndex = 42;
        this.field9Label.Text = TextLookup.Get(-690246345);
        this.field8ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field8ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.field8ComboBox.FormattingEnabled = true;
        this.field8ComboBox.Location = new Point(521, 276);
        this.field8ComboBox.Name = TextLookup.Get(-690281748);
        this.field8ComboBox.Size = new Size(101, 21);
        this.field8ComboBox.TabIndex = 41;
        this.field8Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field8Label.AutoSize = true;
        this.field8Label.Location = new Point(435, 279);
        this.field8Label.Name = TextLookup.Get(-690245684);
        this.field8Label.Size = new Size(80, 13);
        this.field8Label.TabIndex = 40;
        this.field8Label.Text = TextLookup.Get(-690281767);
        this.field7Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field7Label.AutoSize = true;
        this.field7Label.Location = new Point(442, 251);
        this.field7Label.Name = TextLookup.Get(-690245641);
        this.field7Label.Size = new Size(73, 13);
        this.field7Label.TabIndex = 39;
        this.field7Label.Text = TextLookup.Get(-690281788);
        this.field7ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field7ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.field7ComboBox.FormattingEnabled = true;
        this.field7ComboBox.Location = new Point(521, 248);
        this.field7ComboBox.Name = TextLookup.Get(-690281679);
        this.field7ComboBox.Size = new Size(101, 21);
        this.field7ComboBox.TabIndex = 38;
        this.field6Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field6Label.AutoSize = true;
        this.field6Label.Location = new Point(461, 223);
        this.field6Label.Name = TextLookup.Get(-690246460);
        this.field6Label.Size = new Size(54, 13);
        this.field6Label.TabIndex = 37;
        this.field6Label.Text = TextLookup.Get(-690281697);
        this.field6ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field6ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.field6ComboBox.FormattingEnabled = true;
        this.field6ComboBox.Location = new Point(521, 220);
        this.field6ComboBox.Name = TextLookup.Get(-690281713);
        this.field6ComboBox.Size = new Size(101, 21);
        this.field6ComboBox.TabIndex = 36;
        this.codeColumnComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.codeColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.codeColumnComboBox.FormattingEnabled = true;
        this.codeColumnComboBox.Location = new Point(542, 52);
        this.codeColumnComboBox.Name = TextLookup.Get(-690281602);
        this.codeColumnComboBox.Size = new Size(80, 21);
        this.codeColumnComboBox.TabIndex = 35;
        this.codeColumnLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.codeColumnLabel.AutoSize = true;
        this.codeColumnLabel.Location = new Point(452, 55);
        this.codeColumnLabel.Name = TextLookup.Get(-690246407);
        this.codeColumnLabel.Size = new Size(63, 13);
        this.codeColumnLabel.TabIndex = 34;
        this.codeColumnLabel.Text = TextLookup.Get(-690281622);
        this.restartButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.restartButton.Location = new Point(21, 404);
        this.restartButton.Name = TextLookup.Get(-690244690);
        this.restartButton.Size = new Size(60, 25);
        this.restartButton.TabIndex = 33;
        this.restartButton.Text = TextLookup.Get(-690244704);
        this.restartButton.UseVisualStyleBackColor = true;
        this.restartButton.Click += new EventHandler(this.restartButton_Click);
        this.field2Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field2Label.AutoSize = true;
        this.field2Label.Location = new Point(461, 111);
        this.field2Label.Name = TextLookup.Get(-690281639);
        this.field2Label.Size = new Size(54, 13);
        this.field2Label.TabIndex = 32;
        this.field2Label.Text = TextLookup.Get(-690281655);
        this.field2ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field2ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.field2ComboBox.FormattingEnabled = true;
        this.field2ComboBox.Location = new Point(521, 108);
        this.field2ComboBox.Name = TextLookup.Get(-690281543);
        this.field2ComboBox.Size = new Size(101, 21);
        this.field2ComboBox.TabIndex = 30;
        this.actionButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.actionButton.Location = new Point(477, 404);
        this.actionButton.Name = TextLookup.Get(-690281560);
        this.actionButton.Size = new Size(145, 25);
        this.actionButton.TabIndex = 26;
        this.actionButton.Text = TextLookup.Get(-690245481);
        this.actionButton.UseVisualStyleBackColor = true;
        this.actionButton.Click += new EventHandler(this.actionButton_Click);
        this.field3ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field3ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.field3ComboBox.FormattingEnabled = true;
        this.field3ComboBox.Location = new Point(521, 136);
        this.field3ComboBox.Name = TextLookup.Get(-690281572);
        this.field3ComboBox.Size = new Size(101, 21);
        this.field3ComboBox.TabIndex = 18;
        this.field5Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field5Label.AutoSize = true;
        this.field5Label.Location = new Point(461, 195);
        this.field5Label.Name = TextLookup.Get(-690281589);
        this.field5Label.Size = new Size(54, 13);
        this.field5Label.TabIndex = 29;
        this.field5Label.Text = TextLookup.Get(-690281477);
        this.field4ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field4ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.field4ComboBox.FormattingEnabled = true;
        this.field4ComboBox.Location = new Point(521, 164);
        this.field4ComboBox.Name = TextLookup.Get(-690281493);
        this.field4ComboBox.Size = new Size(101, 21);
        this.field4ComboBox.TabIndex = 19;
        this.field5ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field5ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.field5ComboBox.FormattingEnabled = true;
        this.field5ComboBox.Location = new Point(521, 192);
        this.field5ComboBox.Name = TextLookup.Get(-690281510);
        this.field5ComboBox.Size = new Size(101, 21);
        this.field5ComboBox.TabIndex = 28;
        this.nameColumnComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.nameColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.nameColumnComboBox.FormattingEnabled = true;
        this.nameColumnComboBox.Location = new Point(521, 80);
        this.nameColumnComboBox.Name = TextLookup.Get(-690281527);
        this.nameColumnComboBox.Size = new Size(101, 21);
        this.nameColumnComboBox.TabIndex = 17;
        this.nameColumnLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.nameColumnLabel.AutoSize = true;
        this.nameColumnLabel.Location = new Point(433, 83);
        this.nameColumnLabel.Name = TextLookup.Get(-690244719);
        this.nameColumnLabel.Size = new Size(82, 13);
        this.nameColumnLabel.TabIndex = 20;
        this.nameColumnLabel.Text = TextLookup.Get(-690282442);
        this.field3Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field3Label.AutoSize = true;
        this.field3Label.Location = new Point(461, 139);
        this.field3Label.Name = TextLookup.Get(-690244765);
        this.field3Label.Size = new Size(54, 13);
        this.field3Label.TabIndex = 21;
        this.field3Label.Text = TextLookup.Get(-690282461);
        this.importTypeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.importTypeLabel.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.importTypeLabel.Location = new Point(413, 14);
        this.importTypeLabel.Name = TextLookup.Get(-690282477);
        this.importTypeLabel.Size = new Size(209, 21);
        this.importTypeLabel.TabIndex = 15;
        this.importTypeLabel.Text = TextLookup.Get(-690282370);
        this.importTypeLabel.TextAlign = ContentAlignment.MiddleRight;
        this.importTypeLabel.Visible = false;
        this.headerRowCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.headerRowCheckBox.Checked = true;
        this.headerRowCheckBox.CheckState = CheckState.Checked;
        this.headerRowCheckBox.Location = new Point(149, 396);
        this.headerRowCheckBox.Name = TextLookup.Get(-690245603);
        this.headerRowCheckBox.Size = new Size(129, 34);
        this.headerRowCheckBox.TabIndex = 23;
        this.headerRowCheckBox.Text = TextLookup.Get(-690245626);
        this.headerRowCheckBox.UseVisualStyleBackColor = true;
        this.field4Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.field4Label.AutoSize = true;
        this.field4Label.Location = new Point(461, 167);
        this.field4Label.Name = TextLookup.Get(-690245861);
        this.field4Label.Size = new Size(54, 13);
        this.field4Label.TabIndex = 22;
        this.field4Label.Text = TextLookup.Get(-690282383);
        this.stepsFrameLabel.BorderStyle = BorderStyle.FixedSingle;
        this.stepsFrameLabel.Location = new Point(9, 10);
        this.stepsFrameLabel.Name = TextLookup.Get(-690244047);
        this.stepsFrameLabel.Size = new Size(626, 19);
        this.stepsFrameLabel.TabIndex = 35;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.mainPanel);
        base.Name = TextLookup.Get(-690282399);
        base.Size = new Size(918, 482);
        base.Load += new EventHandler(this.FileImportControl_Load);
        this.mainPanel.ResumeLayout(false);
        this.mainPanel.PerformLayout();
        this.wizardPanel.ResumeLayout(false);
        this.wizardPanel.PerformLayout();
        this.wizardContentPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.previewGrid).EndInit();
        this.mappingPanel.ResumeLayout(false);
        this.mappingPanel.PerformLayout();
        base.ResumeLayout(false);
    }

    /// <summary>
    /// Resets the wizard to its first step; restartButton_Click calls it again after clearing the
    /// grid and the cached records. The step labels take stepFinishedLabel's back color and font,
    /// while stepFileLabel keeps its bold font as the marker of the current step.
    /// </summary>
    private void FileImportControl_Load(object sender, EventArgs e)
    {
        this.wizardMessageLabel.Text = TextLookup.Get(-690282423);
        this.openFileButton.Visible = false;
        this.wizardPanel.Visible = true;
        this.mappingPanel.Visible = false;
        this.headerRowCheckBox.Enabled = true;
        // With the designer width of mainPanel (915) this gives 693, the designer width of
        // previewGrid, leaving room for mappingPanel on the right. On scaled screens another 38 is
        // taken off, giving 655.
        this.previewGrid.Width = this.mainPanel.Width - 222;
        if (AppData.ScreenScale > 1.0)
        {
            this.previewGrid.Width -= 38;
        }
        this.actionButton.Text = TextLookup.Get(-690245481);
        AppData.SetColumnsSortable(this.previewGrid, false);
        this.stepFileLabel.BackColor = this.stepFinishedLabel.BackColor;
        this.stepMappingLabel.BackColor = this.stepFinishedLabel.BackColor;
        this.stepImportLabel.BackColor = this.stepFinishedLabel.BackColor;
        this.stepMappingLabel.Font = this.stepFinishedLabel.Font;
        this.stepImportLabel.Font = this.stepFinishedLabel.Font;
        GridExtensions.SetNonPublicGridFlag(this.previewGrid, true);
        string name;
        string prefix;
        // Items are added in the order of encodings, so an item's index is its index in that list.
        // Code page 1252 gets an extra prefix, and each name has some text removed before the code
        // page is put in front.
        this.encodingComboBox.Items.Clear();
        foreach (Encoding encoding in this.encodings)
        {
            prefix = string.Empty;
            name = encoding.EncodingName ?? string.Empty;
            if (encoding.CodePage == 1252)
            {
                prefix = TextLookup.Get(-690248876);
            }
            name = TextLookup.Get(-690248770) + encoding.CodePage.ToString() + TextLookup.Get(-690248778) + prefix + name.Replace(TextLookup.Get(-690248792), string.Empty);
            this.encodingComboBox.Items.Add(name);
        }
        // Index 0 selects the first encoding as the default; openFileButton_Click and LoadPreview
        // read this index, so the encodings list must not be empty.
        this.encodingComboBox.SelectedIndex = 0;
        this.encodingComboBox.Visible = false;
        this.wizardPanel.Visible = true;
        // Shows a single placeholder entry; the three real types replace it when the list first
        // drops down.
        this.importTypeComboBox.Items.Clear();
        this.importTypeComboBox.Items.Add(TextLookup.Get(-690282186));
        this.importTypeComboBox.SelectedIndex = 0;
        this.importTypeComboBox.Visible = true;
    }

    /// <summary>
    /// Refills the list each time it opens, so it always holds the same three types in this order;
    /// LoadPreview compares the chosen text with two of them to pick tableName.
    /// </summary>
    private void importTypeComboBox_DropDown(object sender, EventArgs e)
    {
        this.importTypeComboBox.Items.Clear();
        this.importTypeComboBox.Items.Add(TextLookup.Get(-690282217));
        this.importTypeComboBox.Items.Add(TextLookup.Get(-690282233));
        this.importTypeComboBox.Items.Add(TextLookup.Get(-690282121));
    }

    /// <summary>
    /// A committed choice is the gate to the next step: only then do the open button and the
    /// encoding list appear, and importTypeLabel repeats the choice on mappingPanel.
    /// </summary>
    private void importTypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
    {
        this.openFileButton.Visible = true;
        this.encodingComboBox.Visible = true;
        this.importTypeLabel.Text = TextLookup.Get(-690282138) + this.importTypeComboBox.Text;
        this.importTypeLabel.Visible = true;
    }

    /// <summary>
    /// Loads the chosen file for mapping. The file is copied to path and then to destFileName, so
    /// destFileName keeps the source text while path is rewritten with 20 generated rows ahead of
    /// the file's lines. A first OLE DB read only counts the columns, and a second read fills the
    /// preview. Every column picker is then refilled and mappingPanel is shown.
    /// </summary>
    private void openFileButton_Click(object sender, EventArgs e)
    {
        // Both values come from the same index into encodings: the code page goes into the
        // connection string and the Encoding into the rewrite of the file.
        int codePage = this.encodings[this.encodingComboBox.SelectedIndex].CodePage;
        Encoding encoding = this.encodings[this.encodingComboBox.SelectedIndex];
        int rowIndex;
        int columnIndex;
        string fileName;
        string path = AppData.DataFolder() + TextLookup.Get(-690244360);
        string destFileName = AppData.DataFolder() + TextLookup.Get(-690244377);
        OpenFileDialog dialog = new OpenFileDialog();
        dialog.Filter = TextLookup.Get(-690244395);
        dialog.Title = TextLookup.Get(-690244329);
        dialog.ShowDialog();
        // An empty file name means the dialog was closed without a choice.
        if (dialog.FileName == string.Empty)
        {
            return;
        }
        fileName = dialog.FileName;
        if (!File.Exists(dialog.FileName))
        {
            MessageBox.Show(TextLookup.Get(-690244228) + fileName);
            return;
        }
        this.wizardPanel.Visible = false;
        char separator;
        string contents = TextLookup.Get(-690244258);
        // The second filter entry selects semicolon separation and any other entry selects comma;
        // the text written below and the generated rows both follow this choice.
        if (dialog.FilterIndex == 2)
        {
            separator = ';';
            contents = contents + TextLookup.Get(-690244179);
            contents = contents + TextLookup.Get(-690244207);
            contents = contents + TextLookup.Get(-690282152);
        }
        else
        {
            separator = ',';
            contents = contents + TextLookup.Get(-690244141);
            contents = contents + TextLookup.Get(-690243017);
            contents = contents + TextLookup.Get(-690282152);
        }
        // This text is written into the data folder before any OLE DB connection opens on that
        // folder.
        File.WriteAllText(AppData.DataFolder() + TextLookup.Get(-690243043), contents);
        // Both copies overwrite earlier ones: path is the file OLE DB reads and that is later
        // rewritten, and destFileName supplies the source lines for that rewrite.
        File.Copy(fileName, path, true);
        File.Copy(path, destFileName, true);
        OleDbConnection connection = new OleDbConnection();
        OleDbCommand command = new OleDbCommand();
        // The connection points at the folder of path rather than the file and carries the chosen
        // code page; the query names the file itself.
        string connectionString = TextLookup.Get(-690243060) + Path.GetDirectoryName(path) + TextLookup.Get(-690242984) + codePage.ToString() + TextLookup.Get(-690242927);
        connection.ConnectionString = connectionString;
        command.Connection = connection;
        connection.Open();
        command.CommandText = TextLookup.Get(-690242935) + Path.GetFileName(path) + TextLookup.Get(-690242835);
        DbDataReader reader = command.ExecuteReader();
        int fieldCount = reader.FieldCount;
        reader.Close();
        connection.Close();
        // A file that yields no columns stops here, before the generated rows are built.
        if (fieldCount < 1)
        {
            MessageBox.Show(TextLookup.Get(-690242843));
            return;
        }
        // Builds 20 lines of fieldCount cells each. For fieldCount 3 and ';', every cell gets a
        // separator after it and Substring drops the last one, giving cell;cell;cell before the
        // line ending. fieldCount is at least 1 here, so Substring never gets a negative length.
        string dummyRows = string.Empty;
        for (rowIndex = 0; rowIndex < 20; rowIndex++)
        {
            for (columnIndex = 0; columnIndex < fieldCount; columnIndex++)
            {
                dummyRows = dummyRows + TextLookup.Get(-690282058) + separator.ToString();
            }
            dummyRows = dummyRows.Substring(0, dummyRows.Length - 1) + TextLookup.Get(-690250052);
        }
        // Reads from the untouched copy and overwrites path with the generated rows followed by
        // each source line, in the chosen encoding. Any failure shows a message, and the mapping
        // step is not opened.
        try
        {
            StreamReader sourceReader = new StreamReader(destFileName, encoding);
            StreamWriter writer = new StreamWriter(path, false, encoding);
            writer.Write(dummyRows);
            while (!sourceReader.EndOfStream)
            {
                writer.WriteLine(sourceReader.ReadLine());
            }
            sourceReader.Close();
            writer.Close();
        }
        catch
        {
            MessageBox.Show(TextLookup.Get(-690282066));
            return;
        }
        this.fileNameTextBox.Text = dialog.FileName;
        // LoadPreview uses these two fields to open the rewritten file again.
        this.textFileName = Path.GetFileName(path);
        this.textFolder = Path.GetDirectoryName(path) + TextLookup.Get(-690281987);
        connectionString = TextLookup.Get(-690243060) + Path.GetDirectoryName(path) + TextLookup.Get(-690242984) + codePage.ToString() + TextLookup.Get(-690242927);
        connection.ConnectionString = connectionString;
        command.Connection = connection;
        this.previewGrid.Rows.Clear();
        connection.Open();
        command.CommandText = TextLookup.Get(-690242811) + Path.GetFileName(path) + TextLookup.Get(-690242835);
        DbDataReader previewReader = command.ExecuteReader();
        AppData.ShowProgress(this, 255);
        this.previewGrid.ColumnCount = fieldCount;
        for (columnIndex = 0; columnIndex < fieldCount; columnIndex++)
        {
            this.previewGrid.Columns[columnIndex].HeaderText = TextLookup.Get(-690242796) + (columnIndex + 1).ToString();
        }
        // The first 19 reads are skipped and the 20th becomes grid row 0. The check after each
        // read stops once rowIndex reaches 21, so at most 21 rows are shown.
        int skipped = 0;
        rowIndex = 0;
        while (previewReader.Read())
        {
            if (skipped < 19)
            {
                skipped++;
            }
            else
            {
                this.previewGrid.Rows.Add();
                for (columnIndex = 0; columnIndex < fieldCount; columnIndex++)
                {
                    this.previewGrid[columnIndex, rowIndex].Value = previewReader[columnIndex].ToString();
                }
                rowIndex++;
            }
            if (rowIndex > 20)
            {
                break;
            }
        }
        connection.Close();
        AppData.ShowProgress(this, 0);
        // Each picker gets an empty entry at index 0 meaning not mapped, then one entry per file
        // column, so index k stands for file column k-1; LoadPreview depends on this offset.
        this.codeColumnComboBox.Items.Clear();
        this.nameColumnComboBox.Items.Clear();
        this.field2ComboBox.Items.Clear();
        this.field3ComboBox.Items.Clear();
        this.field4ComboBox.Items.Clear();
        this.field5ComboBox.Items.Clear();
        this.field6ComboBox.Items.Clear();
        this.field7ComboBox.Items.Clear();
        this.field8ComboBox.Items.Clear();
        this.field9ComboBox.Items.Clear();
        this.field10ComboBox.Items.Clear();
        this.codeColumnComboBox.Items.Add(string.Empty);
        this.nameColumnComboBox.Items.Add(string.Empty);
        this.field2ComboBox.Items.Add(string.Empty);
        this.field3ComboBox.Items.Add(string.Empty);
        this.field4ComboBox.Items.Add(string.Empty);
        this.field5ComboBox.Items.Add(string.Empty);
        this.field6ComboBox.Items.Add(string.Empty);
        this.field7ComboBox.Items.Add(string.Empty);
        this.field8ComboBox.Items.Add(string.Empty);
        this.field9ComboBox.Items.Add(string.Empty);
        this.field10ComboBox.Items.Add(string.Empty);
        for (columnIndex = 0; columnIndex < fieldCount; columnIndex++)
        {
            this.codeColumnComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
            this.nameColumnComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
            this.field2ComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
            this.field3ComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
            this.field4ComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
            this.field5ComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
            this.field6ComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
            this.field7ComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
            this.field8ComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
            this.field9ComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
            this.field10ComboBox.Items.Add(TextLookup.Get(-690242796) + (columnIndex + 1).ToString());
        }
        this.codeColumnComboBox.SelectedIndex = 0;
        this.nameColumnComboBox.SelectedIndex = 0;
        this.field2ComboBox.SelectedIndex = 0;
        this.field3ComboBox.SelectedIndex = 0;
        this.field4ComboBox.SelectedIndex = 0;
        this.field5ComboBox.SelectedIndex = 0;
        this.field6ComboBox.SelectedIndex = 0;
        this.field7ComboBox.SelectedIndex = 0;
        this.field8ComboBox.SelectedIndex = 0;
        this.field9ComboBox.SelectedIndex = 0;
        this.field10ComboBox.SelectedIndex = 0;
        // The wizard now shows the column count and mappingPanel becomes usable. The bold step
        // marker moves from stepFileLabel to stepMappingLabel, and stepFileLabel takes
        // stepStartLabel's look as a finished step.
        this.wizardPanel.Visible = true;
        Application.DoEvents();
        this.wizardMessageLabel.Text = TextLookup.Get(-690281995) + fieldCount.ToString() + TextLookup.Get(-690280738);
        this.hideWizardButton.Visible = true;
        this.mappingPanel.Enabled = true;
        this.encodingComboBox.Visible = false;
        this.importTypeComboBox.Visible = false;
        this.stepMappingLabel.Font = this.stepFileLabel.Font;
        this.stepFileLabel.Font = this.stepStartLabel.Font;
        this.stepFileLabel.BackColor = this.stepStartLabel.BackColor;
        this.mappingPanel.Visible = true;
        // Mono does not move a hidden control with its anchors: the panel takes the place they give it.
        this.mappingPanel.Bounds = new Rectangle(this.mainPanel.Width - this.mappingPanel.Width - 8, this.mappingPanel.Top, this.mappingPanel.Width, this.mainPanel.Height - this.mappingPanel.Top - 5);
        this.openFileButton.Visible = false;
        AppData.SetColumnsSortable(this.previewGrid, false);
    }

    /// <summary>
    /// One button serves both later steps. Until LoadPreview sets its text to the import caption, a
    /// click builds the mapped preview; after that, a click imports and hides restartButton and
    /// actionButton, so the import runs once per loaded file. Either way the wizard panel is shown
    /// again so its new message is visible.
    /// </summary>
    private void actionButton_Click(object sender, EventArgs e)
    {
        if (this.actionButton.Text != TextLookup.Get(-690280563))
        {
            this.LoadPreview();
            // Freezes the header choice, since it decides how many leading rows LoadPreview skips.
            this.headerRowCheckBox.Enabled = false;
        }
        else
        {
            this.ImportRows();
            this.restartButton.Visible = false;
            this.actionButton.Visible = false;
        }
        this.showWizardButton_Click(null, null);
    }

    /// <summary>
    /// Counterpart of hideWizardButton_Click; actionButton_Click also calls it directly with null
    /// arguments.
    /// </summary>
    private void showWizardButton_Click(object sender, EventArgs e)
    {
        this.wizardPanel.Visible = true;
        this.showWizardButton.Visible = false;
    }

    /// <summary>
    /// Reads the whole rewritten file again and copies only the mapped columns into a fixed grid
    /// layout. Column 0 holds the code, 1 the name, 2 to 10 the other fields, and 11 the import
    /// status, hidden until ImportRows finishes. Unmapped columns are hidden and their cells stay
    /// empty, which is how ImportRows gets empty strings for them.
    /// </summary>
    private void LoadPreview()
    {
        // Each index is 0 for not mapped, or k for file column k-1.
        int codeIndex = this.codeColumnComboBox.SelectedIndex;
        int nameIndex = this.nameColumnComboBox.SelectedIndex;
        int field2Index = this.field2ComboBox.SelectedIndex;
        int field3Index = this.field3ComboBox.SelectedIndex;
        int field4Index = this.field4ComboBox.SelectedIndex;
        int field5Index = this.field5ComboBox.SelectedIndex;
        int field6Index = this.field6ComboBox.SelectedIndex;
        int field7Index = this.field7ComboBox.SelectedIndex;
        int field8Index = this.field8ComboBox.SelectedIndex;
        int field9Index = this.field9ComboBox.SelectedIndex;
        int field10Index = this.field10ComboBox.SelectedIndex;
        Point point = new Point();
        int rowIndex = 0;
        string text = string.Empty;
        // The header choice goes into the connection string and also changes how many leading rows
        // are skipped below.
        string headerSetting = TextLookup.Get(-690280576);
        if (this.headerRowCheckBox.Checked)
        {
            headerSetting = TextLookup.Get(-690280457);
        }
        // Picks the target table by comparing the shown text with two of the drop-down entries;
        // any other text selects the third table.
        string importType = this.importTypeComboBox.Text;
        if (importType == TextLookup.Get(-690282233))
        {
            this.tableName = TextLookup.Get(-690249593);
        }
        else if (importType == TextLookup.Get(-690282217))
        {
            this.tableName = TextLookup.Get(-690249497);
        }
        else
        {
            this.tableName = TextLookup.Get(-690249529);
        }
        string connectionString = TextLookup.Get(-690243060) + this.textFolder + TextLookup.Get(-690280467) + headerSetting + TextLookup.Get(-690280505) + this.encodings[this.encodingComboBox.SelectedIndex].CodePage.ToString() + TextLookup.Get(-690242927);
        OleDbConnection connection = new OleDbConnection();
        OleDbCommand command = new OleDbCommand();
        connection.ConnectionString = connectionString;
        command.Connection = connection;
        // The name column is the one required mapping; without it only a message is shown and the
        // grid is left unchanged.
        if (nameIndex < 1)
        {
            text = TextLookup.Get(-690281439) + this.importTypeComboBox.Text + TextLookup.Get(-690281361);
        }
        if (text != string.Empty)
        {
            MessageBox.Show(text);
        }
        else
        {
            this.previewGrid.Rows.Clear();
            // The grid always has twelve columns, whatever the file's column count; columns 3 to 6
            // get no header text.
            this.previewGrid.ColumnCount = 12;
            this.previewGrid.Columns[0].HeaderText = TextLookup.Get(-690281375);
            if (this.codeColumnComboBox.SelectedIndex < 1)
            {
                this.previewGrid.Columns[0].Visible = false;
            }
            this.previewGrid.Columns[1].HeaderText = TextLookup.Get(-690252968);
            this.previewGrid.Columns[2].HeaderText = TextLookup.Get(-690245654);
            if (this.field2ComboBox.SelectedIndex < 1)
            {
                this.previewGrid.Columns[2].Visible = false;
            }
            this.previewGrid.Columns[3].HeaderText = string.Empty;
            if (this.field3ComboBox.SelectedIndex < 1)
            {
                this.previewGrid.Columns[3].Visible = false;
            }
            this.previewGrid.Columns[4].HeaderText = string.Empty;
            if (this.field4ComboBox.SelectedIndex < 1)
            {
                this.previewGrid.Columns[4].Visible = false;
            }
            this.previewGrid.Columns[5].HeaderText = string.Empty;
            if (this.field5ComboBox.SelectedIndex < 1)
            {
                this.previewGrid.Columns[5].Visible = false;
            }
            this.previewGrid.Columns[6].HeaderText = string.Empty;
            if (this.field6ComboBox.SelectedIndex < 1)
            {
                this.previewGrid.Columns[6].Visible = false;
            }
            this.previewGrid.Columns[7].HeaderText = TextLookup.Get(-690252982);
            if (this.field7ComboBox.SelectedIndex < 1)
            {
                this.previewGrid.Columns[7].Visible = false;
            }
            this.previewGrid.Columns[8].HeaderText = TextLookup.Get(-690252869);
            if (this.field8ComboBox.SelectedIndex < 1)
            {
                this.previewGrid.Columns[8].Visible = false;
            }
            this.previewGrid.Columns[9].HeaderText = TextLookup.Get(-690246345);
            if (this.field9ComboBox.SelectedIndex < 1)
            {
                this.previewGrid.Columns[9].Visible = false;
            }
            this.previewGrid.Columns[10].HeaderText = TextLookup.Get(-690247028);
            if (this.field10ComboBox.SelectedIndex < 1)
            {
                this.previewGrid.Columns[10].Visible = false;
            }
            this.previewGrid.Columns[11].HeaderText = TextLookup.Get(-690281394);
            this.previewGrid.Columns[11].Visible = false;
            connection.Open();
            command.CommandText = TextLookup.Get(-690242811) + this.textFileName + TextLookup.Get(-690242835);
            OleDbDataReader reader = command.ExecuteReader();
            point.X = this.Width / 2;
            point.Y = this.Height / 2;
            AppData.ShowProgress(this, 255, point);
            Application.DoEvents();
            // Skips 19 rows, or 20 when the first row is taken as a header. Every remaining row is
            // copied, with no cap like the 21 rows of the first preview.
            int skipRows = 19;
            if (this.headerRowCheckBox.Checked)
            {
                skipRows = 20;
            }
            while (reader.Read())
            {
                if (skipRows > 0)
                {
                    skipRows--;
                }
                else
                {
                    this.previewGrid.Rows.Add();
                    // The name is always copied, since nameIndex is at least 1 here; every other
                    // field is copied only when mapped.
                    this.previewGrid[1, rowIndex].Value = reader[nameIndex - 1].ToString();
                    if (codeIndex > 0)
                    {
                        this.previewGrid[0, rowIndex].Value = reader[codeIndex - 1].ToString();
                    }
                    if (field2Index > 0)
                    {
                        this.previewGrid[2, rowIndex].Value = reader[field2Index - 1].ToString();
                    }
                    if (field3Index > 0)
                    {
                        this.previewGrid[3, rowIndex].Value = reader[field3Index - 1].ToString();
                    }
                    if (field4Index > 0)
                    {
                        this.previewGrid[4, rowIndex].Value = reader[field4Index - 1].ToString();
                    }
                    if (field5Index > 0)
                    {
                        this.previewGrid[5, rowIndex].Value = reader[field5Index - 1].ToString();
                    }
                    if (field6Index > 0)
                    {
                        this.previewGrid[6, rowIndex].Value = reader[field6Index - 1].ToString();
                    }
                    if (field7Index > 0)
                    {
                        this.previewGrid[7, rowIndex].Value = reader[field7Index - 1].ToString();
                    }
                    if (field8Index > 0)
                    {
                        this.previewGrid[8, rowIndex].Value = reader[field8Index - 1].ToString();
                    }
                    if (field9Index > 0)
                    {
                        this.previewGrid[9, rowIndex].Value = reader[field9Index - 1].ToString();
                    }
                    if (field10Index > 0)
                    {
                        this.previewGrid[10, rowIndex].Value = reader[field10Index - 1].ToString();
                    }
                    rowIndex++;
                }
            }
            AppData.ShowProgress(this, 0);
            connection.Close();
            this.stepImportLabel.Font = this.stepMappingLabel.Font;
            this.stepMappingLabel.Font = this.stepStartLabel.Font;
            this.stepMappingLabel.BackColor = this.stepStartLabel.BackColor;
            // Changing the caption switches actionButton_Click to the import branch on its next
            // click.
            this.actionButton.Text = TextLookup.Get(-690280563);
            this.wizardMessageLabel.Text = TextLookup.Get(-690281285);
            this.wizardPanel.Visible = true;
            // Widens the grid across mainPanel with equal margins: with Left 9 and a width of 915
            // that is 897.
            this.previewGrid.Width = this.mainPanel.Width - (this.previewGrid.Left * 2);
        }
    }

    /// <summary>
    /// Writes each grid row to tableName. A row matches an existing record by code when the code
    /// column is mapped, and by name otherwise. A match is updated only when updateExistingCheckBox
    /// is checked, and rows with no match are inserted in their own transaction. Each row's outcome
    /// goes into column 11, which is shown at the end.
    /// </summary>
    private void ImportRows()
    {
        int newId;
        int existingId;
        int existingIndex;
        Point point = new Point();
        int rowIndex;
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        this.stepFinishedLabel.Font = this.stepImportLabel.Font;
        this.stepImportLabel.Font = this.stepStartLabel.Font;
        this.stepImportLabel.BackColor = this.stepStartLabel.BackColor;
        Application.DoEvents();
        connection.Open();
        string code;
        string name;
        string field2;
        string field3;
        string field4;
        string field5;
        string field6;
        string field7;
        string field8;
        string field9;
        string field10;
        point.X = this.Width / 2;
        point.Y = this.Height / 2;
        AppData.ShowProgress(this, 255, point);
        for (rowIndex = 0; rowIndex < this.previewGrid.RowCount; rowIndex++)
        {
            // Convert.ToString gives an empty string for empty cells, so unmapped fields reach the
            // database as empty text.
            code = Convert.ToString(this.previewGrid[0, rowIndex].Value);
            name = Convert.ToString(this.previewGrid[1, rowIndex].Value);
            field2 = Convert.ToString(this.previewGrid[2, rowIndex].Value);
            field3 = Convert.ToString(this.previewGrid[3, rowIndex].Value);
            field4 = Convert.ToString(this.previewGrid[4, rowIndex].Value);
            field5 = Convert.ToString(this.previewGrid[5, rowIndex].Value);
            field6 = Convert.ToString(this.previewGrid[6, rowIndex].Value);
            field7 = Convert.ToString(this.previewGrid[7, rowIndex].Value);
            field8 = Convert.ToString(this.previewGrid[8, rowIndex].Value);
            field9 = Convert.ToString(this.previewGrid[9, rowIndex].Value);
            field10 = Convert.ToString(this.previewGrid[10, rowIndex].Value);
            // Records of tableName are loaded on the first row. If the table has none, the lists
            // stay empty and the query runs again on the next row, until an insert adds to them.
            if (this.existingIds.Count < 1)
            {
                this.LoadExistingRecords();
            }
            // A blank code gets one from AppData.NewCode, built from the name and the known codes.
            // This also happens when no code column is mapped, so every inserted row carries a
            // code.
            if (code.Trim() == string.Empty)
            {
                code = AppData.NewCode(name, this.existingCodes);
            }
            // With codes mapped, a row with code A1 matches the record whose code is A1 even if
            // the names differ; with no code column, the trimmed name decides.
            if (this.codeColumnComboBox.SelectedIndex > 0)
            {
                existingIndex = this.existingCodes.IndexOf(code.Trim());
            }
            else
            {
                existingIndex = this.existingNames.IndexOf(name.Trim());
            }
            if (existingIndex > -1)
            {
                if (this.updateExistingCheckBox.Checked)
                {
                    existingId = this.existingIds[existingIndex];
                    // After a commit or rollback in an earlier row, the command still holds that
                    // finished transaction; clearing it lets the update run on its own, without
                    // one.
                    command.Transaction = null;
                    command.CommandText = TextLookup.Get(-690248038) + this.tableName + TextLookup.Get(-690248052) + EscapeSqlText(name) + TextLookup.Get(-690247947) + EscapeSqlText(field2) + TextLookup.Get(-690247965) + EscapeSqlText(field3) + TextLookup.Get(-690247983) + EscapeSqlText(field4) + TextLookup.Get(-690247873) + EscapeSqlText(field5) + TextLookup.Get(-690247891) + EscapeSqlText(field6) + TextLookup.Get(-690247909) + EscapeSqlText(field7) + TextLookup.Get(-690247928) + EscapeSqlText(field8) + TextLookup.Get(-690247822) + EscapeSqlText(field9) + TextLookup.Get(-690247748) + EscapeSqlText(field10) + TextLookup.Get(-690247702) + existingId.ToString();
                    command.ExecuteNonQuery();
                    this.previewGrid[11, rowIndex].Value = TextLookup.Get(-690281203);
                }
                else
                {
                    this.previewGrid[11, rowIndex].Value = TextLookup.Get(-690281089);
                }
            }
            else
            {
                // The insert, the id lookup and the follow-up update share one transaction, so a
                // failure in any of them rolls back the row and marks it in column 11, and the
                // loop goes on with the next row.
                command.Transaction = connection.BeginTransaction();
                command.CommandText = TextLookup.Get(-690281118) + this.tableName + TextLookup.Get(-690281138) + AppData.EscapeSql(name) + TextLookup.Get(-690249318) + AppData.EscapeSql(field2) + TextLookup.Get(-690249318) + AppData.EscapeSql(field3) + TextLookup.Get(-690249318) + AppData.EscapeSql(field4) + TextLookup.Get(-690249318) + AppData.EscapeSql(field5) + TextLookup.Get(-690249318) + AppData.EscapeSql(field6) + TextLookup.Get(-690249318) + AppData.EscapeSql(field7) + TextLookup.Get(-690249318) + AppData.EscapeSql(field8) + TextLookup.Get(-690249318) + AppData.EscapeSql(field9) + TextLookup.Get(-690249318) + AppData.EscapeSql(field10) + TextLookup.Get(-690249318) + AppData.EscapeSql(code) + TextLookup.Get(-690242378);
                try
                {
                    command.ExecuteNonQuery();
                    command.CommandText = TextLookup.Get(-690249328);
                    // The new id comes from a separate scalar query on the same connection and
                    // transaction; a negative value counts as failure and leads to the rollback.
                    newId = AppData.ToInt(command.ExecuteScalar());
                    if (newId < 0)
                    {
                        throw new Exception();
                    }
                    command.CommandText = TextLookup.Get(-690248038) + this.tableName + TextLookup.Get(-690280977) + newId.ToString() + TextLookup.Get(-690247134) + newId.ToString();
                    command.ExecuteNonQuery();
                    // The new record joins the cached lists, so a later row in the file with the
                    // same code or name matches it instead of being inserted a second time.
                    this.existingIds.Add(newId);
                    this.existingNames.Add(name.Trim());
                    this.existingCodes.Add(code.Trim());
                    this.previewGrid[11, rowIndex].Value = TextLookup.Get(-690280996);
                    command.Transaction.Commit();
                }
                catch
                {
                    this.previewGrid[11, rowIndex].Value = TextLookup.Get(-690281014);
                    command.Transaction.Rollback();
                }
            }
        }
        connection.Close();
        // The status column appears only now, once every row has an outcome.
        this.previewGrid.Columns[11].Visible = true;
        AppData.ShowProgress(this, 1);
        this.stepFinishedLabel.Font = this.stepStartLabel.Font;
        this.stepFinishedLabel.BackColor = this.stepStartLabel.BackColor;
        this.wizardMessageLabel.Text = TextLookup.Get(-690279875);
    }

    /// <summary>
    /// Turns null into empty text and applies AppData.EscapeSql to anything else; the update
    /// statement uses it for every field.
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        return value == null ? string.Empty : AppData.EscapeSql(value);
    }

    /// <summary>
    /// Hides the wizard and shows the small button that brings it back.
    /// </summary>
    private void hideWizardButton_Click(object sender, EventArgs e)
    {
        this.wizardPanel.Visible = false;
        this.showWizardButton.Visible = true;
    }

    /// <summary>
    /// Clears the grid rows and columns so the next file sets its own column count. It also clears
    /// the cached records so the next import reloads them from whichever table it targets, then
    /// runs the Load reset.
    /// </summary>
    private void restartButton_Click(object sender, EventArgs e)
    {
        this.previewGrid.Rows.Clear();
        this.previewGrid.Columns.Clear();
        this.existingIds.Clear();
        this.existingNames.Clear();
        this.existingCodes.Clear();
        this.FileImportControl_Load(null, null);
    }

    /// <summary>
    /// Reads every record of tableName and appends its id, trimmed name and trimmed code to the
    /// three lists together, keeping their indexes aligned. It appends without clearing, which is
    /// why ImportRows calls it only while existingIds is empty.
    /// </summary>
    private void LoadExistingRecords()
    {
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        command.CommandText = TextLookup.Get(-690279575) + this.tableName;
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            // The id is read as text, converted by AppData.ToNumber and cast to int.
            this.existingIds.Add((int)AppData.ToNumber(reader[TextLookup.Get(-690252945)].ToString()));
            this.existingNames.Add(reader[TextLookup.Get(-690247156)].ToString().Trim());
            this.existingCodes.Add(reader[TextLookup.Get(-690246922)].ToString().Trim());
        }
        connection.Close();
    }

    /// <summary>
    /// The Click handler runs after the box has toggled, so Checked holds the new state; a warning
    /// for that state is shown with a shared trailing text.
    /// </summary>
    private void updateExistingCheckBox_Click(object sender, EventArgs e)
    {
        string text;
        if (this.updateExistingCheckBox.Checked)
        {
            text = TextLookup.Get(-690279489);
        }
        else
        {
            text = TextLookup.Get(-690280268);
        }
        MessageBox.Show(text + TextLookup.Get(-690280088), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Shows one fixed help text from TextLookup.
    /// </summary>
    private void helpButton_Click(object sender, EventArgs e)
    {
        MessageBox.Show(TextLookup.Get(-690278849));
    }
}
