/*
 * A Windows Forms user control that lists database records in a paged, read-only grid and acts on
 * them, plus a small extension that switches on double buffering for a grid. After Load, a
 * one-shot timer fills the criteria dropdown, decides between active and all records, and calls
 * LoadRecords. LoadRecords is the single loader for first loads, criteria or radio changes, and
 * the More button. lastLoadedId is the shared paging cursor, and resetting it to 999999999 makes
 * the next call clear and rebuild the grid. Clicking a marker cell opens a row menu that opens an
 * editor panel, removes the record, or deletes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

#pragma warning disable CA1822 // Mark members as static

public sealed class RecordBrowser : UserControl {
	private IContainer components;
	private DataGridView grid;
	private Button criteriaButton;
	private Panel criteriaPanel;
	private Button cancelButton;
	private Button applyButton;
	private Label criteriaLabel;
	private DropdownSelectorControl criteriaSelector;
	private Timer loadTimer;
	private Button moreButton;
	private ContextMenuStrip rowMenu;
	private ToolStripMenuItem openMenuItem;
	private ToolStripSeparator menuSeparator;
	private ToolStripMenuItem removeMenuItem;
	private ToolStripMenuItem deleteMenuItem;
	private ToolStripSeparator menuSeparator2;
	private RadioButton activeRadio;
	private RadioButton allRadio;
	private int selectedCriteriaId = 1;
	/// <summary>
	/// Sentinel 999999999 means start over, so LoadRecords clears rows and rebuilds columns. Any
	/// other value is the id of the last record read and is put into the next page query.
	/// </summary>
	private int lastLoadedId = 999999999;
	/// <summary>
	/// Page size spliced into the query. If a load reads at least this many records, the More
	/// button is shown.
	/// </summary>
	private int pageSize = 500;
	/// <summary>
	/// Selector index captured when the criteria panel opens or is applied, so Cancel_Click can
	/// restore it.
	/// </summary>
	private int savedCriteriaIndex;
	private bool showAll;
	private Button tabButton;
	/// <summary>
	/// tabButton and selectedCriteriaId are copied from AppData here. ActivateAndLoad clicks
	/// tabButton, and LoadCriteria uses selectedCriteriaId to preselect an item.
	/// </summary>
	public RecordBrowser() {
		this.InitializeComponent();
		this.tabButton = AppData.CurrentNavButton;
		this.selectedCriteriaId = AppData.CurrentSiteId;
	}

	protected override void Dispose(bool disposing) {
		if (disposing && this.components != null) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the child controls. Both radio buttons are added straight to this control, so they
	/// form one group and checking either one changes allRadio.Checked.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		this.grid = new System.Windows.Forms.DataGridView();
		this.criteriaButton = new System.Windows.Forms.Button();
		this.criteriaPanel = new System.Windows.Forms.Panel();
		this.cancelButton = new System.Windows.Forms.Button();
		this.applyButton = new System.Windows.Forms.Button();
		this.criteriaLabel = new System.Windows.Forms.Label();
		this.criteriaSelector = new DropdownSelectorControl();
		this.loadTimer = new System.Windows.Forms.Timer(this.components);
		this.moreButton = new System.Windows.Forms.Button();
		this.rowMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
		this.removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.activeRadio = new System.Windows.Forms.RadioButton();
		this.allRadio = new System.Windows.Forms.RadioButton();
		((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
		this.criteriaPanel.SuspendLayout();
		this.rowMenu.SuspendLayout();
		this.SuspendLayout();
		// grid
		this.grid.AllowUserToAddRows = false;
		this.grid.AllowUserToDeleteRows = false;
		this.grid.AllowUserToResizeRows = false;
		this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
					| System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.grid.Location = new System.Drawing.Point(3, 28);
		this.grid.Name = "TheGrid";
		this.grid.ReadOnly = true;
		this.grid.RowHeadersVisible = false;
		this.grid.Size = new System.Drawing.Size(681, 380);
		this.grid.TabIndex = 0;
		this.grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellClick);
		this.grid.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.Grid_ColumnWidthChanged);
		// criteriaButton
		this.criteriaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.criteriaButton.AutoSize = true;
		this.criteriaButton.BackColor = System.Drawing.Color.White;
		this.criteriaButton.Image = ImageResources.SiteImage();
		this.criteriaButton.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
		this.criteriaButton.Location = new System.Drawing.Point(3, 414);
		this.criteriaButton.Name = "bCriteria";
		this.criteriaButton.Size = new System.Drawing.Size(88, 31);
		this.criteriaButton.TabIndex = 120;
		this.criteriaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.criteriaButton.UseVisualStyleBackColor = false;
		this.criteriaButton.Click += new System.EventHandler(this.Criteria_Click);
		// criteriaPanel
		this.criteriaPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.criteriaPanel.BackColor = System.Drawing.SystemColors.Control;
		this.criteriaPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.criteriaPanel.Controls.Add(this.cancelButton);
		this.criteriaPanel.Controls.Add(this.applyButton);
		this.criteriaPanel.Controls.Add(this.criteriaLabel);
		this.criteriaPanel.Controls.Add(this.criteriaSelector);
		this.criteriaPanel.Location = new System.Drawing.Point(97, 360);
		this.criteriaPanel.Name = "pCriteria";
		this.criteriaPanel.Size = new System.Drawing.Size(237, 85);
		this.criteriaPanel.TabIndex = 119;
		this.criteriaPanel.Visible = false;
		// cancelButton
		this.cancelButton.Location = new System.Drawing.Point(137, 50);
		this.cancelButton.Name = "bCancel";
		this.cancelButton.Size = new System.Drawing.Size(55, 24);
		this.cancelButton.TabIndex = 122;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += new System.EventHandler(this.Cancel_Click);
		// applyButton
		this.applyButton.Location = new System.Drawing.Point(196, 50);
		this.applyButton.Name = "bClear";
		this.applyButton.Size = new System.Drawing.Size(36, 24);
		this.applyButton.TabIndex = 121;
		this.applyButton.Text = "Clr";
		this.applyButton.UseVisualStyleBackColor = true;
		this.applyButton.Click += new System.EventHandler(this.Apply_Click);
		// criteriaLabel
		this.criteriaLabel.AutoSize = true;
		this.criteriaLabel.Location = new System.Drawing.Point(2, 5);
		this.criteriaLabel.Name = "lCriteria";
		this.criteriaLabel.Size = new System.Drawing.Size(86, 13);
		this.criteriaLabel.TabIndex = 120;
		this.criteriaLabel.Text = "Title Selection:";
		// criteriaSelector
		this.criteriaSelector.SetDroppedDown(false);
		this.criteriaSelector.SetFitWidth(true);
		this.criteriaSelector.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.criteriaSelector.SelectIndex(-1);
		this.criteriaSelector.Location = new System.Drawing.Point(4, 21);
		this.criteriaSelector.Margin = new System.Windows.Forms.Padding(4);
		this.criteriaSelector.MaximumSize = new System.Drawing.Size(534, 22);
		this.criteriaSelector.MinimumSize = new System.Drawing.Size(54, 22);
		this.criteriaSelector.Name = "cCriteria";
		this.criteriaSelector.Size = new System.Drawing.Size(228, 22);
		this.criteriaSelector.TabIndex = 119;
		// loadTimer
		this.loadTimer.Tick += new System.EventHandler(this.LoadTimer_Tick);
		// moreButton
		this.moreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.moreButton.Location = new System.Drawing.Point(690, 369);
		this.moreButton.Name = "bMore";
		this.moreButton.Size = new System.Drawing.Size(42, 39);
		this.moreButton.TabIndex = 121;
		this.moreButton.Text = "More";
		this.moreButton.UseVisualStyleBackColor = true;
		this.moreButton.Visible = false;
		this.moreButton.Click += new System.EventHandler(this.More_Click);
		// rowMenu
		this.rowMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.openMenuItem,
		this.menuSeparator,
		this.removeMenuItem,
		this.deleteMenuItem,
		this.menuSeparator2});
		this.rowMenu.Name = "RightClickMenu";
		this.rowMenu.Size = new System.Drawing.Size(153, 104);
		// openMenuItem
		this.openMenuItem.Name = "tsmiOpen";
		this.openMenuItem.Size = new System.Drawing.Size(152, 22);
		this.openMenuItem.Text = "Open";
		this.openMenuItem.Click += new System.EventHandler(this.Open_Click);
		// menuSeparator
		this.menuSeparator.Name = "MenuSep";
		this.menuSeparator.Size = new System.Drawing.Size(149, 6);
		// removeMenuItem
		this.removeMenuItem.Name = "tsmiDelete";
		this.removeMenuItem.Size = new System.Drawing.Size(152, 22);
		this.removeMenuItem.Text = "Remove Title";
		this.removeMenuItem.Click += new System.EventHandler(this.Remove_Click);
		// deleteMenuItem
		this.deleteMenuItem.Name = "tsmiRemove";
		this.deleteMenuItem.Size = new System.Drawing.Size(152, 22);
		this.deleteMenuItem.Text = "Delete Title";
		this.deleteMenuItem.Click += new System.EventHandler(this.Delete_Click);
		// menuSeparator2
		this.menuSeparator2.Name = "MenuSep2";
		this.menuSeparator2.Size = new System.Drawing.Size(149, 6);
		// activeRadio
		this.activeRadio.AutoSize = true;
		this.activeRadio.Checked = true;
		this.activeRadio.Location = new System.Drawing.Point(3, 5);
		this.activeRadio.Name = "rActive";
		this.activeRadio.Size = new System.Drawing.Size(202, 17);
		this.activeRadio.TabIndex = 122;
		this.activeRadio.TabStop = true;
		this.activeRadio.Text = "Active titles - master parts in use";
		this.activeRadio.UseVisualStyleBackColor = true;
		// allRadio
		this.allRadio.AutoSize = true;
		this.allRadio.Location = new System.Drawing.Point(235, 5);
		this.allRadio.Name = "rAll";
		this.allRadio.Size = new System.Drawing.Size(186, 17);
		this.allRadio.TabIndex = 123;
		this.allRadio.Text = "All titles - all master parts created";
		this.allRadio.UseVisualStyleBackColor = true;
		this.allRadio.CheckedChanged += new System.EventHandler(this.AllRadio_CheckedChanged);
		// RecordBrowser
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.allRadio);
		this.Controls.Add(this.activeRadio);
		this.Controls.Add(this.moreButton);
		this.Controls.Add(this.criteriaButton);
		this.Controls.Add(this.criteriaPanel);
		this.Controls.Add(this.grid);
		this.Name = "rMaster";
		this.Size = new System.Drawing.Size(735, 442);
		this.Load += new System.EventHandler(this.RecordBrowser_Load);
		((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
		this.criteriaPanel.ResumeLayout(false);
		this.criteriaPanel.PerformLayout();
		this.rowMenu.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// Resets the cursor so the reload starts from scratch, moves this control to z-order index 0
	/// among its siblings, then clicks the stored navigation button.
	/// </summary>
	public void ActivateAndLoad() {
		this.lastLoadedId = 999999999;
		this.LoadRecords(this.showAll, this.selectedCriteriaId);
		this.Parent.Controls.SetChildIndex(this, 0);
		this.tabButton.PerformClick();
	}

	/// <summary>
	/// Data is not loaded here. Enabling loadTimer defers loading to LoadTimer_Tick, and the
	/// criteria button is shown only when AppData.MultiSiteEnabled is set.
	/// </summary>
	private void RecordBrowser_Load(object sender, EventArgs e) {
		this.loadTimer.Enabled = true;
		if (AppData.MultiSiteEnabled) {
			this.criteriaButton.Visible = true;
			return;
		}
		this.criteriaButton.Visible = false;
	}

	private void LoadTimer_Tick(object sender, EventArgs e) {
		// Disabling the timer first makes this tick run once per Load.
		this.loadTimer.Enabled = false;
		this.LoadCriteria();
		this.UpdateCriteriaButton();
		this.showAll = false;
		// With the status feature off there is nothing to toggle, so the radios are hidden and
		// every record is shown.
		if (!AppData.DocumentStatusEnabled) {
			this.allRadio.Visible = false;
			this.activeRadio.Visible = false;
			this.showAll = true;
		}
		this.LoadRecords(this.showAll, this.selectedCriteriaId);
		if (this.showAll) {
			this.removeMenuItem.Visible = false;
		}
	}

	/// <summary>
	/// Refills the criteria dropdown. Item 0 always has id 0 and is added before the database rows.
	/// Each row's caption falls back to a second column when the first is blank after trimming.
	/// </summary>
	private void LoadCriteria() {
		string caption = string.Empty;
		this.criteriaSelector.ClearItems();
		this.criteriaSelector.AddItem(TextLookup.Get(-690271621), 0);
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = TextLookup.Get(-690271641);
		int criteriaId = -1;
		int selectedIndex = -1;
		DbDataReader reader = command.ExecuteReader();
		while (reader.Read()) {
			criteriaId = (int)AppData.ToNumber(Convert.ToString(reader[TextLookup.Get(-690229862)]));
			caption = Convert.ToString(reader[TextLookup.Get(-690246922)]).Trim();
			if (caption == string.Empty) {
				caption = Convert.ToString(reader[TextLookup.Get(-690247156)]).Trim();
			}
			this.criteriaSelector.AddItem(caption, criteriaId);
			// The last row whose id is 1 or equals selectedCriteriaId wins. With ids 1, 4, 7 and
			// selectedCriteriaId 7, item index 3 is selected.
			if (criteriaId == 1 || criteriaId == this.selectedCriteriaId) {
				selectedIndex = this.criteriaSelector.GetItemCount() - 1;
			}
		}
		connection.Close();
		if (selectedIndex > -1) {
			this.criteriaSelector.SelectIndex(selectedIndex);
			return;
		}
		// When no row matched, item 0 is selected and the selector is hidden. The early return
		// above skips this when a match exists.
		if (this.criteriaSelector.GetItemCount() > 0) {
			this.criteriaSelector.SelectIndex(0);
		}
		this.criteriaSelector.Visible = false;
	}

	private void UpdateCriteriaButton() {
		AppData.SetSiteButtonText(this.criteriaButton, this.criteriaSelector.Text);
	}

	/// <summary>
	/// Runs one page query and writes the rows into the grid. Rows are placed bottom-up, so each
	/// record read appears above the one read before it, and a follow-up page (cursor not reset)
	/// lands above the rows already shown.
	/// </summary>
	private void LoadRecords(bool allRecords, int criteriaId) {
		AppData.SetWaitCursor(true);
		int rowIndex = 0;
		int readCount = 0;
		DateTime parsedDate;
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		// Columns are laid out only on a fresh load. Columns 1, 6, 9, 10 and 11 are hidden and
		// only carry values that other handlers read back by index.
		if (this.lastLoadedId >= 999999999) {
			this.grid.Rows.Clear();
			this.grid.ColumnCount = 12;
			this.grid.ReadOnly = true;
			this.grid.Columns[0].HeaderText = string.Empty;
			this.grid.Columns[0].Width = 20;
			this.grid.Columns[1].Visible = false;
			this.grid.Columns[1].Width = 30;
			this.grid.Columns[2].HeaderText = TextLookup.Get(-690239150);
			this.grid.Columns[2].Width = 120;
			this.grid.Columns[3].HeaderText = TextLookup.Get(-690271588);
			this.grid.Columns[3].Width = 120;
			this.grid.Columns[4].HeaderText = TextLookup.Get(-690237675);
			this.grid.Columns[4].Width = 100;
			this.grid.Columns[4].DefaultCellStyle.Format = TextLookup.Get(-690252031);
			this.grid.Columns[5].HeaderText = TextLookup.Get(-690237961);
			this.grid.Columns[5].Width = 100;
			this.grid.Columns[5].DefaultCellStyle.Format = TextLookup.Get(-690252031);
			this.grid.Columns[6].Visible = false;
			this.grid.Columns[6].Width = 40;
			this.grid.Columns[7].HeaderText = TextLookup.Get(-690248210);
			this.grid.Columns[7].Width = 180;
			this.grid.Columns[8].HeaderText = TextLookup.Get(-690271601);
			this.grid.Columns[8].Width = 120;
			this.grid.Columns[9].Visible = false;
			this.grid.Columns[9].Width = 30;
			this.grid.Columns[9].HeaderText = TextLookup.Get(-690271490);
			this.grid.Columns[10].Visible = false;
			this.grid.Columns[10].Width = 30;
			this.grid.Columns[10].HeaderText = TextLookup.Get(-690229862);
			this.grid.Columns[11].Visible = false;
			this.grid.Columns[11].Width = 60;
		}
		connection.Open();
		string criteriaFilter = string.Empty;
		// The criteria clause is used only for a positive id with multi-site enabled, so id 0
		// (item 0) adds no filter.
		if (criteriaId > 0) {
			criteriaFilter = TextLookup.Get(-690271508) + criteriaId;
		}
		if (!AppData.MultiSiteEnabled) {
			criteriaFilter = string.Empty;
		}
		string statusFilter = TextLookup.Get(-690271539);
		if (allRecords) {
			statusFilter = TextLookup.Get(-690271446);
		}
		if (!AppData.DocumentStatusEnabled) {
			statusFilter = string.Empty;
		}
		command.CommandText = TextLookup.Get(-690286825) + this.pageSize + TextLookup.Get(-690271482) + this.lastLoadedId
			+ statusFilter + criteriaFilter + TextLookup.Get(-690272231);
		DbDataReader reader = command.ExecuteReader();
		while (reader.Read()) {
			// Rows are inserted in blocks of 20 at the top and filled from index 19 downward. With
			// 23 records: records 1–20 fill 19..0; record 21 inserts a new block and takes 19,
			// then 22 takes 18 and 23 takes 17.
			rowIndex--;
			if (rowIndex < 0) {
				this.grid.Rows.Insert(0, 20);
				rowIndex = 19;
			}
			readCount++;
			int recordId = (int)AppData.ToNumber(Convert.ToString(reader[TextLookup.Get(-690272138)]));
			// After the loop this holds the id of the final record read, which becomes the cursor
			// for More.
			this.lastLoadedId = recordId;
			// Column 0 becomes a button cell holding the marker text that Grid_CellClick compares
			// against.
			this.grid.Rows[rowIndex].Cells[0] = new DataGridViewButtonCell();
			this.grid[1, rowIndex].Value = recordId;
			this.grid[0, rowIndex].Value = TextLookup.Get(-690253701);
			this.grid[2, rowIndex].Value = Convert.ToString(reader[TextLookup.Get(-690277671)]);
			if (Convert.ToString(this.grid[2, rowIndex].Value) != string.Empty) {
				DataGridViewCell titleCell = this.grid[2, rowIndex];
				titleCell.Value = Convert.ToString(titleCell.Value) + TextLookup.Get(-690231713);
			}
			int sequence = (int)AppData.ToNumber(Convert.ToString(reader[TextLookup.Get(-690277685)]));
			if (sequence > 0) {
				DataGridViewCell titleCell = this.grid[2, rowIndex];
				titleCell.Value = Convert.ToString(titleCell.Value) + sequence.ToString().PadLeft(4, '0');
			}
			string number = Convert.ToString(reader[TextLookup.Get(-690238469)]);
			if (AppData.IsNumeric(number)) {
				// Numeric values are zero-padded to five characters, e.g. "42" becomes "00042".
				// Non-numeric values are kept as read.
				this.grid[3, rowIndex].Value = number.PadLeft(5, '0');
			} else {
				this.grid[3, rowIndex].Value = number;
			}
			// Only dates that parse with a year from 2001 to 2098 are shown. Any other value
			// leaves the cell empty.
			if (DateTime.TryParse(Convert.ToString(reader[TextLookup.Get(-690238187)]), out parsedDate) && parsedDate.Year > 2000 && parsedDate.Year < 2099) {
				this.grid[4, rowIndex].Value = parsedDate;
			}
			if (DateTime.TryParse(Convert.ToString(reader[TextLookup.Get(-690277570)]), out parsedDate) && parsedDate.Year > 2000 && parsedDate.Year < 2099) {
				this.grid[5, rowIndex].Value = parsedDate;
			}
			this.grid[6, rowIndex].Value = (int)AppData.ToNumber(Convert.ToString(reader[TextLookup.Get(-690272151)]));
			this.grid[7, rowIndex].Value = Convert.ToString(reader[TextLookup.Get(-690247156)]);
			this.grid[8, rowIndex].Value = Convert.ToString(reader[TextLookup.Get(-690277652)]);
			this.grid[10, rowIndex].Value = (int)AppData.ToNumber(Convert.ToString(reader[TextLookup.Get(-690277585)]));
			this.grid[11, rowIndex].Value = TextLookup.Get(-690272166);
			this.grid[9, rowIndex].Value = (int)AppData.ToNumber(Convert.ToString(reader[TextLookup.Get(-690272180)]));
		}
		reader.Close();
		connection.Close();
		this.moreButton.Visible = readCount >= this.pageSize;
		// Leftover rowIndex equals the number of unused rows at the top of the last block. In the
		// 23-record example it is 17, so 17 empty rows are removed. With no records it stays 0 and
		// nothing is removed.
		while (rowIndex > 0) {
			rowIndex--;
			this.grid.Rows.RemoveAt(0);
		}
		if (this.grid.RowCount > 0) {
			this.grid.CurrentCell = this.grid[2, this.grid.RowCount - 1];
		}
		AppData.SetWaitCursor(false);
		// The Remove item is hidden in all-records mode and shown in active mode unless showAll is
		// set.
		if (this.allRadio.Checked) {
			this.removeMenuItem.Visible = false;
			return;
		}
		if (this.activeRadio.Checked) {
			this.removeMenuItem.Visible = !this.showAll;
		}
	}

	/// <summary>
	/// Reads the kind, id, number and name from the current row's cells by column index. If a tab
	/// already has the caption built from the number, a message is shown instead of opening an
	/// EditPanel. Otherwise an EditPanel is opened covering this control.
	/// </summary>
	private void Open_Click(object sender, EventArgs e) {
		int row = this.grid.CurrentRow.Index;
		int kind = (int)AppData.ToNumber(Convert.ToString(this.grid[6, row].Value));
		string number = Convert.ToString(this.grid[3, row].Value);
		string tabCaption = TextLookup.Get(-690238586) + number;
		int recordId = (int)AppData.ToNumber(Convert.ToString(this.grid[1, row].Value));
		string supplierName = Convert.ToString(this.grid[7, row].Value);
		foreach (Label tab in AppData.MainWindow.TabLabels) {
			if (tab != null && tab.Text == tabCaption) {
				MessageBox.Show(TextLookup.Get(-690272071) + tabCaption + TextLookup.Get(-690272094));
				return;
			}
		}
		EditPanel editor = new EditPanel(kind, recordId);
		this.Controls.Add(editor);
		editor.BringToFront();
		editor.Size = this.Size;
		editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		editor.DocumentNumber = number;
		editor.SupplierName = supplierName;
		AppData.SetCaption(tabCaption);
	}

	private void Grid_CellClick(object sender, DataGridViewCellEventArgs e) {
		int row = e.RowIndex;
		int column = e.ColumnIndex;
		// A negative index means a header cell was clicked, so it is ignored.
		if (column < 0 || row < 0) {
			return;
		}
		// Only cells holding the marker text open the row menu, which appears offset 15 pixels
		// from the mouse. Users below level 2 get a different Open caption and cannot remove or
		// delete.
		if (Convert.ToString(this.grid[column, row].Value) == TextLookup.Get(-690253701)) {
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grid.Rows[row].Selected = true;
			this.rowMenu.Show(Control.MousePosition.X + 15, Control.MousePosition.Y + 15);
			if (AppData.CurrentUser.Level < 2) {
				this.openMenuItem.Text = TextLookup.Get(-690253721);
				this.removeMenuItem.Enabled = false;
				this.deleteMenuItem.Enabled = false;
			}
		}
	}

	private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
		// Widths changed while AppData is loading a saved layout are not saved again.
		if (!AppData.IsLoadingLayout()) {
			AppData.SaveColumnWidth(this, this.grid, e.Column.HeaderText, e.Column.Width);
		}
	}

	/// <summary>
	/// After confirmation, one statement and the totals update run first. Two further statements
	/// then run in a transaction. The grid row is removed only after commit, and on failure the
	/// transaction is rolled back and the error is shown after the connection closes.
	/// </summary>
	private void Delete_Click(object sender, EventArgs e) {
		if (MessageBox.Show(TextLookup.Get(-690272018), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) {
			return;
		}
		int recordId = (int)AppData.ToNumber(Convert.ToString(this.grid[1, this.grid.CurrentRow.Index].Value));
		string error = string.Empty;
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = TextLookup.Get(-690270675) + recordId;
		command.ExecuteNonQuery();
		AppData.UpdatePurchaseOrderTotals(recordId);
		command.Transaction = connection.BeginTransaction();
		try {
			command.CommandText = TextLookup.Get(-690271987) + recordId;
			command.ExecuteNonQuery();
			command.CommandText = TextLookup.Get(-690277119) + recordId;
			command.ExecuteNonQuery();
			command.Transaction.Commit();
			this.grid.Rows.RemoveAt(this.grid.CurrentRow.Index);
		} catch (Exception ex) {
			command.Transaction.Rollback();
			error = TextLookup.Get(-690271900) + ex.Message;
		}
		connection.Close();
		if (error != string.Empty) {
			MessageBox.Show(error);
		}
	}

	/// <summary>
	/// Runs one statement and the totals update. The grid row is removed only if neither throws,
	/// and otherwise the message shows the exception text.
	/// </summary>
	private void Remove_Click(object sender, EventArgs e) {
		if (MessageBox.Show(TextLookup.Get(-690271935), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) {
			return;
		}
		int recordId = (int)AppData.ToNumber(Convert.ToString(this.grid[1, this.grid.CurrentRow.Index].Value));
		string error = string.Empty;
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		try {
			command.CommandText = TextLookup.Get(-690270675) + recordId;
			command.ExecuteNonQuery();
			AppData.UpdatePurchaseOrderTotals(recordId);
			this.grid.Rows.RemoveAt(this.grid.CurrentRow.Index);
		} catch (Exception ex) {
			error = TextLookup.Get(-690270604) + ex.Message;
		}
		connection.Close();
		if (error != string.Empty) {
			MessageBox.Show(error);
		}
	}

	/// <summary>
	/// Both radios share one group, so this fires on every switch either way. The cursor is reset
	/// so the list reloads from the start in the chosen mode.
	/// </summary>
	private void AllRadio_CheckedChanged(object sender, EventArgs e) {
		this.lastLoadedId = 999999999;
		this.showAll = this.allRadio.Checked;
		this.LoadRecords(this.showAll, this.selectedCriteriaId);
	}

	/// <summary>
	/// Commits the dropdown choice. The index is saved for later cancels, and the id is stored and
	/// used for a fresh reload.
	/// </summary>
	private void Apply_Click(object sender, EventArgs e) {
		this.criteriaPanel.Visible = false;
		this.savedCriteriaIndex = this.criteriaSelector.GetSelectedIndex();
		this.selectedCriteriaId = this.criteriaSelector.GetSelectedId();
		this.UpdateCriteriaButton();
		this.lastLoadedId = 999999999;
		this.LoadRecords(this.showAll, this.selectedCriteriaId);
	}

	/// <summary>
	/// Leaves the cursor as is, so the next page is added above the existing rows.
	/// </summary>
	private void More_Click(object sender, EventArgs e) {
		this.LoadRecords(this.showAll, this.selectedCriteriaId);
	}

	private void Cancel_Click(object sender, EventArgs e) {
		this.criteriaSelector.SelectIndex(this.savedCriteriaIndex);
		this.criteriaPanel.Visible = false;
	}

	/// <summary>
	/// Opens the criteria panel aligned with its button and records the current index so
	/// Cancel_Click can roll back.
	/// </summary>
	private void Criteria_Click(object sender, EventArgs e) {
		this.criteriaPanel.Left = this.criteriaButton.Left;
		this.criteriaPanel.Visible = true;
		this.criteriaPanel.BringToFront();
		this.savedCriteriaIndex = this.criteriaSelector.GetSelectedIndex();
	}
}

public static class GridExtensions {
	/// <summary>
	/// Uses reflection to set DataGridView's non-public DoubleBuffered property on the given
	/// instance.
	/// </summary>
	public static void SetNonPublicGridFlag(this DataGridView grid, bool value) {
		typeof(DataGridView).InvokeMember("DoubleBuffered", 
		BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, 
		null, 
		grid, 
		new object[] {value});
	}
}
