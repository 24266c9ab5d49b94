using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

public sealed partial class RecordGridPanel : UserControl {
    private System.ComponentModel.IContainer components;
    private Label upToLabel;
    private Label beginsLabel;
    private TextBox upToTextBox;
    private TextBox beginsTextBox;
    private Button goButton;
    private DataGridView grid;
    private Timer loadTimer;
    private ContextMenuStrip rowContextMenu;
    private ToolStripMenuItem openStructureMenuItem;
    private ToolStripSeparator menuSeparator2;
    private ToolStripMenuItem freeStockMenuItem;
    private ToolStripMenuItem splitLineMenuItem;
    private Button addLineButton;
    private Button lockButton;
    private Button spreadoutButton;
    private ToolStripMenuItem addAvlMenuItem;
    private ToolStripMenuItem tempRequirementMenuItem;
    private ToolStripMenuItem removeMenuItem;
    private ToolStripMenuItem openAvlMenuItem;
    private Button clearSearchButton;
    private ToolTip toolTip;
    private ToolStripMenuItem peggingMenuItem;
    private ToolStripSeparator menuSeparator1;
    private Panel searchPanel;
    private Button siteButton;
    private ContextMenuStrip selectionContextMenu;
    private ToolStripMenuItem removeSelectedMenuItem;
    private ComboBox siteComboBox;
    private TextBox rowCountTextBox;
    private ToolStripSeparator menuSeparator3;
    private Panel deletePanel;
    private Label deleteLabel;
    private Button deleteCancelButton;
    private Button deleteContinueButton;
    private RadioButton deleteAllRadioButton;
    private RadioButton deleteLevelRadioButton;
    private Panel columnsPanel;
    private Panel columnsInnerPanel;
    private CheckBox notStartedCheckBox;
    private CheckBox newFgQtyCheckBox;
    private CheckBox approvedFgQtyCheckBox;
    private CheckBox requestedFgQtyCheckBox;
    private Button selectAllButton;
    private Button columnsCancelButton;
    private CheckBox classCheckBox;
    private Button columnsOkButton;
    private CheckBox engineerCheckBox;
    private CheckBox fgRevisionCheckBox;
    private CheckBox locationCheckBox;
    private CheckBox requestedRevisionCheckBox;
    private CheckBox notApprovedCheckBox;
    private CheckBox partnumberCheckBox;
    private CheckBox qtyOnRequestedCheckBox;
    private CheckBox fgDescriptionCheckBox;
    private CheckBox fgPartnumberCheckBox;
    private Label columnsTitleLabel;
    private Button configureButton;
    private ContextMenuStrip configureMenu;
    private ToolStripMenuItem customizeColumnsMenuItem;
    private CheckBox speed2CheckBox;
    private CheckBox speed1CheckBox;
    private CheckBox usageCheckBox;
    private CheckBox coverageCheckBox;
    private ToolStripMenuItem level2AsLevel1MenuItem;
    private ToolStripMenuItem includeLevel2MenuItem;
    private ToolStripMenuItem parentLevel2MenuItem;
    private ToolStripSeparator configureSeparator;
    private ToolStripMenuItem includeAllLevelsMenuItem;
    private CheckBox leadCheckBox;
    private Timer columnOrderTimer;
    public RecordGridPanel(MainForm mainForm, bool productionMode) {
        InitializeComponent();
        this.mainForm = mainForm;
        isProductionMode = productionMode;
        refreshButton = AppData.CurrentNavButton;
    }
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        this.upToLabel = new System.Windows.Forms.Label();
        this.beginsLabel = new System.Windows.Forms.Label();
        this.upToTextBox = new System.Windows.Forms.TextBox();
        this.beginsTextBox = new System.Windows.Forms.TextBox();
        this.goButton = new System.Windows.Forms.Button();
        this.grid = new System.Windows.Forms.DataGridView();
        this.loadTimer = new System.Windows.Forms.Timer(this.components);
        this.rowContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.openStructureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tempRequirementMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.peggingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.splitLineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.freeStockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.addAvlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openAvlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.level2AsLevel1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.parentLevel2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.clearSearchButton = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.lockButton = new System.Windows.Forms.Button();
        this.spreadoutButton = new System.Windows.Forms.Button();
        this.addLineButton = new System.Windows.Forms.Button();
        this.searchPanel = new System.Windows.Forms.Panel();
        this.selectionContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.removeSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.siteComboBox = new System.Windows.Forms.ComboBox();
        this.rowCountTextBox = new System.Windows.Forms.TextBox();
        this.siteButton = new System.Windows.Forms.Button();
        this.deletePanel = new System.Windows.Forms.Panel();
        this.deleteAllRadioButton = new System.Windows.Forms.RadioButton();
        this.deleteLevelRadioButton = new System.Windows.Forms.RadioButton();
        this.deleteLabel = new System.Windows.Forms.Label();
        this.deleteCancelButton = new System.Windows.Forms.Button();
        this.deleteContinueButton = new System.Windows.Forms.Button();
        this.columnsPanel = new System.Windows.Forms.Panel();
        this.columnsInnerPanel = new System.Windows.Forms.Panel();
        this.leadCheckBox = new System.Windows.Forms.CheckBox();
        this.usageCheckBox = new System.Windows.Forms.CheckBox();
        this.coverageCheckBox = new System.Windows.Forms.CheckBox();
        this.speed2CheckBox = new System.Windows.Forms.CheckBox();
        this.speed1CheckBox = new System.Windows.Forms.CheckBox();
        this.notStartedCheckBox = new System.Windows.Forms.CheckBox();
        this.newFgQtyCheckBox = new System.Windows.Forms.CheckBox();
        this.approvedFgQtyCheckBox = new System.Windows.Forms.CheckBox();
        this.requestedFgQtyCheckBox = new System.Windows.Forms.CheckBox();
        this.selectAllButton = new System.Windows.Forms.Button();
        this.columnsCancelButton = new System.Windows.Forms.Button();
        this.classCheckBox = new System.Windows.Forms.CheckBox();
        this.columnsOkButton = new System.Windows.Forms.Button();
        this.engineerCheckBox = new System.Windows.Forms.CheckBox();
        this.fgRevisionCheckBox = new System.Windows.Forms.CheckBox();
        this.locationCheckBox = new System.Windows.Forms.CheckBox();
        this.requestedRevisionCheckBox = new System.Windows.Forms.CheckBox();
        this.notApprovedCheckBox = new System.Windows.Forms.CheckBox();
        this.partnumberCheckBox = new System.Windows.Forms.CheckBox();
        this.qtyOnRequestedCheckBox = new System.Windows.Forms.CheckBox();
        this.fgDescriptionCheckBox = new System.Windows.Forms.CheckBox();
        this.fgPartnumberCheckBox = new System.Windows.Forms.CheckBox();
        this.columnsTitleLabel = new System.Windows.Forms.Label();
        this.configureButton = new System.Windows.Forms.Button();
        this.configureMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.customizeColumnsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.configureSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.includeLevel2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.includeAllLevelsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.columnOrderTimer = new System.Windows.Forms.Timer(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
        this.rowContextMenu.SuspendLayout();
        this.searchPanel.SuspendLayout();
        this.selectionContextMenu.SuspendLayout();
        this.deletePanel.SuspendLayout();
        this.columnsPanel.SuspendLayout();
        this.columnsInnerPanel.SuspendLayout();
        this.configureMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // upToLabel
        // 
        this.upToLabel.AutoSize = true;
        this.upToLabel.Location = new System.Drawing.Point(188, 0);
        this.upToLabel.Name = "ciu";
        this.upToLabel.Size = new System.Drawing.Size(75, 13);
        this.upToLabel.TabIndex = 16;
        this.upToLabel.Text = "Up to Number:";
        // 
        // beginsLabel
        // 
        this.beginsLabel.AutoSize = true;
        this.beginsLabel.Location = new System.Drawing.Point(3, 0);
        this.beginsLabel.Name = "civ";
        this.beginsLabel.Size = new System.Drawing.Size(105, 13);
        this.beginsLabel.TabIndex = 15;
        this.beginsLabel.Text = "Partnumber begins:";
        // 
        // upToTextBox
        // 
        this.upToTextBox.AcceptsReturn = true;
        this.upToTextBox.Location = new System.Drawing.Point(191, 13);
        this.upToTextBox.Name = "ciw";
        this.upToTextBox.Size = new System.Drawing.Size(269, 20);
        this.upToTextBox.TabIndex = 13;
        this.upToTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SearchBoxKeyPress);
        // 
        // beginsTextBox
        // 
        this.beginsTextBox.Location = new System.Drawing.Point(6, 13);
        this.beginsTextBox.Name = "cix";
        this.beginsTextBox.Size = new System.Drawing.Size(179, 20);
        this.beginsTextBox.TabIndex = 12;
        this.beginsTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SearchBoxKeyPress);
        // 
        // goButton
        // 
        this.goButton.BackColor = System.Drawing.SystemColors.Control;
        this.goButton.Location = new System.Drawing.Point(497, 12);
        this.goButton.Name = "ciy";
        this.goButton.Size = new System.Drawing.Size(66, 20);
        this.goButton.TabIndex = 11;
        this.goButton.Text = "Go";
        this.goButton.UseVisualStyleBackColor = false;
        this.goButton.Click += new System.EventHandler(this.GoButtonClick);
        // 
        // grid
        // 
        this.grid.AllowUserToAddRows = false;
        this.grid.AllowUserToDeleteRows = false;
        this.grid.AllowUserToOrderColumns = true;
        this.grid.AllowUserToResizeRows = false;
        this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.grid.ColumnHeadersHeight = 30;
        this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.grid.EnableHeadersVisualStyles = false;
        this.grid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.grid.Location = new System.Drawing.Point(10, 10);
        this.grid.MultiSelect = false;
        this.grid.Name = "ciz";
        this.grid.RowHeadersVisible = false;
        this.grid.RowHeadersWidth = 20;
        this.grid.Size = new System.Drawing.Size(897, 435);
        this.grid.TabIndex = 10;
        this.grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.GridCellBeginEdit);
        this.grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridCellClick);
        this.grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridCellEndEdit);
        this.grid.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.GridColumnDisplayIndexChanged);
        this.grid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridColumnHeaderMouseClick);
        this.grid.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.GridColumnWidthChanged);
        this.grid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.GridEditingControlShowing);
        this.grid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.GridRowPostPaint);
        // 
        // loadTimer
        // 
        this.loadTimer.Tick += new System.EventHandler(this.LoadTimerTick);
        // 
        // rowContextMenu
        // 
        this.rowContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.openStructureMenuItem,
        this.tempRequirementMenuItem,
        this.menuSeparator1,
        this.peggingMenuItem,
        this.splitLineMenuItem,
        this.menuSeparator2,
        this.freeStockMenuItem,
        this.addAvlMenuItem,
        this.openAvlMenuItem,
        this.menuSeparator3,
        this.level2AsLevel1MenuItem,
        this.parentLevel2MenuItem,
        this.removeMenuItem});
        this.rowContextMenu.Name = "cjb";
        this.rowContextMenu.Size = new System.Drawing.Size(230, 242);
        this.rowContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.RowMenuOpening);
        this.rowContextMenu.Opened += new System.EventHandler(this.RowMenuOpened);
        // 
        // openStructureMenuItem
        // 
        this.openStructureMenuItem.Name = "cjc";
        this.openStructureMenuItem.Size = new System.Drawing.Size(229, 22);
        this.openStructureMenuItem.Text = "Open Structure";
        this.openStructureMenuItem.Click += new System.EventHandler(this.OpenStructureClick);
        // 
        // tempRequirementMenuItem
        // 
        this.tempRequirementMenuItem.Name = "cjk";
        this.tempRequirementMenuItem.Size = new System.Drawing.Size(229, 22);
        this.tempRequirementMenuItem.Text = "Calculate Temporary Requirement";
        this.tempRequirementMenuItem.Visible = false;
        this.tempRequirementMenuItem.Click += new System.EventHandler(this.TempRequirementClick);
        // 
        // menuSeparator1
        // 
        this.menuSeparator1.Name = "cjq";
        this.menuSeparator1.Size = new System.Drawing.Size(226, 6);
        // 
        // peggingMenuItem
        // 
        this.peggingMenuItem.Name = "cjp";
        this.peggingMenuItem.Size = new System.Drawing.Size(229, 22);
        this.peggingMenuItem.Text = "Go to pegging";
        this.peggingMenuItem.Click += new System.EventHandler(this.PeggingClick);
        // 
        // splitLineMenuItem
        // 
        this.splitLineMenuItem.Name = "cjf";
        this.splitLineMenuItem.Size = new System.Drawing.Size(229, 22);
        this.splitLineMenuItem.Text = "Split the line";
        this.splitLineMenuItem.Visible = false;
        this.splitLineMenuItem.Click += new System.EventHandler(this.SplitLineClick);
        // 
        // menuSeparator2
        // 
        this.menuSeparator2.Name = "cjd";
        this.menuSeparator2.Size = new System.Drawing.Size(226, 6);
        // 
        // freeStockMenuItem
        // 
        this.freeStockMenuItem.Name = "cje";
        this.freeStockMenuItem.Size = new System.Drawing.Size(229, 22);
        this.freeStockMenuItem.Text = "Free Stock";
        this.freeStockMenuItem.Visible = false;
        // 
        // addAvlMenuItem
        // 
        this.addAvlMenuItem.Name = "cjj";
        this.addAvlMenuItem.Size = new System.Drawing.Size(229, 22);
        this.addAvlMenuItem.Text = "Add AVL drawing to a selected drawing";
        this.addAvlMenuItem.Visible = false;
        this.addAvlMenuItem.Click += new System.EventHandler(this.AddAvlClick);
        // 
        // openAvlMenuItem
        // 
        this.openAvlMenuItem.Name = "cjm";
        this.openAvlMenuItem.Size = new System.Drawing.Size(229, 22);
        this.openAvlMenuItem.Text = "Open AVL Drawing";
        this.openAvlMenuItem.Visible = false;
        this.openAvlMenuItem.Click += new System.EventHandler(this.OpenAvlClick);
        // 
        // menuSeparator3
        // 
        this.menuSeparator3.Name = "cjx";
        this.menuSeparator3.Size = new System.Drawing.Size(226, 6);
        // 
        // level2AsLevel1MenuItem
        // 
        this.level2AsLevel1MenuItem.Name = "clf";
        this.level2AsLevel1MenuItem.Size = new System.Drawing.Size(229, 22);
        this.level2AsLevel1MenuItem.Text = "Make level 2 kits as level 1";
        this.level2AsLevel1MenuItem.Click += new System.EventHandler(this.Level2AsLevel1Click);
        // 
        // parentLevel2MenuItem
        // 
        this.parentLevel2MenuItem.Name = "clh";
        this.parentLevel2MenuItem.Size = new System.Drawing.Size(229, 22);
        this.parentLevel2MenuItem.Text = "Make parent level 2 to level 1";
        this.parentLevel2MenuItem.Click += new System.EventHandler(this.ParentLevel2Click);
        // 
        // removeMenuItem
        // 
        this.removeMenuItem.Name = "cjl";
        this.removeMenuItem.Size = new System.Drawing.Size(229, 22);
        this.removeMenuItem.Text = "Remove";
        this.removeMenuItem.Click += new System.EventHandler(this.RemoveClick);
        // 
        // clearSearchButton
        // 
        this.clearSearchButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.clearSearchButton.Location = new System.Drawing.Point(463, 12);
        this.clearSearchButton.Name = "cjn";
        this.clearSearchButton.Size = new System.Drawing.Size(28, 21);
        this.clearSearchButton.TabIndex = 49;
        this.clearSearchButton.Text = "X";
        this.clearSearchButton.UseVisualStyleBackColor = true;
        this.clearSearchButton.Click += new System.EventHandler(this.ClearSearchClick);
        // 
        // lockButton
        // 
        this.lockButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lockButton.BackColor = System.Drawing.Color.White;
        this.lockButton.Image = ImageResources.LockedImage();
        this.lockButton.Location = new System.Drawing.Point(910, 41);
        this.lockButton.Name = "cjh";
        this.lockButton.Size = new System.Drawing.Size(44, 44);
        this.lockButton.TabIndex = 46;
        this.toolTip.SetToolTip(this.lockButton, "Lock/Unlock the line");
        this.lockButton.UseVisualStyleBackColor = false;
        this.lockButton.Click += new System.EventHandler(this.LockButtonClick);
        // 
        // spreadoutButton
        // 
        this.spreadoutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.spreadoutButton.BackColor = System.Drawing.Color.White;
        this.spreadoutButton.Image = ImageResources.ExportImage();
        this.spreadoutButton.Location = new System.Drawing.Point(910, 131);
        this.spreadoutButton.Name = "cji";
        this.spreadoutButton.Size = new System.Drawing.Size(44, 44);
        this.spreadoutButton.TabIndex = 47;
        this.toolTip.SetToolTip(this.spreadoutButton, "Spreadout list");
        this.spreadoutButton.UseVisualStyleBackColor = false;
        this.spreadoutButton.Click += new System.EventHandler(this.SpreadoutClick);
        // 
        // addLineButton
        // 
        this.addLineButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.addLineButton.BackColor = System.Drawing.Color.White;
        this.addLineButton.Image = ImageResources.AddImage();
        this.addLineButton.Location = new System.Drawing.Point(910, 86);
        this.addLineButton.Name = "cjg";
        this.addLineButton.Size = new System.Drawing.Size(44, 44);
        this.addLineButton.TabIndex = 44;
        this.toolTip.SetToolTip(this.addLineButton, "Add line");
        this.addLineButton.UseVisualStyleBackColor = false;
        this.addLineButton.Click += new System.EventHandler(this.AddLineClick);
        // 
        // searchPanel
        // 
        this.searchPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.searchPanel.Controls.Add(this.beginsLabel);
        this.searchPanel.Controls.Add(this.goButton);
        this.searchPanel.Controls.Add(this.clearSearchButton);
        this.searchPanel.Controls.Add(this.upToTextBox);
        this.searchPanel.Controls.Add(this.upToLabel);
        this.searchPanel.Controls.Add(this.beginsTextBox);
        this.searchPanel.Location = new System.Drawing.Point(180, 448);
        this.searchPanel.Name = "cjr";
        this.searchPanel.Size = new System.Drawing.Size(587, 44);
        this.searchPanel.TabIndex = 50;
        // 
        // selectionContextMenu
        // 
        this.selectionContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.removeSelectedMenuItem});
        this.selectionContextMenu.Name = "cjb";
        this.selectionContextMenu.Size = new System.Drawing.Size(169, 26);
        // 
        // removeSelectedMenuItem
        // 
        this.removeSelectedMenuItem.Name = "cju";
        this.removeSelectedMenuItem.Size = new System.Drawing.Size(168, 22);
        this.removeSelectedMenuItem.Text = "Remove selected";
        // 
        // siteComboBox
        // 
        this.siteComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.siteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.siteComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.siteComboBox.FormattingEnabled = true;
        this.siteComboBox.Location = new System.Drawing.Point(69, 455);
        this.siteComboBox.Name = "cjv";
        this.siteComboBox.Size = new System.Drawing.Size(125, 24);
        this.siteComboBox.TabIndex = 123;
        this.siteComboBox.Visible = false;
        this.siteComboBox.SelectionChangeCommitted += new System.EventHandler(this.SiteComboSelectionCommitted);
        // 
        // rowCountTextBox
        // 
        this.rowCountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.rowCountTextBox.BackColor = System.Drawing.Color.White;
        this.rowCountTextBox.Enabled = false;
        this.rowCountTextBox.Location = new System.Drawing.Point(910, 425);
        this.rowCountTextBox.Name = "cjw";
        this.rowCountTextBox.Size = new System.Drawing.Size(42, 20);
        this.rowCountTextBox.TabIndex = 124;
        this.rowCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // siteButton
        // 
        this.siteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.siteButton.AutoSize = true;
        this.siteButton.BackColor = System.Drawing.Color.White;
        this.siteButton.Image = ImageResources.SiteImage();
        this.siteButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
        this.siteButton.Location = new System.Drawing.Point(10, 451);
        this.siteButton.Name = "cjs";
        this.siteButton.Size = new System.Drawing.Size(55, 33);
        this.siteButton.TabIndex = 119;
        this.siteButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.siteButton.UseVisualStyleBackColor = false;
        this.siteButton.Visible = false;
        this.siteButton.Click += new System.EventHandler(this.SiteButtonClick);
        // 
        // deletePanel
        // 
        this.deletePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.deletePanel.Controls.Add(this.deleteAllRadioButton);
        this.deletePanel.Controls.Add(this.deleteLevelRadioButton);
        this.deletePanel.Controls.Add(this.deleteLabel);
        this.deletePanel.Controls.Add(this.deleteCancelButton);
        this.deletePanel.Controls.Add(this.deleteContinueButton);
        this.deletePanel.Location = new System.Drawing.Point(49, 33);
        this.deletePanel.Name = "cjy";
        this.deletePanel.Size = new System.Drawing.Size(239, 169);
        this.deletePanel.TabIndex = 125;
        this.deletePanel.Visible = false;
        // 
        // deleteAllRadioButton
        // 
        this.deleteAllRadioButton.AutoSize = true;
        this.deleteAllRadioButton.Location = new System.Drawing.Point(35, 93);
        this.deleteAllRadioButton.Name = "ckc";
        this.deleteAllRadioButton.Size = new System.Drawing.Size(149, 17);
        this.deleteAllRadioButton.TabIndex = 7;
        this.deleteAllRadioButton.Text = "Delete all other lines too";
        this.deleteAllRadioButton.UseVisualStyleBackColor = true;
        // 
        // deleteLevelRadioButton
        // 
        this.deleteLevelRadioButton.AutoSize = true;
        this.deleteLevelRadioButton.Checked = true;
        this.deleteLevelRadioButton.Location = new System.Drawing.Point(35, 66);
        this.deleteLevelRadioButton.Name = "ckd";
        this.deleteLevelRadioButton.Size = new System.Drawing.Size(172, 17);
        this.deleteLevelRadioButton.TabIndex = 6;
        this.deleteLevelRadioButton.TabStop = true;
        this.deleteLevelRadioButton.Text = "Delete only this level of lines";
        this.deleteLevelRadioButton.UseVisualStyleBackColor = true;
        // 
        // deleteLabel
        // 
        this.deleteLabel.AutoSize = true;
        this.deleteLabel.Location = new System.Drawing.Point(15, 17);
        this.deleteLabel.Name = "cjz";
        this.deleteLabel.Size = new System.Drawing.Size(202, 39);
        this.deleteLabel.TabIndex = 3;
        this.deleteLabel.Text = "You are trying to delete a line from a multi\r\nlevel list. Do you want to delete al" +
"l lines,\r\nor just this level?";
        // 
        // deleteCancelButton
        // 
        this.deleteCancelButton.Location = new System.Drawing.Point(57, 125);
        this.deleteCancelButton.Name = "cka";
        this.deleteCancelButton.Size = new System.Drawing.Size(73, 29);
        this.deleteCancelButton.TabIndex = 2;
        this.deleteCancelButton.Text = "Cancel";
        this.deleteCancelButton.UseVisualStyleBackColor = true;
        this.deleteCancelButton.Click += new System.EventHandler(this.DeleteCancelClick);
        // 
        // deleteContinueButton
        // 
        this.deleteContinueButton.Location = new System.Drawing.Point(139, 125);
        this.deleteContinueButton.Name = "ckb";
        this.deleteContinueButton.Size = new System.Drawing.Size(78, 29);
        this.deleteContinueButton.TabIndex = 0;
        this.deleteContinueButton.Text = "Continue";
        this.deleteContinueButton.UseVisualStyleBackColor = true;
        this.deleteContinueButton.Click += new System.EventHandler(this.DeleteContinueClick);
        // 
        // columnsPanel
        // 
        this.columnsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(130)))), ((int)(((byte)(199)))));
        this.columnsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.columnsPanel.Controls.Add(this.columnsInnerPanel);
        this.columnsPanel.Controls.Add(this.columnsTitleLabel);
        this.columnsPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.columnsPanel.Location = new System.Drawing.Point(677, 23);
        this.columnsPanel.Name = "cke";
        this.columnsPanel.Size = new System.Drawing.Size(225, 412);
        this.columnsPanel.TabIndex = 126;
        this.columnsPanel.Visible = false;
        // 
        // columnsInnerPanel
        // 
        this.columnsInnerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
        this.columnsInnerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.columnsInnerPanel.Controls.Add(this.leadCheckBox);
        this.columnsInnerPanel.Controls.Add(this.usageCheckBox);
        this.columnsInnerPanel.Controls.Add(this.coverageCheckBox);
        this.columnsInnerPanel.Controls.Add(this.speed2CheckBox);
        this.columnsInnerPanel.Controls.Add(this.speed1CheckBox);
        this.columnsInnerPanel.Controls.Add(this.notStartedCheckBox);
        this.columnsInnerPanel.Controls.Add(this.newFgQtyCheckBox);
        this.columnsInnerPanel.Controls.Add(this.approvedFgQtyCheckBox);
        this.columnsInnerPanel.Controls.Add(this.requestedFgQtyCheckBox);
        this.columnsInnerPanel.Controls.Add(this.selectAllButton);
        this.columnsInnerPanel.Controls.Add(this.columnsCancelButton);
        this.columnsInnerPanel.Controls.Add(this.classCheckBox);
        this.columnsInnerPanel.Controls.Add(this.columnsOkButton);
        this.columnsInnerPanel.Controls.Add(this.engineerCheckBox);
        this.columnsInnerPanel.Controls.Add(this.fgRevisionCheckBox);
        this.columnsInnerPanel.Controls.Add(this.locationCheckBox);
        this.columnsInnerPanel.Controls.Add(this.requestedRevisionCheckBox);
        this.columnsInnerPanel.Controls.Add(this.notApprovedCheckBox);
        this.columnsInnerPanel.Controls.Add(this.partnumberCheckBox);
        this.columnsInnerPanel.Controls.Add(this.qtyOnRequestedCheckBox);
        this.columnsInnerPanel.Controls.Add(this.fgDescriptionCheckBox);
        this.columnsInnerPanel.Controls.Add(this.fgPartnumberCheckBox);
        this.columnsInnerPanel.Location = new System.Drawing.Point(3, 17);
        this.columnsInnerPanel.Name = "ckf";
        this.columnsInnerPanel.Size = new System.Drawing.Size(217, 390);
        this.columnsInnerPanel.TabIndex = 27;
        // 
        // leadCheckBox
        // 
        this.leadCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.leadCheckBox.Location = new System.Drawing.Point(24, 262);
        this.leadCheckBox.Name = "clk";
        this.leadCheckBox.Size = new System.Drawing.Size(121, 17);
        this.leadCheckBox.TabIndex = 41;
        this.leadCheckBox.Text = "Converting,from lead";
        this.leadCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.leadCheckBox.UseVisualStyleBackColor = true;
        // 
        // usageCheckBox
        // 
        this.usageCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.usageCheckBox.Location = new System.Drawing.Point(-5, 244);
        this.usageCheckBox.Name = "cld";
        this.usageCheckBox.Size = new System.Drawing.Size(150, 17);
        this.usageCheckBox.TabIndex = 40;
        this.usageCheckBox.Text = "Usage coveredQty";
        this.usageCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.usageCheckBox.UseVisualStyleBackColor = true;
        // 
        // coverageCheckBox
        // 
        this.coverageCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.coverageCheckBox.Location = new System.Drawing.Point(24, 226);
        this.coverageCheckBox.Name = "cle";
        this.coverageCheckBox.Size = new System.Drawing.Size(121, 17);
        this.coverageCheckBox.TabIndex = 39;
        this.coverageCheckBox.Text = "Coverage coveredQty";
        this.coverageCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.coverageCheckBox.UseVisualStyleBackColor = true;
        // 
        // speed2CheckBox
        // 
        this.speed2CheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.speed2CheckBox.Location = new System.Drawing.Point(24, 334);
        this.speed2CheckBox.Name = "clb";
        this.speed2CheckBox.Size = new System.Drawing.Size(121, 17);
        this.speed2CheckBox.TabIndex = 38;
        this.speed2CheckBox.Text = "Converting Speed2";
        this.speed2CheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.speed2CheckBox.UseVisualStyleBackColor = true;
        // 
        // speed1CheckBox
        // 
        this.speed1CheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.speed1CheckBox.Location = new System.Drawing.Point(24, 316);
        this.speed1CheckBox.Name = "clc";
        this.speed1CheckBox.Size = new System.Drawing.Size(121, 17);
        this.speed1CheckBox.TabIndex = 37;
        this.speed1CheckBox.Text = "Converting Speed1";
        this.speed1CheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.speed1CheckBox.UseVisualStyleBackColor = true;
        // 
        // notStartedCheckBox
        // 
        this.notStartedCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.notStartedCheckBox.Checked = true;
        this.notStartedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.notStartedCheckBox.Location = new System.Drawing.Point(24, 208);
        this.notStartedCheckBox.Name = "ckg";
        this.notStartedCheckBox.Size = new System.Drawing.Size(121, 17);
        this.notStartedCheckBox.TabIndex = 36;
        this.notStartedCheckBox.Text = "Not started qty";
        this.notStartedCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.notStartedCheckBox.UseVisualStyleBackColor = true;
        // 
        // newFgQtyCheckBox
        // 
        this.newFgQtyCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.newFgQtyCheckBox.Checked = true;
        this.newFgQtyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.newFgQtyCheckBox.Location = new System.Drawing.Point(24, 136);
        this.newFgQtyCheckBox.Name = "ckh";
        this.newFgQtyCheckBox.Size = new System.Drawing.Size(121, 17);
        this.newFgQtyCheckBox.TabIndex = 35;
        this.newFgQtyCheckBox.Text = "Qty of a new FG";
        this.newFgQtyCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.newFgQtyCheckBox.UseVisualStyleBackColor = true;
        // 
        // approvedFgQtyCheckBox
        // 
        this.approvedFgQtyCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.approvedFgQtyCheckBox.Checked = true;
        this.approvedFgQtyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.approvedFgQtyCheckBox.Location = new System.Drawing.Point(24, 118);
        this.approvedFgQtyCheckBox.Name = "cki";
        this.approvedFgQtyCheckBox.Size = new System.Drawing.Size(121, 17);
        this.approvedFgQtyCheckBox.TabIndex = 34;
        this.approvedFgQtyCheckBox.Text = "Aprroved FG qty";
        this.approvedFgQtyCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.approvedFgQtyCheckBox.UseVisualStyleBackColor = true;
        // 
        // requestedFgQtyCheckBox
        // 
        this.requestedFgQtyCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.requestedFgQtyCheckBox.Checked = true;
        this.requestedFgQtyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.requestedFgQtyCheckBox.Location = new System.Drawing.Point(24, 154);
        this.requestedFgQtyCheckBox.Name = "ckj";
        this.requestedFgQtyCheckBox.Size = new System.Drawing.Size(121, 17);
        this.requestedFgQtyCheckBox.TabIndex = 33;
        this.requestedFgQtyCheckBox.Text = "Qty of a requested FG";
        this.requestedFgQtyCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.requestedFgQtyCheckBox.UseVisualStyleBackColor = true;
        // 
        // selectAllButton
        // 
        this.selectAllButton.Location = new System.Drawing.Point(24, 357);
        this.selectAllButton.Name = "ckk";
        this.selectAllButton.Size = new System.Drawing.Size(43, 25);
        this.selectAllButton.TabIndex = 28;
        this.selectAllButton.Text = "Select all";
        this.selectAllButton.UseVisualStyleBackColor = false;
        this.selectAllButton.Click += new System.EventHandler(this.SelectAllClick);
        // 
        // columnsCancelButton
        // 
        this.columnsCancelButton.Location = new System.Drawing.Point(78, 357);
        this.columnsCancelButton.Name = "ckl";
        this.columnsCancelButton.Size = new System.Drawing.Size(60, 25);
        this.columnsCancelButton.TabIndex = 32;
        this.columnsCancelButton.Text = "Cancel";
        this.columnsCancelButton.UseVisualStyleBackColor = false;
        this.columnsCancelButton.Click += new System.EventHandler(this.ColumnsCancelClick);
        // 
        // classCheckBox
        // 
        this.classCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.classCheckBox.Location = new System.Drawing.Point(24, 298);
        this.classCheckBox.Name = "ckm";
        this.classCheckBox.Size = new System.Drawing.Size(121, 17);
        this.classCheckBox.TabIndex = 13;
        this.classCheckBox.Text = "Class";
        this.classCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.classCheckBox.UseVisualStyleBackColor = true;
        // 
        // columnsOkButton
        // 
        this.columnsOkButton.Location = new System.Drawing.Point(144, 357);
        this.columnsOkButton.Name = "ckn";
        this.columnsOkButton.Size = new System.Drawing.Size(35, 25);
        this.columnsOkButton.TabIndex = 3;
        this.columnsOkButton.Text = "OK";
        this.columnsOkButton.UseVisualStyleBackColor = false;
        this.columnsOkButton.Click += new System.EventHandler(this.ColumnsOkClick);
        // 
        // engineerCheckBox
        // 
        this.engineerCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.engineerCheckBox.Location = new System.Drawing.Point(24, 280);
        this.engineerCheckBox.Name = "cko";
        this.engineerCheckBox.Size = new System.Drawing.Size(121, 17);
        this.engineerCheckBox.TabIndex = 12;
        this.engineerCheckBox.Text = "Engineer";
        this.engineerCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.engineerCheckBox.UseVisualStyleBackColor = true;
        // 
        // fgRevisionCheckBox
        // 
        this.fgRevisionCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.fgRevisionCheckBox.Checked = true;
        this.fgRevisionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.fgRevisionCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.fgRevisionCheckBox.Location = new System.Drawing.Point(24, 100);
        this.fgRevisionCheckBox.Name = "ckp";
        this.fgRevisionCheckBox.Size = new System.Drawing.Size(121, 17);
        this.fgRevisionCheckBox.TabIndex = 14;
        this.fgRevisionCheckBox.Text = "FG revision";
        this.fgRevisionCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.fgRevisionCheckBox.UseVisualStyleBackColor = true;
        // 
        // locationCheckBox
        // 
        this.locationCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.locationCheckBox.Location = new System.Drawing.Point(24, 28);
        this.locationCheckBox.Name = "ckq";
        this.locationCheckBox.Size = new System.Drawing.Size(121, 17);
        this.locationCheckBox.TabIndex = 11;
        this.locationCheckBox.Text = "Location";
        this.locationCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.locationCheckBox.UseVisualStyleBackColor = true;
        // 
        // requestedRevisionCheckBox
        // 
        this.requestedRevisionCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.requestedRevisionCheckBox.Checked = true;
        this.requestedRevisionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.requestedRevisionCheckBox.Location = new System.Drawing.Point(24, 172);
        this.requestedRevisionCheckBox.Name = "ckr";
        this.requestedRevisionCheckBox.Size = new System.Drawing.Size(121, 17);
        this.requestedRevisionCheckBox.TabIndex = 10;
        this.requestedRevisionCheckBox.Text = "Requested FG revision";
        this.requestedRevisionCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.requestedRevisionCheckBox.UseVisualStyleBackColor = true;
        // 
        // notApprovedCheckBox
        // 
        this.notApprovedCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.notApprovedCheckBox.Checked = true;
        this.notApprovedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.notApprovedCheckBox.Location = new System.Drawing.Point(24, 64);
        this.notApprovedCheckBox.Name = "cks";
        this.notApprovedCheckBox.Size = new System.Drawing.Size(121, 17);
        this.notApprovedCheckBox.TabIndex = 8;
        this.notApprovedCheckBox.Text = "Not approved FG qty";
        this.notApprovedCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.notApprovedCheckBox.UseVisualStyleBackColor = true;
        // 
        // partnumberCheckBox
        // 
        this.partnumberCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.partnumberCheckBox.Location = new System.Drawing.Point(24, 10);
        this.partnumberCheckBox.Name = "ckt";
        this.partnumberCheckBox.Size = new System.Drawing.Size(121, 17);
        this.partnumberCheckBox.TabIndex = 7;
        this.partnumberCheckBox.Text = "Partnumber";
        this.partnumberCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.partnumberCheckBox.UseVisualStyleBackColor = true;
        // 
        // qtyOnRequestedCheckBox
        // 
        this.qtyOnRequestedCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.qtyOnRequestedCheckBox.Checked = true;
        this.qtyOnRequestedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.qtyOnRequestedCheckBox.Location = new System.Drawing.Point(24, 190);
        this.qtyOnRequestedCheckBox.Name = "cku";
        this.qtyOnRequestedCheckBox.Size = new System.Drawing.Size(121, 17);
        this.qtyOnRequestedCheckBox.TabIndex = 9;
        this.qtyOnRequestedCheckBox.Text = "Qty on requested FG";
        this.qtyOnRequestedCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.qtyOnRequestedCheckBox.UseVisualStyleBackColor = true;
        // 
        // fgDescriptionCheckBox
        // 
        this.fgDescriptionCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.fgDescriptionCheckBox.Checked = true;
        this.fgDescriptionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.fgDescriptionCheckBox.Location = new System.Drawing.Point(24, 82);
        this.fgDescriptionCheckBox.Name = "ckv";
        this.fgDescriptionCheckBox.Size = new System.Drawing.Size(121, 17);
        this.fgDescriptionCheckBox.TabIndex = 5;
        this.fgDescriptionCheckBox.Text = "FG description";
        this.fgDescriptionCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.fgDescriptionCheckBox.UseVisualStyleBackColor = true;
        // 
        // fgPartnumberCheckBox
        // 
        this.fgPartnumberCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.fgPartnumberCheckBox.Checked = true;
        this.fgPartnumberCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.fgPartnumberCheckBox.Location = new System.Drawing.Point(24, 46);
        this.fgPartnumberCheckBox.Name = "ckw";
        this.fgPartnumberCheckBox.Size = new System.Drawing.Size(121, 17);
        this.fgPartnumberCheckBox.TabIndex = 4;
        this.fgPartnumberCheckBox.Text = "FG partnumber";
        this.fgPartnumberCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.fgPartnumberCheckBox.UseVisualStyleBackColor = true;
        // 
        // columnsTitleLabel
        // 
        this.columnsTitleLabel.AutoSize = true;
        this.columnsTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.columnsTitleLabel.ForeColor = System.Drawing.Color.White;
        this.columnsTitleLabel.Location = new System.Drawing.Point(3, 1);
        this.columnsTitleLabel.Name = "ckx";
        this.columnsTitleLabel.Size = new System.Drawing.Size(110, 13);
        this.columnsTitleLabel.TabIndex = 7;
        this.columnsTitleLabel.Text = "Select visible columns";
        // 
        // configureButton
        // 
        this.configureButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.configureButton.BackColor = System.Drawing.Color.White;
        this.configureButton.Image = ImageResources.MenuImage();
        this.configureButton.Location = new System.Drawing.Point(910, 10);
        this.configureButton.Name = "cky";
        this.configureButton.Size = new System.Drawing.Size(42, 29);
        this.configureButton.TabIndex = 127;
        this.configureButton.UseVisualStyleBackColor = false;
        this.configureButton.Click += new System.EventHandler(this.ConfigureButtonClick);
        // 
        // configureMenu
        // 
        this.configureMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.customizeColumnsMenuItem,
        this.configureSeparator,
        this.includeLevel2MenuItem,
        this.includeAllLevelsMenuItem});
        this.configureMenu.Name = "ckz";
        this.configureMenu.Size = new System.Drawing.Size(185, 76);
        this.configureMenu.Opened += new System.EventHandler(this.ConfigureMenuOpened);
        // 
        // customizeColumnsMenuItem
        // 
        this.customizeColumnsMenuItem.Name = "cla";
        this.customizeColumnsMenuItem.Size = new System.Drawing.Size(184, 22);
        this.customizeColumnsMenuItem.Text = "Customize columns";
        this.customizeColumnsMenuItem.Click += new System.EventHandler(this.CustomizeColumnsClick);
        // 
        // configureSeparator
        // 
        this.configureSeparator.Name = "cli";
        this.configureSeparator.Size = new System.Drawing.Size(181, 6);
        // 
        // includeLevel2MenuItem
        // 
        this.includeLevel2MenuItem.Name = "clg";
        this.includeLevel2MenuItem.Size = new System.Drawing.Size(184, 22);
        this.includeLevel2MenuItem.Text = "Include level 2";
        this.includeLevel2MenuItem.Click += new System.EventHandler(this.IncludeLevel2Click);
        // 
        // includeAllLevelsMenuItem
        // 
        this.includeAllLevelsMenuItem.Name = "clj";
        this.includeAllLevelsMenuItem.Size = new System.Drawing.Size(184, 22);
        this.includeAllLevelsMenuItem.Text = "Include all levels";
        this.includeAllLevelsMenuItem.Click += new System.EventHandler(this.IncludeAllLevelsClick);
        // 
        // columnOrderTimer
        // 
        this.columnOrderTimer.Interval = 1000;
        this.columnOrderTimer.Tick += new System.EventHandler(this.ColumnOrderTimerTick);
        // 
        // RecordGridPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.configureButton);
        this.Controls.Add(this.columnsPanel);
        this.Controls.Add(this.deletePanel);
        this.Controls.Add(this.rowCountTextBox);
        this.Controls.Add(this.siteComboBox);
        this.Controls.Add(this.siteButton);
        this.Controls.Add(this.searchPanel);
        this.Controls.Add(this.lockButton);
        this.Controls.Add(this.spreadoutButton);
        this.Controls.Add(this.addLineButton);
        this.Controls.Add(this.grid);
        this.Name = "bc";
        this.Size = new System.Drawing.Size(955, 482);
        this.Load += new System.EventHandler(this.RecordGridPanel_Load);
        ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
        this.rowContextMenu.ResumeLayout(false);
        this.searchPanel.ResumeLayout(false);
        this.searchPanel.PerformLayout();
        this.selectionContextMenu.ResumeLayout(false);
        this.deletePanel.ResumeLayout(false);
        this.deletePanel.PerformLayout();
        this.columnsPanel.ResumeLayout(false);
        this.columnsPanel.PerformLayout();
        this.columnsInnerPanel.ResumeLayout(false);
        this.configureMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
