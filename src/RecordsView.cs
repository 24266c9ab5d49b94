/*
 * Shows, for one site, a stock-shortage grid: rows from a first query each lower an item's running
 * balance, and when a date filter is set, rows from a second query raise it. RefreshButton_Click
 * fills the grid and sorts it with RowComparer, then CalculateBalances works on the sorted rows.
 * It computes per-item balances, flags shortages, can drop items that never go short and inserts
 * item header rows. itemIds and itemStocks are parallel lists built during the fill that
 * CalculateBalances reads back. Marks toggled in column 14 are written by SaveButton_Click, and
 * column order and widths are persisted through AppData timers and events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

public sealed class RecordsView : UserControl
{
	/// <summary>
	/// Orders rows by the column 2 text, then by the column 12 tick value, then by the column 0 id.
	/// All keys are compared as strings.
	/// </summary>
	private sealed class RowComparer : IComparer
	{
		/// <summary>
		/// Every comparison result is multiplied by this. Descending sets -1, Ascending sets 1, and
		/// SortOrder.None leaves the current value.
		/// </summary>
		private static int direction = 1;

		public RowComparer(SortOrder order)
		{
			if (order == SortOrder.Descending)
			{
				direction = -1;
			}
			else if (order == SortOrder.Ascending)
			{
				direction = 1;
			}
		}

		public int Compare(object x, object y)
		{
			DataGridViewRow first = (DataGridViewRow)x;
			DataGridViewRow second = (DataGridViewRow)y;
			// Ticks for the years 2001 to 2048 all have 18 digits, so comparing column 12 as
			// strings gives the same order as comparing the numbers.
			int result = string.Compare(string.Concat(first.Cells[2].Value), string.Concat(second.Cells[2].Value));
			if (result == 0)
			{
				result = string.Compare(string.Concat(first.Cells[12].Value), string.Concat(second.Cells[12].Value));
			}
			if (result == 0)
			{
				result = string.Compare(string.Concat(first.Cells[0].Value), string.Concat(second.Cells[0].Value));
			}
			return result * direction;
		}
	}

	private IContainer components;

	private DataGridView grid;

	private Button refreshButton;

	private Button closeButton;

	private Button optionsButton;

	private Label titleLabel;

	private Panel toolPanel;

	private Button printButton;

	private Button exportButton;

	private Button mailButton;

	private Button saveButton;

	private Panel datePanel;

	private Label dateLabel;

	private DateTimePicker datePicker;

	private ContextMenuStrip optionsMenu;

	private ToolStripMenuItem shortagesMenuItem;

	private TextBox dateTextBox;

	private System.Windows.Forms.Timer loadTimer;

	private Button clearDateButton;

	private System.Windows.Forms.Timer columnSaveTimer;

	/// <summary>
	/// Captured when the view is built and restored by CloseButton_Click, unless the parent takes
	/// the active-page close path.
	/// </summary>
	private string previousCaption = AppData.GetCaption();

	/// <summary>
	/// Zero (the default constructor) means no job filter. A positive value adds the job filter,
	/// hides the date and text columns and shows the stock column.
	/// </summary>
	private int jobId;

	private int siteId = AppData.CurrentSiteId;

	/// <summary>
	/// Item ids whose first-query flag field was above zero. A shortage row for one of these items
	/// starts with the checked image.
	/// </summary>
	private List<int> flaggedItems = new List<int>();

	/// <summary>
	/// Parallel to itemStocks: index i of both lists describes one item. Only the first row of each
	/// item in the first query adds an entry.
	/// </summary>
	private List<int> itemIds = new List<int>();

	private List<double> itemStocks = new List<double>();

	/// <summary>
	/// Toggled by each click on the column 13 header, and decides whether that click checks or
	/// unchecks every marked row.
	/// </summary>
	private bool allChecked;

	public RecordsView()
	{
		InitializeComponent();
	}

	public RecordsView(int jobId, int siteId)
	{
		InitializeComponent();
		this.jobId = jobId;
		this.siteId = siteId;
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
		refreshButton = new Button();
		closeButton = new Button();
		optionsButton = new Button();
		titleLabel = new Label();
		toolPanel = new Panel();
		printButton = new Button();
		exportButton = new Button();
		mailButton = new Button();
		saveButton = new Button();
		datePanel = new Panel();
		clearDateButton = new Button();
		dateTextBox = new TextBox();
		dateLabel = new Label();
		datePicker = new DateTimePicker();
		optionsMenu = new ContextMenuStrip(components);
		shortagesMenuItem = new ToolStripMenuItem();
		loadTimer = new System.Windows.Forms.Timer(components);
		columnSaveTimer = new System.Windows.Forms.Timer(components);
		((ISupportInitialize)grid).BeginInit();
		toolPanel.SuspendLayout();
		datePanel.SuspendLayout();
		optionsMenu.SuspendLayout();
		SuspendLayout();
		grid.AllowUserToAddRows = false;
		grid.AllowUserToDeleteRows = false;
		grid.AllowUserToOrderColumns = true;
		grid.AllowUserToResizeRows = false;
		grid.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		grid.Location = new Point(3, 35);
		grid.Name = TextLookup.Get(-690253208);
		grid.RowHeadersVisible = false;
		grid.Size = new Size(680, 397);
		grid.TabIndex = 0;
		grid.CellClick += Grid_CellClick;
		grid.ColumnDisplayIndexChanged += Grid_ColumnDisplayIndexChanged;
		grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
		refreshButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		refreshButton.Location = new Point(644, 13);
		refreshButton.Name = TextLookup.Get(-690244651);
		refreshButton.Size = new Size(39, 20);
		refreshButton.TabIndex = 1;
		refreshButton.Text = TextLookup.Get(-690240514);
		refreshButton.UseVisualStyleBackColor = true;
		refreshButton.Click += RefreshButton_Click;
		closeButton.BackColor = Color.White;
		closeButton.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		closeButton.ForeColor = Color.White;
		closeButton.Image = ImageResources.CloseImage();
		closeButton.Location = new Point(3, 3);
		closeButton.Name = TextLookup.Get(-690243982);
		closeButton.Size = new Size(36, 29);
		closeButton.TabIndex = 104;
		closeButton.TextAlign = ContentAlignment.MiddleLeft;
		closeButton.UseVisualStyleBackColor = false;
		closeButton.Click += CloseButton_Click;
		optionsButton.BackColor = Color.White;
		optionsButton.Image = ImageResources.MenuImage();
		optionsButton.Location = new Point(41, 3);
		optionsButton.Name = TextLookup.Get(-690253295);
		optionsButton.Size = new Size(42, 29);
		optionsButton.TabIndex = 106;
		optionsButton.UseVisualStyleBackColor = false;
		optionsButton.Click += OptionsButton_Click;
		titleLabel.AutoSize = true;
		titleLabel.BackColor = Color.FromArgb(72, 138, 199);
		titleLabel.BorderStyle = BorderStyle.FixedSingle;
		titleLabel.Font = new Font(TextLookup.Get(-690244811), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		titleLabel.ForeColor = Color.White;
		titleLabel.Location = new Point(86, 4);
		titleLabel.Name = TextLookup.Get(-690240523);
		titleLabel.Padding = new Padding(5);
		titleLabel.Size = new Size(12, 27);
		titleLabel.TabIndex = 105;
		titleLabel.TextAlign = ContentAlignment.MiddleLeft;
		toolPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		toolPanel.Controls.Add(printButton);
		toolPanel.Controls.Add(exportButton);
		toolPanel.Controls.Add(mailButton);
		toolPanel.Controls.Add(saveButton);
		toolPanel.Location = new Point(686, 35);
		toolPanel.Name = TextLookup.Get(-690234979);
		toolPanel.Size = new Size(47, 202);
		toolPanel.TabIndex = 107;
		printButton.BackColor = Color.White;
		printButton.Image = ImageResources.PrintImage();
		printButton.Location = new Point(2, 0);
		printButton.Name = TextLookup.Get(-690235317);
		printButton.Size = new Size(44, 44);
		printButton.TabIndex = 21;
		printButton.UseVisualStyleBackColor = false;
		printButton.Click += PrintButton_Click;
		exportButton.BackColor = Color.White;
		exportButton.Image = ImageResources.ExportImage();
		exportButton.Location = new Point(2, 50);
		exportButton.Name = TextLookup.Get(-690235222);
		exportButton.Size = new Size(44, 44);
		exportButton.TabIndex = 20;
		exportButton.UseVisualStyleBackColor = false;
		exportButton.Click += ExportButton_Click;
		mailButton.BackColor = Color.White;
		mailButton.Image = ImageResources.ExportAllImage();
		mailButton.Location = new Point(2, 101);
		mailButton.Name = TextLookup.Get(-690235257);
		mailButton.Size = new Size(44, 44);
		mailButton.TabIndex = 22;
		mailButton.UseVisualStyleBackColor = false;
		mailButton.Click += ExportButton_Click;
		saveButton.BackColor = Color.White;
		saveButton.Enabled = false;
		saveButton.Image = ImageResources.SaveImage();
		saveButton.Location = new Point(2, 151);
		saveButton.Name = TextLookup.Get(-690240544);
		saveButton.Size = new Size(44, 44);
		saveButton.TabIndex = 32;
		saveButton.UseVisualStyleBackColor = false;
		saveButton.Click += SaveButton_Click;
		datePanel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		datePanel.Controls.Add(clearDateButton);
		datePanel.Controls.Add(dateTextBox);
		datePanel.Controls.Add(dateLabel);
		datePanel.Controls.Add(datePicker);
		datePanel.Location = new Point(503, 0);
		datePanel.Name = TextLookup.Get(-690240564);
		datePanel.Size = new Size(135, 34);
		datePanel.TabIndex = 108;
		clearDateButton.BackColor = Color.White;
		clearDateButton.FlatStyle = FlatStyle.Flat;
		clearDateButton.Location = new Point(83, 13);
		clearDateButton.Name = TextLookup.Get(-690241477);
		clearDateButton.Size = new Size(18, 20);
		clearDateButton.TabIndex = 111;
		clearDateButton.Text = TextLookup.Get(-690244803);
		clearDateButton.UseVisualStyleBackColor = false;
		clearDateButton.Click += ClearDateButton_Click;
		dateTextBox.Location = new Point(3, 13);
		dateTextBox.Name = TextLookup.Get(-690241496);
		dateTextBox.Size = new Size(98, 20);
		dateTextBox.TabIndex = 110;
		dateTextBox.TextChanged += DateTextBox_TextChanged;
		dateTextBox.KeyDown += DateTextBox_KeyDown;
		dateLabel.AutoSize = true;
		dateLabel.Location = new Point(0, 0);
		dateLabel.Name = TextLookup.Get(-690236219);
		dateLabel.Size = new Size(81, 13);
		dateLabel.TabIndex = 1;
		dateLabel.Text = TextLookup.Get(-690241510);
		datePicker.Format = DateTimePickerFormat.Short;
		datePicker.Location = new Point(3, 13);
		datePicker.Name = TextLookup.Get(-690241533);
		datePicker.Size = new Size(131, 20);
		datePicker.TabIndex = 0;
		datePicker.ValueChanged += DatePicker_ValueChanged;
		optionsMenu.Items.AddRange(new ToolStripItem[1] { shortagesMenuItem });
		optionsMenu.Name = TextLookup.Get(-690253271);
		optionsMenu.Size = new Size(192, 26);
		shortagesMenuItem.Checked = true;
		shortagesMenuItem.CheckState = CheckState.Checked;
		shortagesMenuItem.Name = TextLookup.Get(-690241422);
		shortagesMenuItem.Size = new Size(191, 22);
		shortagesMenuItem.Text = TextLookup.Get(-690241464);
		shortagesMenuItem.Click += ShortagesMenuItem_Click;
		loadTimer.Tick += LoadTimer_Tick;
		columnSaveTimer.Interval = 1000;
		columnSaveTimer.Tick += ColumnSaveTimer_Tick;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(datePanel);
		base.Controls.Add(toolPanel);
		base.Controls.Add(closeButton);
		base.Controls.Add(optionsButton);
		base.Controls.Add(titleLabel);
		base.Controls.Add(refreshButton);
		base.Controls.Add(grid);
		base.Name = TextLookup.Get(-690241364);
		base.Size = new Size(736, 435);
		base.Load += RecordsView_Load;
		((ISupportInitialize)grid).EndInit();
		toolPanel.ResumeLayout(performLayout: false);
		datePanel.ResumeLayout(performLayout: false);
		datePanel.PerformLayout();
		optionsMenu.ResumeLayout(performLayout: false);
		ResumeLayout(performLayout: false);
		PerformLayout();
	}

	private void RefreshButton_Click(object sender, EventArgs e)
	{
		// A filter date that is set but not in the future aborts the load. This matches the check
		// in DatePicker_ValueChanged.
		if (dateTextBox.Text != string.Empty && datePicker.Value <= DateTime.Now)
		{
			MessageBox.Show(TextLookup.Get(-690241382));
			return;
		}
		AppData.SetWaitCursor(true);
		// The lists are cleared together so that indexes in itemIds and itemStocks stay aligned
		// for the new rows.
		itemIds.Clear();
		itemStocks.Clear();
		flaggedItems.Clear();
		grid.Rows.Clear();
		// Column roles: 0 row id, 1 item id, 2 to 5 item text, 6 date, 7 prefixed text, 8 stock, 9
		// quantity subtracted, 10 quantity added, 11 running balance, 12 sort ticks, 13 check
		// image, 14 mark text, 15 lead days, 16 order-before date, 17 hidden text.
		grid.ColumnCount = 18;
		grid.Columns[0].Visible = false;
		grid.Columns[1].Visible = false;
		grid.Columns[6].HeaderText = TextLookup.Get(-690241312);
		grid.Columns[6].ReadOnly = true;
		grid.Columns[2].HeaderText = TextLookup.Get(-690241329);
		grid.Columns[2].Width = 100;
		grid.Columns[2].ReadOnly = true;
		grid.Columns[3].HeaderText = TextLookup.Get(-690232304);
		grid.Columns[3].Width = 200;
		grid.Columns[3].ReadOnly = true;
		grid.Columns[4].HeaderText = TextLookup.Get(-690248210);
		grid.Columns[4].Width = 200;
		grid.Columns[4].ReadOnly = true;
		grid.Columns[5].HeaderText = TextLookup.Get(-690241344);
		grid.Columns[5].Width = 200;
		grid.Columns[5].ReadOnly = true;
		grid.Columns[7].HeaderText = TextLookup.Get(-690241236);
		grid.Columns[7].Width = 200;
		grid.Columns[7].ReadOnly = true;
		grid.Columns[8].HeaderText = TextLookup.Get(-690241248);
		grid.Columns[8].Width = 60;
		grid.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		grid.Columns[8].ReadOnly = true;
		grid.Columns[9].HeaderText = TextLookup.Get(-690241265);
		grid.Columns[9].Width = 50;
		grid.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		grid.Columns[9].ReadOnly = true;
		grid.Columns[10].HeaderText = TextLookup.Get(-690241157);
		grid.Columns[10].Width = 50;
		grid.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		grid.Columns[10].ReadOnly = true;
		grid.Columns[11].HeaderText = TextLookup.Get(-690241177);
		grid.Columns[11].Width = 50;
		grid.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		grid.Columns[11].ReadOnly = true;
		grid.Columns[12].Visible = false;
		grid.Columns[13].HeaderText = TextLookup.Get(-690241191);
		grid.Columns[13].Width = 80;
		grid.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		grid.Columns[14].Visible = false;
		if (jobId > 0 && dateTextBox.Text == string.Empty)
		{
			grid.Columns[7].Visible = false;
			grid.Columns[6].Visible = false;
			grid.Columns[8].Visible = true;
			grid.Columns[10].Visible = false;
		}
		else
		{
			grid.Columns[7].Visible = true;
			grid.Columns[6].Visible = true;
			grid.Columns[8].Visible = false;
			grid.Columns[10].Visible = true;
		}
		grid.Columns[15].HeaderText = TextLookup.Get(-690241207);
		grid.Columns[15].Width = 50;
		grid.Columns[15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		grid.Columns[15].ReadOnly = true;
		grid.Columns[16].HeaderText = TextLookup.Get(-690241102);
		grid.Columns[16].Width = 80;
		grid.Columns[16].ReadOnly = true;
		grid.Columns[17].Visible = false;
		// Header sorting is turned off because the row order set by RowComparer is what
		// CalculateBalances depends on.
		AppData.SetColumnsSortable(grid, false);
		DbConnection dbConnection = AppData.CreateConnection();
		DbCommand dbCommand = AppData.CreateCommand(dbConnection);
		dbConnection.Open();
		string dateFilter = string.Empty;
		if (dateTextBox.Text != string.Empty)
		{
			dateFilter = TextLookup.Get(-690241121) + AppData.FormatSqlDate(datePicker.Value);
		}
		else
		{
			dateFilter = string.Empty;
		}
		string jobFilter = string.Empty;
		if (jobId > 0)
		{
			jobFilter = TextLookup.Get(-690241145) + jobId + TextLookup.Get(-690241044);
		}
		// The first query takes both site filters and the optional job and date filters.
		dbCommand.CommandText = TextLookup.Get(-690239542) + siteId + TextLookup.Get(-690240086) + jobFilter + TextLookup.Get(-690239607) + siteId + TextLookup.Get(-690239503) + dateFilter;
		DbDataReader dbDataReader = dbCommand.ExecuteReader();
		DateTime date = DateTime.Now;
		int row = 0;
		int itemId = 0;
		while (dbDataReader.Read())
		{
			grid.Rows.Add();
			grid[0, row].Value = (object)(int)AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690250061)]));
			itemId = (int)AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690257021)]));
			grid[1, row].Value = (object)itemId;
			grid[2, row].Value = (object)string.Concat(dbDataReader[TextLookup.Get(-690243853)]);
			grid[3, row].Value = (object)string.Concat(dbDataReader[TextLookup.Get(-690243869)]);
			grid[4, row].Value = (object)string.Concat(dbDataReader[TextLookup.Get(-690247156)]);
			grid[5, row].Value = (object)string.Concat(dbDataReader[TextLookup.Get(-690240023)]);
			grid[17, row].Value = (object)string.Concat(dbDataReader[TextLookup.Get(-690251923)]);
			grid[7, row].Value = TextLookup.Get(-690240041) + dbDataReader[TextLookup.Get(-690249890)];
			if (jobId > 0 && titleLabel.Text == string.Empty)
			{
				titleLabel.Text = TextLookup.Get(-690240052) + dbDataReader[TextLookup.Get(-690249890)];
			}
			grid[8, row].Value = (object)AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690251103)]));
			// The stock on an item's first row becomes its opening balance. Later rows for the
			// same item don't change it.
			if (itemIds.IndexOf(itemId) < 0)
			{
				itemIds.Add(itemId);
				itemStocks.Add(AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690251103)])));
			}
			grid[9, row].Value = (object)AppData.FormatValue(string.Concat(dbDataReader[TextLookup.Get(-690249906)]), TextLookup.Get(-690257793));
			DateTime.TryParse(string.Concat(dbDataReader[TextLookup.Get(-690249842)]), out date);
			if ((int)AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690238933)])) > 0)
			{
				flaggedItems.Add(itemId);
			}
			// Dates outside the years 2001 to 2048 are treated as missing: the cell is left blank
			// and today's date is used for sorting.
			if (date.Year > 2000 && date.Year < 2049)
			{
				grid[6, row].Value = (object)date.ToShortDateString();
			}
			else
			{
				grid[6, row].Value = (object)string.Empty;
				date = DateTime.Today;
			}
			grid[15, row].Value = (object)(int)AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690238949)]));
			// Columns 11 and 15 are placeholders here. CalculateBalances later overwrites column
			// 11 and clears or reformats column 15.
			grid[12, row].Value = (object)date.Ticks;
			grid[11, row].Value = (object)0;
			row = checked(row + 1);
		}
		dbDataReader.Close();
		// The second query runs only when a filter date is set, and only adds rows for items
		// already loaded by the first query.
		if (dateTextBox.Text != string.Empty)
		{
			dateFilter = TextLookup.Get(-690238962) + AppData.FormatSqlDate(datePicker.Value);
			dbCommand.CommandText = TextLookup.Get(-690238857) + " AND po_masterCompany=" + siteId + dateFilter;
			dbDataReader = dbCommand.ExecuteReader();
			double openQuantity = 0.0;
			double factor = 0.0;
			while (dbDataReader.Read())
			{
				itemId = (int)AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690238654)]));
				if (itemIds.IndexOf(itemId) > -1)
				{
					// The open amount is one field minus another. Rows whose result is zero or
					// less add nothing. For example, 10 minus 10 is skipped and 10 minus 4 keeps
					// 6.
					openQuantity = AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690238542)])) - AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690238554)]));
					if (openQuantity <= 0.0)
					{
						continue;
					}
					grid.Rows.Add();
					grid[0, row].Value = (object)(int)AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690252057)]));
					grid[1, row].Value = (object)itemId;
					grid[2, row].Value = (object)string.Concat(dbDataReader[TextLookup.Get(-690243853)]);
					grid[3, row].Value = (object)string.Concat(dbDataReader[TextLookup.Get(-690243869)]);
					grid[4, row].Value = (object)string.Concat(dbDataReader[TextLookup.Get(-690247156)]);
					grid[5, row].Value = (object)string.Concat(dbDataReader[TextLookup.Get(-690238571)]);
					grid[17, row].Value = (object)string.Concat(dbDataReader[TextLookup.Get(-690251923)]);
					grid[7, row].Value = (object)(TextLookup.Get(-690238586) + dbDataReader[TextLookup.Get(-690238469)]);
					// A factor below 0.0001 counts as 1, so an open amount of 6 with factor 0 adds
					// 6. With factor 2.5 it adds 15.
					factor = AppData.ToNumber(string.Concat(dbDataReader[TextLookup.Get(-690238484)]));
					if (factor < 0.0001)
					{
						factor = 1.0;
					}
					grid[10, row].Value = (object)(openQuantity * factor);
					DateTime.TryParse(string.Concat(dbDataReader[TextLookup.Get(-690238500)]), out date);
					if (date.Year > 2000 && date.Year < 2049)
					{
						grid[6, row].Value = (object)date.ToShortDateString();
					}
					else
					{
						grid[6, row].Value = (object)string.Empty;
						date = DateTime.Today;
					}
					// Dates on or before today are colored coral and moved to the picker value for
					// sorting, so these rows sort at the filter date.
					if (date <= DateTime.Today)
					{
						grid[6, row].Style.BackColor = Color.Coral;
						date = datePicker.Value;
					}
					if (date <= DateTime.Today)
					{
						date = datePicker.Value;
					}
					// The extra tick places this row after a first-query row that has exactly the
					// same tick value.
					grid[12, row].Value = (object)(date.Ticks + 1);
					grid[11, row].Value = (object)0;
					row = checked(row + 1);
				}
			}
			dbDataReader.Close();
		}
		dbConnection.Close();
		dbConnection.Dispose();
		// Must come before CalculateBalances: balances accumulate row by row and assume each
		// item's rows are contiguous and in date order.
		grid.Sort(new RowComparer(SortOrder.Ascending));
		CalculateBalances();
		AppData.LoadColumnWidths(this, grid);
		AppData.SetWaitCursor(false);
	}

	/// <summary>
	/// Walks the sorted rows and keeps a running balance per item. It marks the first row of each
	/// negative run, can drop items that never go negative, and adds a spacer and a header row
	/// above each item.
	/// </summary>
	private void CalculateBalances()
	{
		int row = 0;
		int itemId = 0;
		double balance = 0.0;
		int itemIndex = 0;
		bool shortageMarked = false;
		int leadDays = 0;
		DateTime orderBefore = DateTime.Now;
		while (row < grid.RowCount)
		{
			// A change of item id starts a new item, and its balance restarts from the matching
			// itemStocks entry.
			if (itemId != (int)AppData.ToNumber(string.Concat(grid[1, row].Value)))
			{
				shortageMarked = false;
				itemId = (int)AppData.ToNumber(string.Concat(grid[1, row].Value));
				itemIndex = itemIds.IndexOf(itemId);
				balance = itemStocks[itemIndex];
			}
			else
			{
				// Repeated rows of the same item have their text blanked. The later header pass
				// relies on this, because it finds an item's first row by a non-empty column 2.
				grid[2, row].Value = (object)string.Empty;
				grid[3, row].Value = (object)string.Empty;
				grid[4, row].Value = (object)string.Empty;
				grid[5, row].Value = (object)string.Empty;
			}
			balance -= AppData.ToNumber(string.Concat(grid[9, row].Value));
			// Rounding through QuantityFormat after each step keeps rounding noise from producing
			// small false negatives.
			balance = AppData.ToNumber(AppData.FormatValue(string.Concat(balance), AppData.QuantityFormat));
			balance += AppData.ToNumber(string.Concat(grid[10, row].Value));
			balance = AppData.ToNumber(AppData.FormatValue(string.Concat(balance), AppData.QuantityFormat));
			grid[11, row].Value = (object)balance;
			// Lead days are read and then cleared on every row. Only the first row of each
			// shortage run shows them again.
			leadDays = (int)AppData.ToNumber(string.Concat(grid[15, row].Value));
			grid[15, row].Value = (object)string.Empty;
			// shortageMarked limits the check image and order date to the first row of each
			// negative run. A balance that recovers resets the flag, so a later shortage is marked
			// again.
			if (balance < 0.0)
			{
				grid[11, row].Style.BackColor = Color.Coral;
				if (!shortageMarked)
				{
					shortageMarked = true;
					grid[13, row] = new DataGridViewImageCell();
					if (leadDays > 0)
					{
						grid[15, row].Value = (object)(string.Empty + leadDays);
					}
					// The order-before date is the row date minus lead days plus one. For example,
					// a date 10 days ahead with 3 lead days gives a date 6 days ahead. If the date
					// doesn't parse, TryParse sets DateTime.MinValue, which is then shown.
					if (DateTime.TryParse(string.Concat(grid[6, row].Value), out orderBefore))
					{
						orderBefore = orderBefore.AddDays(checked(-leadDays - 1));
					}
					grid[16, row].Value = (object)orderBefore.ToShortDateString();
					TimeSpan timeSpan = orderBefore - DateTime.Now;
					// TimeSpan.Days truncates. A gap of 5.5 days counts as 5 and shows orange. A
					// gap under one day, including a negative one, shows red with white text.
					if (timeSpan.Days < 7)
					{
						grid[16, row].Style.BackColor = Color.Orange;
					}
					if ((orderBefore - DateTime.Now).Days < 1)
					{
						grid[16, row].Style.BackColor = Color.Red;
						grid[16, row].Style.ForeColor = Color.White;
					}
					if (flaggedItems.IndexOf(itemId) > -1)
					{
						grid[13, row].Value = (object)ImageResources.CheckedImage();
						grid[14, row].Value = TextLookup.Get(-690251374);
					}
					else
					{
						grid[13, row].Value = (object)ImageResources.UncheckedImage();
						grid[14, row].Value = TextLookup.Get(-690238518);
					}
				}
			}
			else
			{
				shortageMarked = false;
			}
			checked
			{
				row++;
			}
		}
		// Shortages-only mode keeps every row of any item that goes negative at least once, and
		// removes all other items.
		if (shortagesMenuItem.Checked)
		{
			List<int> shortItems = new List<int>();
			for (row = 0; row < grid.RowCount; row = checked(row + 1))
			{
				if (AppData.ToNumber(string.Concat(grid[11, row].Value)) < 0.0)
				{
					shortItems.Add((int)AppData.ToNumber(string.Concat(grid[1, row].Value)));
				}
			}
			// Rows are removed from the end backwards, so RemoveAt doesn't shift rows that haven't
			// been checked yet.
			for (row = checked(grid.RowCount - 1); row > -1; row = checked(row + -1))
			{
				if (shortItems.IndexOf((int)AppData.ToNumber(string.Concat(grid[1, row].Value))) < 0)
				{
					grid.Rows.RemoveAt(row);
				}
			}
		}
		// Job mode without a date filter ends here and adds no header rows.
		if (jobId > 0 && dateTextBox.Text == string.Empty)
		{
			return;
		}
		string partNumber = string.Empty;
		string partName = string.Empty;
		string supplier = string.Empty;
		string supplierCode = string.Empty;
		int headerItemIndex = 0;
		checked
		{
			// Runs backwards, so rows inserted at an item's first row don't move rows that haven't
			// been visited. After the insert, the loop comes back to the spacer, which is skipped
			// because its column 2 is empty.
			for (row = grid.RowCount - 1; row > -1; row += -1)
			{
				if (string.Concat(grid[2, row].Value) != string.Empty)
				{
					itemId = (int)AppData.ToNumber(string.Concat(grid[1, row].Value));
					partNumber = string.Concat(grid[2, row].Value);
					partName = string.Concat(grid[3, row].Value);
					supplier = string.Concat(grid[4, row].Value);
					supplierCode = string.Concat(grid[5, row].Value);
					grid[2, row].Value = (object)string.Empty;
					grid[3, row].Value = (object)string.Empty;
					grid[4, row].Value = (object)string.Empty;
					grid[5, row].Value = (object)string.Empty;
					// Inserts two rows at the item's first row. The first becomes a 4 pixel spacer
					// and the second, reached by row++, becomes a beige header that takes the item
					// text and the opening stock.
					grid.Rows.Insert(row, 2);
					grid.Rows[row].Height = 4;
					grid.Rows[row].DefaultCellStyle.BackColor = grid.BackgroundColor;
					row++;
					headerItemIndex = itemIds.IndexOf(itemId);
					if (itemId > -1)
					{
						grid[11, row].Value = (object)itemStocks[headerItemIndex];
					}
					grid[2, row].Value = (object)partNumber;
					grid[3, row].Value = (object)partName;
					grid[4, row].Value = (object)supplier;
					grid[5, row].Value = (object)supplierCode;
					grid[7, row].Value = string.Empty;
					grid.Rows[row].DefaultCellStyle.BackColor = Color.Beige;
				}
			}
		}
	}

	/// <summary>
	/// Only clicks on column 13 count. A header click sets every marked row at once, and a cell
	/// click flips a row that has a mark. Both enable Save.
	/// </summary>
	private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
	{
		int rowIndex = e.RowIndex;
		if (e.ColumnIndex != 13)
		{
			return;
		}
		if (rowIndex == -1)
		{
			int row = 0;
			Bitmap image;
			string mark = TextLookup.Get(-690238518);
			if (!allChecked)
			{
				image = ImageResources.CheckedImage();
				mark = TextLookup.Get(-690251374);
				allChecked = true;
			}
			else
			{
				image = ImageResources.UncheckedImage();
				mark = TextLookup.Get(-690238518);
				allChecked = false;
			}
			checked
			{
				while (row < grid.RowCount)
				{
					if (string.Concat(grid[14, row].Value) != string.Empty)
					{
						grid[13, row].Value = (object)image;
						grid[14, row].Value = (object)mark;
					}
					row++;
				}
				saveButton.Enabled = true;
			}
		}
		else
		{
			// Rows without a mark in column 14 are not shortage-start rows, so clicks on them are
			// ignored.
			if (!(string.Concat(grid[14, rowIndex].Value) != string.Empty))
			{
				return;
			}
			if (string.Concat(grid[14, rowIndex].Value) == TextLookup.Get(-690251374))
			{
				grid[13, rowIndex].Value = (object)ImageResources.UncheckedImage();
				grid[14, rowIndex].Value = TextLookup.Get(-690238518);
			}
			else
			{
				grid[13, rowIndex].Value = (object)ImageResources.CheckedImage();
				grid[14, rowIndex].Value = TextLookup.Get(-690251374);
			}
			saveButton.Enabled = true;
		}
	}

	/// <summary>
	/// While Save is enabled, closing asks for confirmation first. The view then either closes the
	/// active page or restores the caption, refreshes a ReportPanel parent and removes and disposes
	/// itself.
	/// </summary>
	private void CloseButton_Click(object sender, EventArgs e)
	{
		if (saveButton.Enabled && MessageBox.Show(TextLookup.Get(-690238526), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
		{
			return;
		}
		if (Parent.Name == TextLookup.Get(-690248252))
		{
			AppData.MainWindow.CloseActivePage();
			return;
		}
		AppData.SetCaption(previousCaption);
		if (Parent.Name == TextLookup.Get(-690239463))
		{
			((ReportPanel)Parent).ShowAndRefresh();
		}
		Parent.Controls.Remove(this);
		Dispose();
	}

	/// <summary>
	/// The first load is left to loadTimer, so it runs after the Load event has returned.
	/// </summary>
	private void RecordsView_Load(object sender, EventArgs e)
	{
		GridExtensions.SetNonPublicGridFlag(grid, true);
		loadTimer.Enabled = true;
	}

	/// <summary>
	/// Runs one statement for the whole site, then one statement for each row whose column 14 holds
	/// the checked mark. An item with several shortage runs can have several marked rows, so its
	/// statement can run more than once.
	/// </summary>
	private void SaveButton_Click(object sender, EventArgs e)
	{
		AppData.BlinkControl(saveButton, 1);
		DbConnection dbConnection = AppData.CreateConnection();
		DbCommand dbCommand = AppData.CreateCommand(dbConnection);
		dbConnection.Open();
		int itemId = 0;
		int row = 0;
		string mark = string.Empty;
		dbCommand.CommandText = TextLookup.Get(-690239479) + siteId;
		dbCommand.ExecuteNonQuery();
		while (row < grid.RowCount)
		{
			mark = string.Concat(grid[14, row].Value);
			if (mark == TextLookup.Get(-690251374))
			{
				itemId = (int)AppData.ToNumber(string.Concat(grid[1, row].Value));
				dbCommand.CommandText = TextLookup.Get(-690239317) + itemId + TextLookup.Get(-690226672) + siteId;
				dbCommand.ExecuteNonQuery();
			}
			checked
			{
				row++;
			}
		}
		dbConnection.Close();
		dbConnection.Dispose();
		saveButton.Enabled = false;
	}

	/// <summary>
	/// Switching the filter reloads everything, because shortages-only mode removes rows from the
	/// grid.
	/// </summary>
	private void ShortagesMenuItem_Click(object sender, EventArgs e)
	{
		if (shortagesMenuItem.Checked)
		{
			shortagesMenuItem.Checked = false;
		}
		else
		{
			shortagesMenuItem.Checked = true;
		}
		RefreshButton_Click(null, null);
	}

	private void OptionsButton_Click(object sender, EventArgs e)
	{
		optionsMenu.Show(Control.MousePosition.X + 15, Control.MousePosition.Y + 15);
	}

	/// <summary>
	/// Column 13 is hidden during export so the image column is left out, then its earlier
	/// visibility is restored.
	/// </summary>
	private void ExportButton_Click(object sender, EventArgs e)
	{
		ExportForm exportForm = new ExportForm();
		Controls.Add(exportForm);
		exportForm.Top = 0;
		exportForm.Left = 0;
		exportForm.Visible = false;
		bool visible = grid.Columns[13].Visible;
		grid.Columns[13].Visible = false;
		// The last argument is true only when the click came from mailButton, whose Name is read
		// from the same lookup.
		exportForm.Export(grid, titleLabel.Text, TextLookup.Get(-690239262), true, ((Button)sender).Name == TextLookup.Get(-690235257));
		grid.Columns[13].Visible = visible;
	}

	/// <summary>
	/// Every key press is suppressed. The text can only be cleared by Delete, Backspace or the
	/// clear button, or set by the date picker.
	/// </summary>
	private void DateTextBox_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
		{
			dateTextBox.Text = string.Empty;
		}
		e.SuppressKeyPress = true;
	}

	/// <summary>
	/// Text that doesn't parse as a date is cleared, and an empty text turns the date filter off.
	/// </summary>
	private void DateTextBox_TextChanged(object sender, EventArgs e)
	{
		if (!DateTime.TryParse(dateTextBox.Text, out var _))
		{
			dateTextBox.Text = string.Empty;
		}
	}

	/// <summary>
	/// Only future dates reach the text box. Earlier picks show a message and leave the filter
	/// unchanged.
	/// </summary>
	private void DatePicker_ValueChanged(object sender, EventArgs e)
	{
		if (datePicker.Value <= DateTime.Now)
		{
			MessageBox.Show(TextLookup.Get(-690239283));
		}
		else
		{
			dateTextBox.Text = datePicker.Value.ToShortDateString();
		}
	}

	/// <summary>
	/// Runs once, because the timer turns itself off. Setting the picker a month ahead fires
	/// DatePicker_ValueChanged, which sets the date filter. Job mode then clears the filter before
	/// the first refresh.
	/// </summary>
	private void LoadTimer_Tick(object sender, EventArgs e)
	{
		loadTimer.Enabled = false;
		datePicker.Value = DateTime.Now.AddMonths(1);
		if (jobId > 0)
		{
			dateTextBox.Text = string.Empty;
		}
		RefreshButton_Click(null, null);
		AppData.LoadColumnOrder(Name, grid);
	}

	/// <summary>
	/// Printing needs at least one row. Column 13 is hidden while printing, and ShowProgress is
	/// called with the same arguments before and after.
	/// </summary>
	private void PrintButton_Click(object sender, EventArgs e)
	{
		if (grid.RowCount < 1)
		{
			MessageBox.Show(TextLookup.Get(-690252125));
			return;
		}
		AppData.ShowProgress(toolPanel, 1, printButton.Location);
		bool visible = grid.Columns[13].Visible;
		grid.Columns[13].Visible = false;
		AppData.PrintGrid(grid, string.Empty, string.Empty);
		grid.Columns[13].Visible = visible;
		AppData.ShowProgress(toolPanel, 1, printButton.Location);
	}

	private void ClearDateButton_Click(object sender, EventArgs e)
	{
		dateTextBox.Text = string.Empty;
	}

	/// <summary>
	/// Enabling the one-second timer gathers the reorders made before it ticks into one
	/// SaveColumnOrder call.
	/// </summary>
	private void Grid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
	{
		columnSaveTimer.Enabled = true;
	}

	private void ColumnSaveTimer_Tick(object sender, EventArgs e)
	{
		columnSaveTimer.Enabled = false;
		AppData.SaveColumnOrder(Name, grid);
	}

	/// <summary>
	/// Widths are not saved while AppData.IsLoadingLayout() returns true.
	/// </summary>
	private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
	{
		if (!AppData.IsLoadingLayout())
		{
			AppData.SaveColumnWidth(this, grid, e.Column.HeaderText, e.Column.Width);
		}
	}
}
