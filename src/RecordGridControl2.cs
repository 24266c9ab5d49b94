using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

public sealed class RecordGridControl2 : UserControl
{
	private IContainer components;

	private DataGridView grid;

	private Timer startTimer;

	private ContextMenuStrip rowMenu;

	private ToolStripMenuItem openMenuItem;

	private ToolStripSeparator separator1;

	private ToolStripMenuItem closeMenuItem;

	private ToolStripMenuItem deleteMenuItem;

	private ToolStripSeparator separator3;

	private ToolStripMenuItem editMenuItem;

	private ToolStripSeparator separator2;

	private Button siteButton;

	private Button moreButton;

	private Button refreshButton;

	private ComboBox siteComboBox;

	private TextBox rowCountTextBox;

	private Button printButton;

	private int siteId = 1;

	private int lastRecordId = 999999999;

	private int pageSize = 500;

	private MainForm mainForm;

	private int viewMode;

	private Button navButton;

	public RecordGridControl2(MainForm owner)
	{
		InitializeComponent();
		mainForm = owner;
		navButton = AppData.CurrentNavButton;
		siteId = AppData.CurrentSiteId;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		grid = new DataGridView();
		startTimer = new Timer(components);
		rowMenu = new ContextMenuStrip(components);
		openMenuItem = new ToolStripMenuItem();
		separator1 = new ToolStripSeparator();
		editMenuItem = new ToolStripMenuItem();
		separator2 = new ToolStripSeparator();
		closeMenuItem = new ToolStripMenuItem();
		deleteMenuItem = new ToolStripMenuItem();
		separator3 = new ToolStripSeparator();
		moreButton = new Button();
		siteComboBox = new ComboBox();
		rowCountTextBox = new TextBox();
		refreshButton = new Button();
		siteButton = new Button();
		printButton = new Button();
		((ISupportInitialize)grid).BeginInit();
		rowMenu.SuspendLayout();
		SuspendLayout();
		grid.AllowUserToAddRows = false;
		grid.AllowUserToDeleteRows = false;
		grid.AllowUserToResizeRows = false;
		grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		grid.EnableHeadersVisualStyles = false;
		grid.Location = new Point(10, 10);
		grid.Name = TextLookup.Get(-690270638);
		grid.RowHeadersVisible = false;
		grid.Size = new Size(771, 399);
		grid.TabIndex = 0;
		grid.CellClick += new DataGridViewCellEventHandler(OnGridCellClick);
		grid.ColumnWidthChanged += new DataGridViewColumnEventHandler(OnGridColumnWidthChanged);
		startTimer.Tick += new EventHandler(OnStartTimerTick);
		rowMenu.Items.AddRange(new ToolStripItem[]
		{
			openMenuItem,
			separator1,
			editMenuItem,
			separator2,
			closeMenuItem,
			deleteMenuItem,
			separator3
		});
		rowMenu.Name = TextLookup.Get(-690253271);
		rowMenu.Size = new Size(131, 110);
		rowMenu.Opening += new CancelEventHandler(OnRowMenuOpening);
		openMenuItem.Name = TextLookup.Get(-690253218);
		openMenuItem.Size = new Size(130, 22);
		openMenuItem.Text = TextLookup.Get(-690253122);
		openMenuItem.Click += new EventHandler(OnOpenClick);
		separator1.Name = TextLookup.Get(-690253140);
		separator1.Size = new Size(127, 6);
		editMenuItem.Name = TextLookup.Get(-690270529);
		editMenuItem.Size = new Size(130, 22);
		editMenuItem.Text = TextLookup.Get(-690270566);
		editMenuItem.Click += new EventHandler(OnEditClick);
		separator2.Name = TextLookup.Get(-690285483);
		separator2.Size = new Size(127, 6);
		closeMenuItem.Name = TextLookup.Get(-690270581);
		closeMenuItem.Size = new Size(130, 22);
		closeMenuItem.Text = TextLookup.Get(-690266616);
		closeMenuItem.Click += new EventHandler(OnCloseClick);
		deleteMenuItem.Name = TextLookup.Get(-690270488);
		deleteMenuItem.Size = new Size(130, 22);
		deleteMenuItem.Text = TextLookup.Get(-690253068);
		deleteMenuItem.Click += new EventHandler(OnDeleteClick);
		separator3.Name = TextLookup.Get(-690234462);
		separator3.Size = new Size(127, 6);
		moreButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		moreButton.Location = new Point(782, 370);
		moreButton.Name = TextLookup.Get(-690269458);
		moreButton.Size = new Size(42, 39);
		moreButton.TabIndex = 119;
		moreButton.Text = TextLookup.Get(-690262627);
		moreButton.UseVisualStyleBackColor = true;
		moreButton.Visible = false;
		moreButton.Click += new EventHandler(OnMoreClick);
		siteComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		siteComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		siteComboBox.Font = new Font(TextLookup.Get(-690244811), 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		siteComboBox.FormattingEnabled = true;
		siteComboBox.Location = new Point(109, 407);
		siteComboBox.Name = TextLookup.Get(-690266375);
		siteComboBox.Size = new Size(125, 24);
		siteComboBox.TabIndex = 124;
		siteComboBox.Visible = false;
		siteComboBox.SelectionChangeCommitted += new EventHandler(OnSiteSelectionCommitted);
		siteComboBox.Leave += new EventHandler(OnSiteComboBoxLeave);
		rowCountTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		rowCountTextBox.BackColor = Color.White;
		rowCountTextBox.Enabled = false;
		rowCountTextBox.Location = new Point(782, 410);
		rowCountTextBox.Name = TextLookup.Get(-690266394);
		rowCountTextBox.Size = new Size(42, 20);
		rowCountTextBox.TabIndex = 125;
		rowCountTextBox.TextAlign = HorizontalAlignment.Center;
		refreshButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		refreshButton.BackColor = Color.White;
		refreshButton.Image = ImageResources.RefreshImage();
		refreshButton.Location = new Point(782, 10);
		refreshButton.Name = TextLookup.Get(-690252994);
		refreshButton.Size = new Size(44, 44);
		refreshButton.TabIndex = 120;
		refreshButton.UseVisualStyleBackColor = false;
		refreshButton.Click += new EventHandler(OnRefreshClick);
		siteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		siteButton.AutoSize = true;
		siteButton.BackColor = Color.White;
		siteButton.Image = ImageResources.SiteImage();
		siteButton.ImageAlign = ContentAlignment.BottomLeft;
		siteButton.Location = new Point(15, 406);
		siteButton.Name = TextLookup.Get(-690243997);
		siteButton.Size = new Size(88, 31);
		siteButton.TabIndex = 118;
		siteButton.TextAlign = ContentAlignment.MiddleRight;
		siteButton.UseVisualStyleBackColor = false;
		siteButton.Click += new EventHandler(OnSiteButtonClick);
		printButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		printButton.BackColor = Color.White;
		printButton.Image = ImageResources.PrintImage();
		printButton.Location = new Point(782, 60);
		printButton.Name = TextLookup.Get(-690253036);
		printButton.Size = new Size(44, 44);
		printButton.TabIndex = 127;
		printButton.UseVisualStyleBackColor = false;
		printButton.Click += new EventHandler(OnPrintClick);
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(printButton);
		Controls.Add(rowCountTextBox);
		Controls.Add(siteComboBox);
		Controls.Add(refreshButton);
		Controls.Add(moreButton);
		Controls.Add(siteButton);
		Controls.Add(grid);
		Name = TextLookup.Get(-690270520);
		Size = new Size(826, 431);
		Load += new EventHandler(OnControlLoad);
		((ISupportInitialize)grid).EndInit();
		rowMenu.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}

	public int GetViewMode()
	{
		return viewMode;
	}

	public void SetViewMode(int value)
	{
		viewMode = value;
	}

	public void ActivateAndLoad()
	{
		lastRecordId = 999999999;
		LoadRecords();
		Parent.Controls.SetChildIndex(this, 0);
		navButton.PerformClick();
	}

	private void OnStartTimerTick(object sender, EventArgs args)
	{
		startTimer.Enabled = false;
		lastRecordId = 999999999;
		LoadRecords();
		AppData.SetSiteButtonText(siteButton, AppData.CurrentSiteCode);
	}

	private void LoadRecords()
	{
		AppData.ShowProgress(this, 5, refreshButton.Location);
		int recordId = 0;
		AppData.SetWaitCursor(true);
		int row = 0;
		int count = 0;
		string number = string.Empty;
		string label = string.Empty;
		DateTime date = DateTime.Now;
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		if (lastRecordId >= 999999999)
		{
			grid.Rows.Clear();
			grid.ColumnCount = 10;
			grid.ReadOnly = true;
			grid.Columns[1].HeaderText = string.Empty;
			grid.Columns[1].Width = 20;
			grid.Columns[2].Visible = false;
			grid.Columns[0].HeaderText = TextLookup.Get(-690261414);
			grid.Columns[0].Width = 60;
			grid.Columns[0].Visible = false;
			grid.Columns[3].HeaderText = TextLookup.Get(-690287481);
			grid.Columns[3].Width = 100;
			grid.Columns[4].HeaderText = TextLookup.Get(-690231496);
			grid.Columns[4].Width = 80;
			grid.Columns[4].DefaultCellStyle.Format = TextLookup.Get(-690252031);
			grid.Columns[5].HeaderText = TextLookup.Get(-690237069);
			grid.Columns[5].Width = 80;
			grid.Columns[5].Name = TextLookup.Get(-690270413);
			grid.Columns[5].DefaultCellStyle.Format = TextLookup.Get(-690252031);
			grid.Columns[6].HeaderText = TextLookup.Get(-690248210);
			grid.Columns[6].Width = 200;
			grid.Columns[7].HeaderText = TextLookup.Get(-690270426);
			grid.Columns[7].Width = 100;
			grid.Columns[8].HeaderText = TextLookup.Get(-690246345);
			grid.Columns[8].Width = 150;
			grid.Columns[9].HeaderText = TextLookup.Get(-690246470);
			grid.Columns[9].Width = 200;
		}
		connection.Open();
		string siteFilter = TextLookup.Get(-690287595) + siteId;
		bool openOnly = false;
		string statusFilter = string.Empty;
		if (viewMode == 2)
		{
			statusFilter = TextLookup.Get(-690270440);
		}
		else
		{
			openOnly = true;
			statusFilter = TextLookup.Get(-690270463);
			editMenuItem.Enabled = false;
			closeMenuItem.Enabled = false;
		}
		command.CommandText = TextLookup.Get(-690286825) + pageSize + TextLookup.Get(-690270359) + statusFilter + siteFilter + TextLookup.Get(-690271129) + lastRecordId + TextLookup.Get(-690271161);
		DbDataReader reader = command.ExecuteReader();
		while (reader.Read())
		{
			row--;
			if (row < 0)
			{
				grid.Rows.Insert(0, 20);
				row = 19;
			}
			count++;
			recordId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690252057)]));
			lastRecordId = recordId;
			grid.Rows[row].Cells[1] = new DataGridViewButtonCell();
			grid[2, row].Value = recordId;
			grid[1, row].Value = TextLookup.Get(-690253701);
			label = string.Concat(reader[TextLookup.Get(-690246922)]);
			if (label == string.Empty)
			{
				label = string.Concat(reader[TextLookup.Get(-690247156)]);
			}
			grid[0, row].Value = label;
			number = string.Concat(reader[TextLookup.Get(-690238469)]);
			if (AppData.IsNumeric(number))
			{
				grid[3, row].Value = number.PadLeft(4, '0');
			}
			else
			{
				grid[3, row].Value = number;
			}
			DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690238187)]), out date);
			grid[4, row].Value = date;
			if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690271072)]), out date) && date.Year > 2000 && date.Year < 2099)
			{
				grid[5, row].Value = date;
				if (!openOnly && DateTime.Now.AddDays(1d) > date)
				{
					grid[5, row].Style.BackColor = Color.Tomato;
				}
			}
			grid[6, row].Value = string.Concat(reader[TextLookup.Get(-690247156)]);
			grid[7, row].Value = string.Concat(reader[TextLookup.Get(-690246980)]);
			grid[8, row].Value = string.Concat(reader[TextLookup.Get(-690246995)]);
			grid[9, row].Value = string.Concat(reader[TextLookup.Get(-690247028)]);
		}
		reader.Close();
		connection.Close();
		moreButton.Visible = count >= pageSize;
		while (row > 0)
		{
			row--;
			grid.Rows.RemoveAt(0);
		}
		if (grid.RowCount > 0)
		{
			grid.CurrentCell = grid[3, grid.RowCount - 1];
		}
		AppData.SetWaitCursor(false);
		rowCountTextBox.Text = grid.RowCount.ToString();
		AppData.ShowProgress(this, 0);
	}

	private void OnControlLoad(object sender, EventArgs args)
	{
		BackColor = AppData.BackgroundColor;
		grid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
		startTimer.Enabled = true;
		GridExtensions.SetNonPublicGridFlag(grid, true);
		siteComboBox.Location = siteButton.Location;
		siteComboBox.SendToBack();
		siteComboBox.Visible = false;
		siteButton.Visible = AppData.MultiSiteEnabled;
	}

	private void OnGridCellClick(object sender, DataGridViewCellEventArgs args)
	{
		int rowIndex = args.RowIndex;
		if (rowIndex < 0)
		{
			return;
		}
		if (string.Concat(grid[args.ColumnIndex, rowIndex].Value) == TextLookup.Get(-690253701))
		{
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.Rows[rowIndex].Selected = true;
			rowMenu.Show(Control.MousePosition.X + 15, Control.MousePosition.Y + 15);
			if (AppData.CurrentUser.Level < 2)
			{
				editMenuItem.Enabled = false;
			}
			if (AppData.CurrentUser.Level < 2)
			{
				openMenuItem.Text = TextLookup.Get(-690253721);
				deleteMenuItem.Enabled = false;
				closeMenuItem.Enabled = false;
			}
		}
	}

	private void OnOpenClick(object sender, EventArgs args)
	{
		string number = string.Concat(grid[3, grid.CurrentRow.Index].Value);
		int recordId = (int)AppData.ToNumber(string.Concat(grid[2, grid.CurrentRow.Index].Value));
		foreach (Label tab in AppData.MainWindow.TabLabels)
		{
			if (tab != null && tab.Text == TextLookup.Get(-690238586) + number)
			{
				MessageBox.Show(TextLookup.Get(-690271087) + number + TextLookup.Get(-690274271));
				return;
			}
		}
		DetailOverlay overlay = new DetailOverlay(3);
		Controls.Add(overlay);
		overlay.BringToFront();
		overlay.Size = Size;
		overlay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		overlay.ShowDocument(recordId);
	}

	private void OnCloseClick(object sender, EventArgs args)
	{
		int tabCount = mainForm.TabLabels.Length;
		string number = string.Concat(grid[3, grid.CurrentRow.Index].Value);
		string tabText = TextLookup.Get(-690238586) + number;
		for (int index = 1; index < tabCount; index++)
		{
			if (mainForm.TabLabels[index].Text == tabText)
			{
				MessageBox.Show(TextLookup.Get(-690272994) + tabText + TextLookup.Get(-690227540));
				return;
			}
		}
		int recordId = (int)AppData.ToNumber(string.Concat(grid[2, grid.CurrentRow.Index].Value));
		if (MessageBox.Show(TextLookup.Get(-690270981), TextLookup.Get(-690310606) + number + TextLookup.Get(-690310625), MessageBoxButtons.YesNo) != DialogResult.Yes)
		{
			return;
		}
		CloseOrDeleteRecord(recordId, false);
	}

	private void OnGridColumnWidthChanged(object sender, DataGridViewColumnEventArgs args)
	{
		if (!AppData.IsLoadingLayout())
		{
			AppData.SaveColumnWidth(this, grid, args.Column.HeaderText, args.Column.Width);
		}
	}

	private void CloseOrDeleteRecord(int recordId, bool delete)
	{
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = TextLookup.Get(-690310635) + recordId;
		try
		{
			command.ExecuteNonQuery();
		}
		catch (Exception ex)
		{
			connection.Close();
			MessageBox.Show("The document could not be deleted: " + ex.Message);
			return;
		}
		connection.Close();
		AppData.UpdatePurchaseOrderTotals(recordId);
		grid.Rows.RemoveAt(grid.CurrentRow.Index);
		if (!delete)
		{
			return;
		}
		connection.Open();
		command.CommandText = TextLookup.Get(-690310566) + recordId;
		DbDataReader reader = command.ExecuteReader();
		if (reader.Read())
		{
			string number = string.Concat(reader[TextLookup.Get(-690238469)]).Replace("'", "''");
			reader.Close();
			command.CommandText = "UPDATE purchaseOrders SET po_closed=1 WHERE po_number='" + number + "'";
			command.ExecuteNonQuery();
			foreach (int documentId in AppData.ReadIds(command, "SELECT po_id FROM purchaseOrders WHERE po_id<>" + recordId + " AND po_number='" + number + "'"))
			{
				AppData.UpdatePurchaseOrderTotals(documentId);
			}
			command.CommandText = TextLookup.Get(-690310492) + number + TextLookup.Get(-690241974);
			command.ExecuteNonQuery();
			command.CommandText = TextLookup.Get(-690310412) + number + TextLookup.Get(-690241974);
			command.ExecuteNonQuery();
		}
		else
		{
			reader.Close();
		}
		connection.Close();
		lastRecordId = 999999999;
		LoadRecords();
	}

	private void OnDeleteClick(object sender, EventArgs args)
	{
		int tabCount = mainForm.TabCount;
		int rowIndex = grid.CurrentRow.Index;
		string tabText = TextLookup.Get(-690238586) + grid[3, rowIndex].Value;
		for (int index = 1; index < tabCount + 1; index++)
		{
			if (mainForm.TabLabels[index].Text == tabText)
			{
				MessageBox.Show(TextLookup.Get(-690272713) + tabText + TextLookup.Get(-690227540));
				return;
			}
		}
		if (MessageBox.Show(TextLookup.Get(-690310457), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
		{
			return;
		}
		int recordId = (int)AppData.ToNumber(string.Concat(grid[2, grid.CurrentRow.Index].Value));
		CloseOrDeleteRecord(recordId, true);
	}

	private void OnRowMenuOpening(object sender, CancelEventArgs args)
	{
	}

	private void OnEditClick(object sender, EventArgs args)
	{
		int recordId = (int)AppData.ToNumber(string.Concat(grid[2, grid.CurrentRow.Index].Value));
		string tabText = TextLookup.Get(-690238586) + grid[3, grid.CurrentRow.Index].Value;
		foreach (Label tab in AppData.MainWindow.TabLabels)
		{
			if (tab != null && tab.Text == tabText)
			{
				MessageBox.Show(TextLookup.Get(-690310400) + tabText + TextLookup.Get(-690272094));
				return;
			}
		}
		EditPanel panel = new EditPanel(recordId, 0);
		Controls.Add(panel);
		panel.BringToFront();
		panel.Size = Size;
		panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		AppData.SetCaption(tabText);
		panel.SupplierName = string.Concat(grid[6, grid.CurrentRow.Index].Value);
	}

	private void OnMoreClick(object sender, EventArgs args)
	{
		LoadRecords();
	}

	private void OnSiteButtonClick(object sender, EventArgs args)
	{
		ShowSiteList();
	}

	private void ShowSiteList()
	{
		siteComboBox.Items.Clear();
		for (int index = 0; index < AppData.SiteNames.Count; index++)
		{
			siteComboBox.Items.Add(AppData.SiteNames[index]);
		}
		if (siteComboBox.Items.Count > 1)
		{
			siteComboBox.DroppedDown = true;
		}
	}

	private void OnRefreshClick(object sender, EventArgs args)
	{
		OnStartTimerTick(null, null);
	}

	private void OnSiteSelectionCommitted(object sender, EventArgs args)
	{
		AppData.SetSiteButtonText(siteButton, siteComboBox.Text);
		siteId = AppData.SiteIds[siteComboBox.SelectedIndex];
		siteComboBox.Visible = false;
		lastRecordId = 999999999;
		OnMoreClick(null, null);
	}

	private void OnSiteComboBoxLeave(object sender, EventArgs args)
	{
		siteComboBox.Visible = false;
	}

	private void OnPrintClick(object sender, EventArgs args)
	{
		if (grid.RowCount < 1)
		{
			MessageBox.Show(TextLookup.Get(-690252125));
			return;
		}
		AppData.ShowProgress(this, 1, printButton.Location);
		bool buttonColumnVisible = grid.Columns[1].Visible;
		grid.Columns[1].Visible = false;
		AppData.PrintGrid(grid, string.Empty, string.Empty);
		grid.Columns[1].Visible = buttonColumnVisible;
		AppData.ShowProgress(this, 1, printButton.Location);
	}
}
