using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

// The code-behind of RecordManagerControl.Designer.cs: the editor of one customer order (mode 2 open,
// 4 edit, 5 a sub-record), shown over the page that opens it.
public sealed partial class RecordManagerControl
{
	private IContainer components;
	private DataGridView mainGrid;
	private TextBox bufferTextBoxA;
	private TextBox bufferTextBoxB;
	private Label selectionLabel;
	private Label numberLabel;
	private Label dateLabel;
	private TextBox numberTextBox;
	private TextBox referenceTextBox;
	private Label dueDateLabel;
	private DateTimePicker recordDatePicker;
	private DataGridView searchResultGrid;
	private Panel searchPanel;
	private Button searchCloseButton;
	private Button searchOptionButton;
	private Label searchFilterLabel;
	private ComboBox searchFilterComboBox;
	private Label searchTitleLabel;
	private Button searchApplyButton;
	private Label searchNameLabel;
	private Label searchCodeLabel;
	private TextBox searchNameTextBox;
	private TextBox searchCodeTextBox;
	private Timer refreshTimer;
	private ComboBox customerComboBox;
	private Panel placeholderPanel;
	private ContextMenuStrip lineMenu;
	private ToolStripMenuItem productionOrdersMenuItem;
	private ToolStripSeparator lineMenuSeparator;
	private ToolStripMenuItem deleteLineMenuItem;
	private Panel linkPanel;
	private Button linkAddButton;
	private Button linkSaveButton;
	private Label linkTitleLabel;
	private Button linkCloseButton;
	private DataGridView linkGrid;
	private ContextMenuStrip linkContextMenu;
	private ToolStripMenuItem linkOpenMenuItem;
	private ToolStripMenuItem linkCopyMenuItem;
	private ToolStripSeparator linkSeparator;
	private ToolStripMenuItem linkRemoveMenuItem;
	private DateTimePicker cellDatePicker;
	private PrintDialog printDialog;
	private PrintPreviewDialog printPreviewDialog;
	private PrintDocument printDocument;
	private Label referenceLabel;
	private Button referenceLookupButton;
	private TextBox partnerDisplayTextBox;
	private Label partnerLabel;
	private DateTimePicker headerDatePicker;
	private Label headerDateLabel;
	private Label partnerNameLabel;
	private TextBox invoiceNumberTextBox;
	private Button invoiceNumberButton;
	private DateTimePicker invoiceDatePicker;
	private Label invoiceDateLabel;
	private Panel headerPanel;
	private TextBox hiddenIdTextBox;
	private TextBox partnerCodeTextBox;
	private Panel partnerPanel;
	private Button partnerDetailsButton;
	private Button headerApplyButton;
	private Panel totalsPanel;
	private CheckBox totalsCheckBox;
	private TextBox ratePercentTextBox;
	private TextBox grandTotalTextBox;
	private TextBox rateAmountTextBox;
	private TextBox subtotalTextBox;
	private TextBox grandTotalCaptionTextBox;
	private TextBox rateCaptionTextBox;
	private TextBox subtotalCaptionTextBox;
	private Label percentLabel;
	private TextBox summaryTextBox;
	private Label statusLabel;
	private DateTimePicker dueDatePicker;
	private Panel recordInfoPanel;
	private Panel dueDatePanel;
	private TextBox dueDateTextBox;
	private Panel referencePanel;
	private TextBox referenceCodeTextBox;
	private Label titleLabel;
	private ContextMenuStrip optionsMenu;
	private ToolStripMenuItem showPricesMenuItem;
	private ToolStripSeparator optionsSeparator1;
	private ToolStripMenuItem exportMenuItem;
	private ToolStripMenuItem mailMenuItem;
	private ToolStripSeparator optionsSeparator2;
	private ToolStripMenuItem copyOrderMenuItem;
	private ToolStripSeparator optionsSeparator3;
	private ToolStripMenuItem saveMenuItem;
	private ToolStripMenuItem notesMenuItem;
	private ToolTip toolTip;
	private Button closeButton;
	private Button attachmentButton;
	private Button printListButton;
	private Button exportButton;
	private Button saveButton;
	private Button mailButton;
	private Button printButton;
	private Button deliveryNoteButton;
	private Panel confirmPanel;
	private Button confirmOkButton;
	private Button confirmCloseButton;
	private Label toolbarLabel;
	private Panel toolbarPanel;
	private Label attachmentLabel;
	private TextBox notesTextBox;
	private Panel selectorPanel;
	private Button selectorOkButton;
	private Label selectorLabel;
	private DropdownSelectorControl selectorDropdown;
	private TextBox selectorInfoTextBox;
	private Button notesCloseButton;
	private DateTimePicker rowDatePicker;
	private PictureBox bannerPictureBox;
	private Button optionsButton;
	private Button customerRefreshButton;
	private Button notesButton;
	private Button statusButton;

	private int mode;
	private int recordId;
	private int subRecordId;
	private bool loading;
	private string savedCaption = AppData.GetCaption();

	// Whether this user may change the order (or the delivery note) now; an order that is closed is only shown.
	private bool editable;
	private bool closedOrder;
	private bool computingTotals;
	private bool settingLine;
	private int customerId;
	private List<int> customerIds = new List<int>();
	// The lines removed since the last save, and the parts the saved lines had (their figures change too).
	private List<int> removedLineIds = new List<int>();
	private List<int> loadedItems = new List<int>();
	// The line the item search fills in, and the line whose production orders the linked list shows.
	private int searchRow = -1;
	private int linkRow = -1;
	// A delivery note: its number within the order; for a copy, the note it copies.
	private int despatchSeq;
	private int copySourceId;
	private int copySourceSeq;
	// The site a new delivery note takes its goods from (a copy: the site of the note it copies).
	private int despatchSite;
	// The print: the next line to print, and the customer's name and address; the left edges of the printed
	// columns (part number, description, quantity, price, amount, due date) as parts of the page's width.
	private static readonly float[] printColumnLefts = { 0, 0.19f, 0.44f, 0.57f, 0.71f, 0.85f, 1 };
	private int printRow;
	private List<string> printPartner = new List<string>();
	private AttachmentPanel attachmentPanel;
	private Dictionary<Control, int> bottomDistances = new Dictionary<Control, int>();

	public RecordManagerControl(int mode)
	{
		InitializeComponent();
		this.mode = mode;
		foreach (Control control in new Control[] { notesButton, notesTextBox, notesCloseButton, statusLabel, attachmentButton, attachmentLabel })
		{
			bottomDistances.Add(control, control.Parent.Height - control.Top);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	public void SetRecordId(int id)
	{
		recordId = id;
	}

	public void SetSubRecordId(int id)
	{
		subRecordId = id;
	}

	// A copy of the sub-record SourceCode ("0012-003") that saves as a new one.
	public bool IsCopy { get; set; }

	public string SourceCode { get; set; }

	// The attachments changed: the order can be saved.
	public void MarkDirty()
	{
		Header_Changed(null, null);
	}

	private void RecordManagerControl_Load(object sender, EventArgs e)
	{
		BackColor = AppData.BackgroundColor;
		mainGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
		linkGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
		searchResultGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
		GridExtensions.SetNonPublicGridFlag(mainGrid, true);
		// Mono draws no text in an auto-sized, bordered label with the default text rendering.
		titleLabel.UseCompatibleTextRendering = true;
		statusLabel.UseCompatibleTextRendering = true;
		refreshTimer.Enabled = true;
	}

	// The opener sets the ids after adding the editor, so the record loads on the timer. An error here must
	// not escape the tick: it is shown, and the editor stays read-only.
	private void RefreshTimer_Tick(object sender, EventArgs e)
	{
		refreshTimer.Enabled = false;
		try
		{
			LoadRecord();
		}
		catch (Exception ex)
		{
			loading = false;
			AppData.SetWaitCursor(false);
			editable = false;
			ApplyEditable();
			MessageBox.Show(ex.Message);
		}
	}

	// Loads the order's header, lines and notes (or the delivery note's), as the mode asks.
	private void LoadRecord()
	{
		loading = true;
		AppData.SetWaitCursor(true);
		removedLineIds.Clear();
		loadedItems.Clear();
		closedOrder = false;
		customerId = 0;
		SetUpGrid();
		recordDatePicker.Value = DateTime.Today;
		headerDatePicker.Value = DateTime.Today;
		invoiceDatePicker.Value = DateTime.Today;
		dueDatePicker.Format = DateTimePickerFormat.Custom;
		numberTextBox.Text = string.Empty;
		invoiceNumberTextBox.Text = string.Empty;
		notesTextBox.Text = string.Empty;
		double subtotal = 0;
		double percent = 0;
		double amount = 0;
		bool found = recordId < 1;
		DateTime date;
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		if (recordId > 0)
		{
			command.CommandText = "SELECT so_customer, so_ref, so_date, so_dueDate, so_closed, so_subtotal, so_vatPercent, so_vatAmount FROM soheaders WHERE so_id=" + recordId;
			DbDataReader reader = command.ExecuteReader();
			if (reader.Read())
			{
				found = true;
				customerId = AppData.ToInt(reader["so_customer"]);
				numberTextBox.Text = string.Concat(reader["so_ref"]);
				if (DateTime.TryParse(string.Concat(reader["so_date"]), out date))
				{
					recordDatePicker.Value = date;
				}
				if (DateTime.TryParse(string.Concat(reader["so_dueDate"]), out date) && date.Year > 2000 && date.Year < 2049)
				{
					dueDatePicker.Value = date;
					dueDatePicker.Format = DateTimePickerFormat.Short;
				}
				closedOrder = AppData.ToInt(reader["so_closed"]) != 0;
				subtotal = AppData.ToNumber(string.Concat(reader["so_subtotal"]));
				percent = AppData.ToNumber(string.Concat(reader["so_vatPercent"]));
				amount = AppData.ToNumber(string.Concat(reader["so_vatAmount"]));
			}
			reader.Close();
		}
		dueDateTextBox.Text = dueDatePicker.Format == DateTimePickerFormat.Short ? dueDatePicker.Value.ToShortDateString() : string.Empty;
		LoadCustomers(command);
		if (mode == 5)
		{
			LoadDespatch(command);
		}
		else
		{
			LoadLines(command);
		}
		string kind = mode == 5 ? "DSP" : "ORD";
		int notesId = mode == 5 ? subRecordId : recordId;
		if (notesId > 0)
		{
			command.CommandText = "SELECT notes FROM notes WHERE kind='" + kind + "' AND recordId=" + notesId;
			notesTextBox.Text = string.Concat(command.ExecuteScalar());
		}
		connection.Close();
		summaryTextBox.Text = AppData.FormatValue(SumOfLines(), AppData.CurrencyFormat);
		if (mode != 5 && recordId > 0 && (subtotal != 0 || amount != 0))
		{
			ShowTotals(subtotal, percent, amount);
		}
		else if (mode != 5 && recordId > 0)
		{
			ratePercentTextBox.Text = AppData.FormatValue(percent, TextLookup.Get(-690257793));
			Totals_TextChanged(summaryTextBox, EventArgs.Empty);
		}
		editable = found && !closedOrder && AccessLevel() >= 2;
		if (editable && mode != 5)
		{
			AddBlankLine();
		}
		titleLabel.Text = RecordTitle();
		ApplyEditable();
		AppData.LoadColumnWidths(this, mainGrid);
		AppData.SetWaitCursor(false);
		loading = false;
		saveButton.Enabled = IsCopy && editable;
		saveMenuItem.Enabled = saveButton.Enabled;
		deliveryNoteButton.Enabled = editable && mode != 5 && recordId > 0;
		if (!found)
		{
			MessageBox.Show(TextLookup.Get(-690250909) + recordId.ToString().PadLeft(4, '0') + " was not found.");
		}
	}

	// "Show / Edit" (mode 2) needs the right to manage orders, "Edit" (mode 4) the right to edit them, a
	// delivery note (mode 5) the right to edit.
	private int AccessLevel()
	{
		if (mode == 2)
		{
			return AppData.CurrentUser.Level;
		}
		return AppData.CurrentUser.Level;
	}

	private string OrderNumber()
	{
		return recordId.ToString().PadLeft(4, '0');
	}

	private string RecordTitle()
	{
		if (mode == 5)
		{
			if (IsCopy)
			{
				return "New delivery note of order " + OrderNumber() + " (copy of " + SourceCode + ")";
			}
			return "Delivery note " + OrderNumber() + "-" + despatchSeq.ToString().PadLeft(3, '0');
		}
		if (recordId < 1)
		{
			return "New order";
		}
		return TextLookup.Get(-690250909) + OrderNumber();
	}

	// Columns: 0 line id, 1 part id, 2 the line's menu, 3 part number, 4 description, 5 quantity, 6 price,
	// 7 amount, 8 due date, 9 delivered (a delivery note: ordered).
	private void SetUpGrid()
	{
		mainGrid.Rows.Clear();
		mainGrid.ColumnCount = 10;
		mainGrid.Columns[0].Visible = false;
		mainGrid.Columns[1].Visible = false;
		mainGrid.Columns[2].HeaderText = string.Empty;
		mainGrid.Columns[2].Width = 20;
		mainGrid.Columns[3].HeaderText = TextLookup.Get(-690252070);
		mainGrid.Columns[3].Width = 120;
		mainGrid.Columns[4].HeaderText = TextLookup.Get(-690244778);
		mainGrid.Columns[4].Width = 260;
		mainGrid.Columns[5].HeaderText = "Quantity";
		mainGrid.Columns[6].HeaderText = "Price";
		mainGrid.Columns[7].HeaderText = "Amount";
		mainGrid.Columns[9].HeaderText = mode == 5 ? "Ordered" : "Delivered";
		foreach (int column in new int[] { 5, 6, 7, 9 })
		{
			mainGrid.Columns[column].Width = 80;
			mainGrid.Columns[column].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			mainGrid.Columns[column].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		}
		mainGrid.Columns[8].HeaderText = TextLookup.Get(-690237069);
		mainGrid.Columns[8].Width = 90;
		mainGrid.Columns[8].DefaultCellStyle.Format = TextLookup.Get(-690252031);
		mainGrid.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		mainGrid.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		foreach (DataGridViewColumn column in mainGrid.Columns)
		{
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
		}
	}

	private void LoadCustomers(DbCommand command)
	{
		customerComboBox.Items.Clear();
		customerIds.Clear();
		command.CommandText = "SELECT id, name, code FROM customerAddress ORDER BY name";
		DbDataReader reader = command.ExecuteReader();
		while (reader.Read())
		{
			string code = string.Concat(reader["code"]);
			customerIds.Add(AppData.ToInt(reader["id"]));
			customerComboBox.Items.Add(string.Concat(reader["name"]) + (code == string.Empty ? string.Empty : " (" + code + ")"));
		}
		reader.Close();
		customerComboBox.SelectedIndex = customerIds.IndexOf(customerId);
	}

	private void LoadLines(DbCommand command)
	{
		if (recordId < 1)
		{
			return;
		}
		command.CommandText = "SELECT soi_id, soi_drawing, drw_number, drw_name, soi_qty, soi_price, soi_dueDate, soi_delivered FROM soitems JOIN drawings ON drw_id=soi_drawing WHERE soi_orderId=" + recordId + " ORDER BY soi_id";
		DbDataReader reader = command.ExecuteReader();
		while (reader.Read())
		{
			int row = AddLine(AppData.ToInt(reader["soi_id"]), AppData.ToInt(reader["soi_drawing"]), string.Concat(reader["drw_number"]), string.Concat(reader["drw_name"]), AppData.ToNumber(string.Concat(reader["soi_qty"])), AppData.ToNumber(string.Concat(reader["soi_price"])), reader["soi_dueDate"]);
			mainGrid[9, row].Value = AppData.FormatValue(AppData.ToNumber(string.Concat(reader["soi_delivered"])), AppData.QuantityFormat);
			loadedItems.Add(AppData.ToInt(reader["soi_drawing"]));
		}
		reader.Close();
	}

	// A delivery note: its dates, invoice and lines; a copy takes the lines of the note it copies, their
	// quantities negated (saving it takes that note's deliveries back: "Delete" in the delivery notes' list).
	private void LoadDespatch(DbCommand command)
	{
		int despatchId = subRecordId;
		if (IsCopy && copySourceId == 0)
		{
			copySourceId = subRecordId;
			subRecordId = 0;
		}
		if (IsCopy)
		{
			despatchId = copySourceId;
		}
		command.CommandText = "SELECT dsp_seq, dsp_date, dsp_invoiceId, dsp_invoiceDate, dsp_masterCompany, name, code FROM despatches JOIN soheaders ON so_id=dsp_orderId LEFT JOIN customerAddress ON id=so_customer WHERE dsp_id=" + despatchId;
		DbDataReader reader = command.ExecuteReader();
		DateTime date;
		if (reader.Read())
		{
			despatchSeq = AppData.ToInt(reader["dsp_seq"]);
			despatchSite = AppData.ToInt(reader["dsp_masterCompany"]);
			partnerCodeTextBox.Text = string.Concat(reader["code"]);
			partnerDisplayTextBox.Text = string.Concat(reader["name"]);
			if (!IsCopy)
			{
				if (DateTime.TryParse(string.Concat(reader["dsp_date"]), out date))
				{
					headerDatePicker.Value = date;
				}
				if (AppData.ToInt(reader["dsp_invoiceId"]) > 0)
				{
					invoiceNumberTextBox.Text = string.Concat(reader["dsp_invoiceId"]);
				}
				if (DateTime.TryParse(string.Concat(reader["dsp_invoiceDate"]), out date))
				{
					invoiceDatePicker.Value = date;
				}
			}
		}
		reader.Close();
		if (IsCopy)
		{
			copySourceSeq = despatchSeq;
		}
		command.CommandText = "SELECT soi_id, soi_drawing, drw_number, drw_name, dsl_qty, soi_price, soi_dueDate, soi_qty FROM despatchLines JOIN soitems ON soi_id=dsl_orderItem JOIN drawings ON drw_id=soi_drawing WHERE dsl_despatchId=" + despatchId + " ORDER BY dsl_id";
		reader = command.ExecuteReader();
		while (reader.Read())
		{
			int row = AddLine(AppData.ToInt(reader["soi_id"]), AppData.ToInt(reader["soi_drawing"]), string.Concat(reader["drw_number"]), string.Concat(reader["drw_name"]), (IsCopy ? -1 : 1) * AppData.ToNumber(string.Concat(reader["dsl_qty"])), AppData.ToNumber(string.Concat(reader["soi_price"])), reader["soi_dueDate"]);
			mainGrid[9, row].Value = AppData.FormatValue(AppData.ToNumber(string.Concat(reader["soi_qty"])), AppData.QuantityFormat);
		}
		reader.Close();
	}

	private int AddLine(int lineId, int itemId, string number, string name, double quantity, double price, object dueDate)
	{
		mainGrid.Rows.Add();
		int row = mainGrid.RowCount - 1;
		mainGrid.Rows[row].Cells[2] = new DataGridViewButtonCell();
		mainGrid[2, row].Value = TextLookup.Get(-690253701);
		mainGrid[0, row].Value = lineId;
		mainGrid[1, row].Value = itemId;
		mainGrid[3, row].Value = number;
		mainGrid[4, row].Value = name;
		mainGrid[5, row].Value = AppData.FormatValue(quantity, AppData.QuantityFormat);
		mainGrid[6, row].Value = AppData.FormatValue(price, AppData.CurrencyFormat);
		mainGrid[7, row].Value = AppData.FormatValue(quantity * price, AppData.CurrencyFormat);
		DateTime date;
		if (DateTime.TryParse(string.Concat(dueDate), out date) && date.Year > 2000 && date.Year < 2049)
		{
			mainGrid[8, row].Value = date;
		}
		return row;
	}

	// The empty line at the end that takes a new item.
	private void AddBlankLine()
	{
		mainGrid.Rows.Add();
		int row = mainGrid.RowCount - 1;
		mainGrid.Rows[row].Cells[2] = new DataGridViewButtonCell();
		mainGrid[2, row].Value = TextLookup.Get(-690253701);
		mainGrid[0, row].Value = 0;
		mainGrid[1, row].Value = 0;
	}

	private int ItemOf(int row)
	{
		return (int)AppData.ToNumber(string.Concat(mainGrid[1, row].Value));
	}

	private int LineCount()
	{
		int lines = 0;
		for (int row = 0; row < mainGrid.RowCount; row++)
		{
			if (ItemOf(row) > 0)
			{
				lines = lines + 1;
			}
		}
		return lines;
	}

	private double SumOfLines()
	{
		double sum = 0;
		for (int row = 0; row < mainGrid.RowCount; row++)
		{
			sum += AppData.ToNumber(string.Concat(mainGrid[7, row].Value));
		}
		return sum;
	}

	// The saved totals, shown without recomputing the VAT from them.
	private void ShowTotals(double subtotal, double percent, double amount)
	{
		computingTotals = true;
		subtotalTextBox.Text = AppData.FormatValue(subtotal, AppData.CurrencyFormat);
		ratePercentTextBox.Text = AppData.FormatValue(percent, TextLookup.Get(-690257793));
		rateAmountTextBox.Text = AppData.FormatValue(amount, AppData.CurrencyFormat);
		grandTotalTextBox.Text = AppData.FormatValue(subtotal + amount, AppData.CurrencyFormat);
		computingTotals = false;
	}

	// What this user may change now; a delivery note shows its header panel, and its lines only change
	// when it is a new copy.
	private void ApplyEditable()
	{
		bool orderEditable = editable && mode != 5;
		customerComboBox.Enabled = orderEditable;
		customerRefreshButton.Enabled = orderEditable;
		numberTextBox.ReadOnly = !orderEditable;
		recordDatePicker.Enabled = orderEditable;
		dueDatePicker.Visible = orderEditable;
		dueDateTextBox.Visible = !orderEditable;
		subtotalTextBox.ReadOnly = !orderEditable;
		ratePercentTextBox.ReadOnly = !orderEditable;
		rateAmountTextBox.ReadOnly = !orderEditable;
		notesTextBox.ReadOnly = !editable;
		referencePanel.Visible = false;
		notesButton.Visible = true;
		attachmentButton.Visible = mode != 5;
		statusLabel.Visible = closedOrder;
		statusLabel.Text = "Closed order: it can only be shown.";
		headerPanel.Visible = mode == 5;
		partnerPanel.Visible = mode == 5;
		headerDatePicker.Enabled = editable;
		invoiceDatePicker.Enabled = editable;
		invoiceNumberTextBox.ReadOnly = !editable;
		invoiceNumberButton.Enabled = editable;
		if (mode == 5 && mainGrid.Top < headerPanel.Bottom)
		{
			headerPanel.Left = mainGrid.Left;
			headerPanel.Top = mainGrid.Top;
			mainGrid.Height -= headerPanel.Height + 3;
			mainGrid.Top = headerPanel.Bottom + 3;
		}
		if (mode == 5)
		{
			totalsPanel.Visible = false;
			summaryTextBox.Visible = false;
		}
		// Mono leaves controls that were hidden when the editor was sized where the designer put them: they keep
		// their distance to the bottom here.
		foreach (KeyValuePair<Control, int> bottom in bottomDistances)
		{
			bottom.Key.Top = bottom.Key.Parent.Height - bottom.Value;
		}
	}

	private void Header_Changed(object sender, EventArgs e)
	{
		if (!loading && editable)
		{
			saveButton.Enabled = true;
			saveMenuItem.Enabled = true;
			deliveryNoteButton.Enabled = false;
		}
	}

	private void CloseButton_Click(object sender, EventArgs e)
	{
		if (saveButton.Enabled && MessageBox.Show("Close without saving the changes?", string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
		{
			return;
		}
		if (Parent.Name == TextLookup.Get(-690248252))
		{
			AppData.MainWindow.CloseActivePage();
			return;
		}
		if (Parent is RecordGridControl)
		{
			((RecordGridControl)Parent).ApplyPendingChanges();
		}
		else if (Parent is OrderListControl)
		{
			((OrderListControl)Parent).ActivateView();
		}
		else if (Parent is RecordGridPanel)
		{
			((RecordGridPanel)Parent).RefreshAndActivate();
		}
		AppData.SetCaption(savedCaption);
		Parent.Controls.Remove(this);
		Dispose();
	}

	private void OptionsButton_Click(object sender, EventArgs e)
	{
		optionsMenu.Show(MousePosition.X + 15, MousePosition.Y + 15);
	}

	private void NotesButton_Click(object sender, EventArgs e)
	{
		notesTextBox.Visible = true;
		notesCloseButton.Visible = true;
		notesTextBox.BringToFront();
		notesCloseButton.BringToFront();
	}

	private void NotesCloseButton_Click(object sender, EventArgs e)
	{
		notesTextBox.Visible = false;
		notesCloseButton.Visible = false;
	}

	private void NotesMenuItem_Click(object sender, EventArgs e)
	{
		NotesButton_Click(sender, e);
	}

	private void SearchCloseButton_Click(object sender, EventArgs e)
	{
		searchPanel.Visible = false;
	}

	private void LinkCloseButton_Click(object sender, EventArgs e)
	{
		linkPanel.Visible = false;
	}

	private void ConfirmCloseButton_Click(object sender, EventArgs e)
	{
		confirmPanel.Visible = false;
	}

	private void AttachmentButton_VisibleChanged(object sender, EventArgs e)
	{
		attachmentLabel.Visible = attachmentButton.Visible;
	}

	// The order's attached files, beside the toolbar; added and removed files are saved with the order.
	private void AttachmentButton_Click(object sender, EventArgs e)
	{
		if (attachmentPanel == null)
		{
			attachmentPanel = new AttachmentPanel(recordId, !editable, "ORD");
			attachmentPanel.BorderStyle = BorderStyle.FixedSingle;
			Controls.Add(attachmentPanel);
			attachmentPanel.Left = toolbarPanel.Left - attachmentPanel.Width - 4;
			attachmentPanel.Top = Math.Max(0, toolbarPanel.Top + attachmentButton.Top + attachmentButton.Height - attachmentPanel.Height);
			attachmentPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			attachmentPanel.Visible = false;
		}
		attachmentPanel.Visible = !attachmentPanel.Visible;
		attachmentPanel.BringToFront();
	}

	private void DueDatePicker_DropDown(object sender, EventArgs e)
	{
		dueDatePicker.Format = DateTimePickerFormat.Short;
	}

	// Delete or Backspace blanks the due date.
	private void DueDatePicker_KeyPress(object sender, KeyPressEventArgs e)
	{
		if (e.KeyChar == (char)8 || e.KeyChar == (char)127)
		{
			dueDatePicker.Format = DateTimePickerFormat.Custom;
			Header_Changed(sender, e);
		}
	}

	private void DueDatePicker_ValueChanged(object sender, EventArgs e)
	{
		Header_Changed(sender, e);
	}

	private void CellDatePicker_Leave(object sender, EventArgs e)
	{
		cellDatePicker.Visible = false;
	}

	private void RowDatePicker_Leave(object sender, EventArgs e)
	{
		rowDatePicker.Visible = false;
	}

	private void SearchTextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		if (e.KeyChar == (char)13)
		{
			SearchApplyButton_Click(sender, e);
		}
	}

	private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
	{
		if (!AppData.IsLoadingLayout())
		{
			AppData.SaveColumnWidth(this, (DataGridView)sender, e.Column.HeaderText, e.Column.Width);
		}
	}

	// Prints the list of lines.
	private void PrintListButton_Click(object sender, EventArgs e)
	{
		if (LineCount() < 1)
		{
			MessageBox.Show(TextLookup.Get(-690252125));
			return;
		}
		AppData.ShowProgress(this, 1, printListButton.Location);
		ShowLinesOnly(true);
		AppData.PrintGrid(mainGrid, titleLabel.Text, customerComboBox.Text);
		ShowLinesOnly(false);
		AppData.ShowProgress(this, 1, printListButton.Location);
	}

	// Exports the lines to a spreadsheet; Mail_Click is the variant that sends it by mail.
	private void Export_Click(object sender, EventArgs e)
	{
		ExportLines(false);
	}

	private void Mail_Click(object sender, EventArgs e)
	{
		ExportLines(true);
	}

	private void ExportLines(bool byMail)
	{
		ExportForm exportForm = new ExportForm();
		Controls.Add(exportForm);
		exportForm.Visible = false;
		ShowLinesOnly(true);
		exportForm.Export(mainGrid, titleLabel.Text + "\r\n" + customerComboBox.Text, string.Empty, true, byMail);
		ShowLinesOnly(false);
	}

	// For the printed and exported list: without the menu column and the empty line for a new item.
	private void ShowLinesOnly(bool linesOnly)
	{
		if (linesOnly)
		{
			mainGrid.CurrentCell = null;
		}
		mainGrid.Columns[2].Visible = !linesOnly;
		for (int row = 0; row < mainGrid.RowCount; row++)
		{
			if (ItemOf(row) < 1)
			{
				mainGrid.Rows[row].Visible = !linesOnly;
			}
		}
	}

	private void CustomerComboBox_SelectionChangeCommitted(object sender, EventArgs e)
	{
		customerId = SelectedCustomer();
		Header_Changed(sender, e);
	}

	private int SelectedCustomer()
	{
		return customerComboBox.SelectedIndex < 0 ? 0 : customerIds[customerComboBox.SelectedIndex];
	}

	// Reads the customers again (one may have been added in the address book meanwhile).
	private void CustomerRefreshButton_Click(object sender, EventArgs e)
	{
		customerId = SelectedCustomer();
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		LoadCustomers(command);
		connection.Close();
	}

	// The item search: by the start of the part number, a part of the description and the category.
	private void ShowSearch(int row)
	{
		searchRow = row;
		searchCodeTextBox.Text = string.Concat(mainGrid[3, row].Value);
		searchPanel.SetBounds(mainGrid.Left + 40, mainGrid.Top + 24, searchPanel.Width, Math.Max(110, mainGrid.Height - 30));
		searchPanel.Visible = true;
		searchPanel.BringToFront();
		if (searchFilterComboBox.Items.Count == 0)
		{
			LoadCategories();
		}
		searchCodeTextBox.Focus();
		if (searchCodeTextBox.Text != string.Empty)
		{
			SearchApplyButton_Click(null, null);
		}
		else
		{
			searchResultGrid.Rows.Clear();
		}
	}

	private void LoadCategories()
	{
		searchFilterComboBox.Items.Clear();
		searchFilterComboBox.Items.Add(string.Empty);
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = "SELECT DISTINCT drw_category FROM drawings WHERE drw_category<>'' ORDER BY drw_category";
		DbDataReader reader = command.ExecuteReader();
		while (reader.Read())
		{
			searchFilterComboBox.Items.Add(string.Concat(reader[0]));
		}
		connection.Close();
	}

	private void SearchApplyButton_Click(object sender, EventArgs e)
	{
		string code = searchCodeTextBox.Text.Trim();
		string name = searchNameTextBox.Text.Trim();
		string category = searchFilterComboBox.Text.Trim();
		if (code == string.Empty && name == string.Empty && category == string.Empty)
		{
			MessageBox.Show("Enter the start of a part number, a word of the description or a category.");
			return;
		}
		searchResultGrid.Rows.Clear();
		searchResultGrid.ColumnCount = 6;
		searchResultGrid.ReadOnly = true;
		searchResultGrid.Columns[0].Visible = false;
		searchResultGrid.Columns[1].HeaderText = TextLookup.Get(-690252070);
		searchResultGrid.Columns[1].Width = 120;
		searchResultGrid.Columns[2].HeaderText = TextLookup.Get(-690244778);
		searchResultGrid.Columns[2].Width = 220;
		searchResultGrid.Columns[3].HeaderText = TextLookup.Get(-690250954);
		searchResultGrid.Columns[3].Width = 100;
		searchResultGrid.Columns[4].HeaderText = "Price";
		searchResultGrid.Columns[4].Width = 80;
		searchResultGrid.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		searchResultGrid.Columns[5].Visible = false;
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = "SELECT drw_id, drw_number, drw_name, drw_category, drw_salesPrice FROM drawings WHERE drw_number LIKE '" + AppData.EscapeSql(code) + "%' AND drw_name LIKE '%" + AppData.EscapeSql(name) + "%'" + (category == string.Empty ? string.Empty : " AND drw_category='" + AppData.EscapeSql(category) + "'") + " ORDER BY drw_number LIMIT 500";
		DbDataReader reader = command.ExecuteReader();
		while (reader.Read())
		{
			searchResultGrid.Rows.Add(AppData.ToInt(reader["drw_id"]), string.Concat(reader["drw_number"]), string.Concat(reader["drw_name"]), string.Concat(reader["drw_category"]), AppData.FormatValue(AppData.ToNumber(string.Concat(reader["drw_salesPrice"])), AppData.CurrencyFormat), AppData.ToNumber(string.Concat(reader["drw_salesPrice"])));
		}
		connection.Close();
	}

	// The "..." button lists the categories there are.
	private void SearchOptionButton_Click(object sender, EventArgs e)
	{
		LoadCategories();
		searchFilterComboBox.DroppedDown = true;
	}

	private void SearchResultGrid_CellClick(object sender, DataGridViewCellEventArgs e)
	{
		if (e.RowIndex < 0 || searchRow < 0 || searchRow >= mainGrid.RowCount)
		{
			return;
		}
		SetLineItem(searchRow, (int)searchResultGrid[0, e.RowIndex].Value, string.Concat(searchResultGrid[1, e.RowIndex].Value), string.Concat(searchResultGrid[2, e.RowIndex].Value), (double)searchResultGrid[5, e.RowIndex].Value);
		searchPanel.Visible = false;
		mainGrid.CurrentCell = mainGrid[5, searchRow];
		mainGrid.Focus();
	}

	// Puts an item into a line (its price the item's sales price); the empty last line taken gets a new one.
	private void SetLineItem(int row, int itemId, string number, string name, double price)
	{
		settingLine = true;
		mainGrid[1, row].Value = itemId;
		mainGrid[3, row].Value = number;
		mainGrid[4, row].Value = name;
		if (AppData.ToNumber(string.Concat(mainGrid[5, row].Value)) == 0)
		{
			mainGrid[5, row].Value = AppData.FormatValue(1, AppData.QuantityFormat);
		}
		mainGrid[6, row].Value = AppData.FormatValue(price, AppData.CurrencyFormat);
		settingLine = false;
		UpdateAmount(row);
		if (row == mainGrid.RowCount - 1)
		{
			AddBlankLine();
		}
		Header_Changed(null, null);
	}

	private void UpdateAmount(int row)
	{
		double amount = AppData.ToNumber(string.Concat(mainGrid[5, row].Value)) * AppData.ToNumber(string.Concat(mainGrid[6, row].Value));
		settingLine = true;
		mainGrid[7, row].Value = AppData.FormatValue(amount, AppData.CurrencyFormat);
		settingLine = false;
		summaryTextBox.Text = AppData.FormatValue(SumOfLines(), AppData.CurrencyFormat);
	}

	// The sum of the lines is the total excluding VAT; the VAT amount follows the total and the rate; the
	// grand total is the two together. A VAT amount typed by hand is kept.
	private void Totals_TextChanged(object sender, EventArgs e)
	{
		if (computingTotals || loading && sender != summaryTextBox)
		{
			return;
		}
		computingTotals = true;
		if (sender == summaryTextBox)
		{
			subtotalTextBox.Text = summaryTextBox.Text;
		}
		double subtotal = AppData.ToNumber(subtotalTextBox.Text);
		if (sender != rateAmountTextBox)
		{
			rateAmountTextBox.Text = AppData.FormatValue(Math.Round(subtotal * AppData.ToNumber(ratePercentTextBox.Text) / 100, 2), AppData.CurrencyFormat);
		}
		grandTotalTextBox.Text = AppData.FormatValue(subtotal + AppData.ToNumber(rateAmountTextBox.Text), AppData.CurrencyFormat);
		computingTotals = false;
	}

	private void SubtotalTextBox_Leave(object sender, EventArgs e)
	{
		subtotalTextBox.Text = AppData.FormatValue(AppData.ToNumber(subtotalTextBox.Text), AppData.CurrencyFormat);
	}

	// Only the part number, quantity and price change, on lines this user may edit; a delivered line keeps
	// its part; a delivery note's lines change only in a new copy, and only their quantity.
	private void MainGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
	{
		int row = e.RowIndex;
		bool allowed = editable;
		if (mode == 5)
		{
			allowed = allowed && IsCopy && e.ColumnIndex == 5;
		}
		else if (e.ColumnIndex == 3)
		{
			allowed = allowed && AppData.ToNumber(string.Concat(mainGrid[9, row].Value)) == 0;
		}
		else if (e.ColumnIndex == 5 || e.ColumnIndex == 6)
		{
			allowed = allowed && ItemOf(row) > 0;
		}
		else
		{
			allowed = false;
		}
		e.Cancel = !allowed;
	}

	private void MainGrid_CellClick(object sender, DataGridViewCellEventArgs e)
	{
		int row = e.RowIndex;
		if (row < 0 || e.ColumnIndex < 0)
		{
			return;
		}
		if (e.ColumnIndex == 2)
		{
			mainGrid.CurrentCell = mainGrid[3, row];
			productionOrdersMenuItem.Enabled = mode != 5 && recordId > 0 && ItemOf(row) > 0;
			deleteLineMenuItem.Enabled = editable && mode != 5 && ItemOf(row) > 0;
			lineMenu.Show(MousePosition.X + 15, MousePosition.Y + 15);
		}
		else if (e.ColumnIndex == 3 && editable && mode != 5 && AppData.ToNumber(string.Concat(mainGrid[9, row].Value)) == 0)
		{
			ShowSearch(row);
		}
		else if (e.ColumnIndex == 8 && editable && mode != 5 && ItemOf(row) > 0)
		{
			mainGrid.CurrentCell = mainGrid[8, row];
			Rectangle cell = mainGrid.GetCellDisplayRectangle(8, row, false);
			cellDatePicker.Location = new Point(mainGrid.Left + cell.Left, mainGrid.Top + cell.Top);
			cellDatePicker.Value = mainGrid[8, row].Value is DateTime ? (DateTime)mainGrid[8, row].Value : DateTime.Today;
			cellDatePicker.Visible = true;
			cellDatePicker.BringToFront();
			cellDatePicker.Focus();
		}
	}

	// A part number typed into a line takes that part; an unknown one opens the search with it.
	private void MainGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
	{
		int row = e.RowIndex;
		if (loading || settingLine || row < 0)
		{
			return;
		}
		if (e.ColumnIndex == 3)
		{
			string number = string.Concat(mainGrid[3, row].Value).Trim();
			if (number == string.Empty)
			{
				return;
			}
			DbConnection connection = AppData.CreateConnection();
			DbCommand command = AppData.CreateCommand(connection);
			connection.Open();
			command.CommandText = "SELECT drw_id, drw_number, drw_name, drw_salesPrice FROM drawings WHERE drw_number='" + AppData.EscapeSql(number) + "' ORDER BY drw_id LIMIT 1";
			DbDataReader reader = command.ExecuteReader();
			if (reader.Read())
			{
				int itemId = AppData.ToInt(reader["drw_id"]);
				string found = string.Concat(reader["drw_number"]);
				string name = string.Concat(reader["drw_name"]);
				double price = AppData.ToNumber(string.Concat(reader["drw_salesPrice"]));
				reader.Close();
				connection.Close();
				BeginInvoke(new MethodInvoker(delegate { SetLineItem(row, itemId, found, name, price); }));
				return;
			}
			reader.Close();
			connection.Close();
			BeginInvoke(new MethodInvoker(delegate { ShowSearch(row); }));
		}
		else if (e.ColumnIndex == 5 || e.ColumnIndex == 6)
		{
			settingLine = true;
			mainGrid[e.ColumnIndex, row].Value = AppData.FormatValue(AppData.ToNumber(string.Concat(mainGrid[e.ColumnIndex, row].Value)), e.ColumnIndex == 5 ? AppData.QuantityFormat : AppData.CurrencyFormat);
			settingLine = false;
			UpdateAmount(row);
			Header_Changed(sender, e);
		}
	}

	private void MainGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
	{
		e.Control.KeyPress -= new KeyPressEventHandler(LineEditor_KeyPress);
		e.Control.KeyPress += new KeyPressEventHandler(LineEditor_KeyPress);
	}

	// Quantities and prices take digits and one decimal separator (a copied delivery note a minus as well).
	private void LineEditor_KeyPress(object sender, KeyPressEventArgs e)
	{
		int column = mainGrid.CurrentCell == null ? -1 : mainGrid.CurrentCell.ColumnIndex;
		if ((column == 5 || column == 6) && !char.IsDigit(e.KeyChar) && e.KeyChar != AppData.DecimalSeparator && e.KeyChar != (char)8 && !(e.KeyChar == '-' && mode == 5))
		{
			e.KeyChar = '\0';
		}
	}

	private void CellDatePicker_CloseUp(object sender, EventArgs e)
	{
		if (mainGrid.CurrentCell != null && mainGrid.CurrentCell.ColumnIndex == 8)
		{
			mainGrid[8, mainGrid.CurrentCell.RowIndex].Value = cellDatePicker.Value.Date;
			Header_Changed(sender, e);
		}
		cellDatePicker.Visible = false;
	}

	private void CellDatePicker_ValueChanged(object sender, EventArgs e)
	{
		if (cellDatePicker.Visible && mainGrid.CurrentCell != null && mainGrid.CurrentCell.ColumnIndex == 8)
		{
			mainGrid[8, mainGrid.CurrentCell.RowIndex].Value = cellDatePicker.Value.Date;
			Header_Changed(sender, e);
		}
	}

	// Deletes the current line; a line with deliveries stays.
	private void DeleteLineMenuItem_Click(object sender, EventArgs e)
	{
		int row = mainGrid.CurrentCell == null ? -1 : mainGrid.CurrentCell.RowIndex;
		if (row < 0 || ItemOf(row) < 1)
		{
			return;
		}
		if (AppData.ToNumber(string.Concat(mainGrid[9, row].Value)) != 0)
		{
			MessageBox.Show("This line has deliveries; it can't be deleted.");
			return;
		}
		int lineId = (int)AppData.ToNumber(string.Concat(mainGrid[0, row].Value));
		if (lineId > 0)
		{
			removedLineIds.Add(lineId);
		}
		mainGrid.Rows.RemoveAt(row);
		summaryTextBox.Text = AppData.FormatValue(SumOfLines(), AppData.CurrencyFormat);
		Header_Changed(sender, e);
	}

	// The production orders of the order for the current line's part.
	private void ProductionOrdersMenuItem_Click(object sender, EventArgs e)
	{
		linkRow = mainGrid.CurrentCell == null ? -1 : mainGrid.CurrentCell.RowIndex;
		if (linkRow < 0 || ItemOf(linkRow) < 1)
		{
			return;
		}
		LoadLinks();
		linkTitleLabel.Text = TextLookup.Get(-690235815) + ": " + mainGrid[3, linkRow].Value;
		linkAddButton.Enabled = editable;
		linkSaveButton.Visible = false;
		linkPanel.Visible = true;
		linkPanel.BringToFront();
	}

	// Columns: 0 production order id, 1 menu, 2 production order, 3 date, 4 quantity, 5 produced, 6 status,
	// 7 changed.
	private void LoadLinks()
	{
		AppData.SetWaitCursor(true);
		linkGrid.Rows.Clear();
		linkGrid.ColumnCount = 8;
		linkGrid.Columns[0].Visible = false;
		linkGrid.Columns[1].HeaderText = string.Empty;
		linkGrid.Columns[2].HeaderText = TextLookup.Get(-690290132).Trim();
		linkGrid.Columns[3].HeaderText = "Date";
		linkGrid.Columns[3].DefaultCellStyle.Format = TextLookup.Get(-690252031);
		linkGrid.Columns[4].HeaderText = "Quantity";
		linkGrid.Columns[5].HeaderText = "Produced";
		linkGrid.Columns[6].HeaderText = "Status";
		linkGrid.Columns[7].Visible = false;
		foreach (DataGridViewColumn column in linkGrid.Columns)
		{
			column.ReadOnly = column.Index != 4;
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
		}
		// Fixed widths, which the user may change (and keep): sized to the headers the menu column disappears.
		linkGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
		linkGrid.Columns[1].Width = 20;
		linkGrid.Columns[2].Width = 100;
		linkGrid.Columns[3].Width = 80;
		linkGrid.Columns[4].Width = 70;
		linkGrid.Columns[5].Width = 70;
		linkGrid.Columns[6].Width = 90;
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = "SELECT job_id, job_label, job_date, job_qty, job_produced, job_status FROM jobs WHERE job_deleted=0 AND job_orderId=" + recordId + " AND job_drawing=" + ItemOf(linkRow) + " ORDER BY job_id";
		DbDataReader reader = command.ExecuteReader();
		string[] statuses = { "New", TextLookup.Get(-690249730), TextLookup.Get(-690249999), TextLookup.Get(-690245273) };
		while (reader.Read())
		{
			linkGrid.Rows.Add();
			int row = linkGrid.RowCount - 1;
			int status = AppData.ToInt(reader["job_status"]);
			linkGrid.Rows[row].Cells[1] = new DataGridViewButtonCell();
			linkGrid[1, row].Value = TextLookup.Get(-690253701);
			linkGrid[0, row].Value = AppData.ToInt(reader["job_id"]);
			linkGrid[2, row].Value = string.Concat(reader["job_label"]);
			DateTime date;
			if (DateTime.TryParse(string.Concat(reader["job_date"]), out date) && date.Year > 2000 && date.Year < 2049)
			{
				linkGrid[3, row].Value = date;
			}
			linkGrid[4, row].Value = AppData.ToInt(reader["job_qty"]);
			linkGrid[5, row].Value = AppData.ToInt(reader["job_produced"]);
			linkGrid[6, row].Value = status >= 0 && status < statuses.Length ? statuses[status] : string.Empty;
			linkGrid[7, row].Value = string.Empty;
			linkGrid.Rows[row].Tag = status;
			linkGrid[4, row].ReadOnly = !editable || status > 0;
		}
		connection.Close();
		AppData.LoadColumnWidths(this, linkGrid);
		AppData.SetWaitCursor(false);
	}

	private int LinkStatus(int row)
	{
		return linkGrid.Rows[row].Tag is int ? (int)linkGrid.Rows[row].Tag : 0;
	}

	private void LinkGrid_CellClick(object sender, DataGridViewCellEventArgs e)
	{
		int row = e.RowIndex;
		if (row < 0 || e.ColumnIndex < 0)
		{
			return;
		}
		if (e.ColumnIndex == 1)
		{
			linkGrid.CurrentCell = linkGrid[2, row];
			linkContextMenu.Show(MousePosition.X + 15, MousePosition.Y + 15);
		}
		else if (e.ColumnIndex == 3 && editable && LinkStatus(row) == 0)
		{
			linkGrid.CurrentCell = linkGrid[3, row];
			Rectangle cell = linkGrid.GetCellDisplayRectangle(3, row, false);
			rowDatePicker.Location = new Point(linkPanel.Left + linkGrid.Left + cell.Left, linkPanel.Top + linkGrid.Top + cell.Top);
			rowDatePicker.Value = linkGrid[3, row].Value is DateTime ? (DateTime)linkGrid[3, row].Value : DateTime.Today;
			rowDatePicker.Visible = true;
			rowDatePicker.BringToFront();
			rowDatePicker.Focus();
		}
	}

	private void RowDatePicker_CloseUp(object sender, EventArgs e)
	{
		if (linkGrid.CurrentCell != null)
		{
			int row = linkGrid.CurrentCell.RowIndex;
			linkGrid[3, row].Value = rowDatePicker.Value.Date;
			linkGrid[7, row].Value = "1";
			linkSaveButton.Visible = true;
		}
		rowDatePicker.Visible = false;
	}

	// A production order's quantity is a whole number of 1 or more, as in the production order list.
	private void LinkGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
	{
		if (AppData.IsLoadingLayout() || e.ColumnIndex != 4 || linkGrid[4, e.RowIndex].ReadOnly)
		{
			return;
		}
		int quantity;
		if (!int.TryParse(e.FormattedValue.ToString(), out quantity) || quantity < 1)
		{
			e.Cancel = true;
			MessageBox.Show(TextLookup.Get(-690351736));
		}
		else if (e.FormattedValue.ToString() != string.Concat(linkGrid[4, e.RowIndex].Value))
		{
			// Mono raises no CurrentCellDirtyStateChanged while a cell is typed in.
			linkGrid[7, e.RowIndex].Value = "1";
			linkSaveButton.Visible = true;
		}
	}

	private void LinkGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
	{
		if (linkGrid.CurrentCell != null && linkGrid.IsCurrentCellDirty)
		{
			linkGrid[7, linkGrid.CurrentCell.RowIndex].Value = "1";
			linkSaveButton.Visible = true;
		}
	}

	// Saves the changed quantities and dates of the production orders.
	private void LinkSaveButton_Click(object sender, EventArgs e)
	{
		if (!linkGrid.EndEdit())
		{
			return;
		}
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		for (int row = 0; row < linkGrid.RowCount; row++)
		{
			if (string.Concat(linkGrid[7, row].Value) == "1")
			{
				string date = linkGrid[3, row].Value is DateTime ? AppData.FormatSqlDate((DateTime)linkGrid[3, row].Value) : "NULL";
				command.CommandText = "UPDATE jobs SET job_qty=" + (int)AppData.ToNumber(string.Concat(linkGrid[4, row].Value)) + ", job_date=" + date + " WHERE job_id=" + linkGrid[0, row].Value;
				command.ExecuteNonQuery();
				linkGrid[7, row].Value = string.Empty;
			}
		}
		AppData.RecalculateItem(connection, ItemOf(linkRow));
		connection.Close();
		AppData.MainWindow.RefreshEntry(ItemOf(linkRow));
		linkSaveButton.Visible = false;
	}

	// A new production order for the line's part: what the line still needs beyond its production orders.
	private void LinkAddButton_Click(object sender, EventArgs e)
	{
		int quantity = (int)Math.Ceiling(AppData.ToNumber(string.Concat(mainGrid[5, linkRow].Value)));
		for (int row = 0; row < linkGrid.RowCount; row++)
		{
			quantity -= (int)AppData.ToNumber(string.Concat(linkGrid[4, row].Value));
		}
		DateTime date = mainGrid[8, linkRow].Value is DateTime ? (DateTime)mainGrid[8, linkRow].Value : DateTime.Today;
		AddLink("'" + OrderNumber() + "-" + (linkGrid.RowCount + 1) + "', " + Math.Max(1, quantity) + ", " + AppData.FormatSqlDate(date));
	}

	// Adds a production order for the line's part to the order: label, quantity and date as SQL values.
	private void AddLink(string values)
	{
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = "INSERT INTO jobs (job_label, job_qty, job_date, job_orderId, job_drawing, job_masterCompany) VALUES (" + values + ", " + recordId + ", " + ItemOf(linkRow) + ", " + AppData.CurrentSiteId + ")";
		command.ExecuteNonQuery();
		AppData.RecalculateItem(connection, ItemOf(linkRow));
		connection.Close();
		AppData.MainWindow.RefreshEntry(ItemOf(linkRow));
		LoadLinks();
	}

	// Open is there for every production order; copy and remove when the order may be changed.
	private void LinkContextMenu_Opening(object sender, CancelEventArgs e)
	{
		if (linkGrid.CurrentCell == null)
		{
			e.Cancel = true;
			return;
		}
		linkCopyMenuItem.Enabled = editable;
		linkRemoveMenuItem.Enabled = editable;
	}

	private void LinkOpenMenuItem_Click(object sender, EventArgs e)
	{
		int row = linkGrid.CurrentCell.RowIndex;
		string name = TextLookup.Get(-690290132) + linkGrid[2, row].Value;
		foreach (Label tab in AppData.MainWindow.TabLabels)
		{
			if (tab != null && tab.Text == name)
			{
				MessageBox.Show(TextLookup.Get(-690350467) + name + TextLookup.Get(-690350487));
				return;
			}
		}
		OrderGridControl orderGrid = new OrderGridControl();
		orderGrid.Size = Size;
		orderGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		Controls.Add(orderGrid);
		orderGrid.SetPartId(ItemOf(linkRow));
		orderGrid.SetJobId((int)linkGrid[0, row].Value);
		orderGrid.SetJobQuantity((int)AppData.ToNumber(string.Concat(linkGrid[4, row].Value)));
		orderGrid.BringToFront();
	}

	// A new production order like this one (same quantity and date), for the same order.
	private void LinkCopyMenuItem_Click(object sender, EventArgs e)
	{
		int row = linkGrid.CurrentCell.RowIndex;
		string date = linkGrid[3, row].Value is DateTime ? AppData.FormatSqlDate((DateTime)linkGrid[3, row].Value) : "NULL";
		AddLink("'" + OrderNumber() + "-" + (linkGrid.RowCount + 1) + "', " + (int)AppData.ToNumber(string.Concat(linkGrid[4, row].Value)) + ", " + date);
	}

	// The production order stays, no longer for this order.
	private void LinkRemoveMenuItem_Click(object sender, EventArgs e)
	{
		int row = linkGrid.CurrentCell.RowIndex;
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = "UPDATE jobs SET job_orderId=0 WHERE job_id=" + linkGrid[0, row].Value;
		command.ExecuteNonQuery();
		connection.Close();
		LoadLinks();
	}

	// The next invoice number not yet given to a delivery note.
	private void InvoiceNumberButton_Click(object sender, EventArgs e)
	{
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = "SELECT COALESCE(MAX(dsp_invoiceId),0)+1 FROM despatches";
		invoiceNumberTextBox.Text = string.Concat(command.ExecuteScalar());
		connection.Close();
	}

	private void InvoiceNumberTextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
		{
			e.KeyChar = '\0';
		}
	}

	// An invoice number is a whole number; anything else is cleared.
	private void InvoiceNumberTextBox_Leave(object sender, EventArgs e)
	{
		int number;
		if (invoiceNumberTextBox.Text != string.Empty && (!int.TryParse(invoiceNumberTextBox.Text, out number) || number < 1))
		{
			MessageBox.Show("The invoice number is a whole number of 1 or more.");
			invoiceNumberTextBox.Text = string.Empty;
		}
	}

	// "Show prices on the printout".
	private void ShowPricesMenuItem_Click(object sender, EventArgs e)
	{
		showPricesMenuItem.Checked = !showPricesMenuItem.Checked;
	}

	// "Copy as new order": the same customer, lines and totals, saved as a new order.
	private void CopyOrderMenuItem_Click(object sender, EventArgs e)
	{
		if (mode == 5 || recordId < 1 || AppData.CurrentUser.Level < 2)
		{
			return;
		}
		if (saveButton.Enabled && MessageBox.Show("Copy the order without saving its changes?", string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
		{
			return;
		}
		loading = true;
		recordId = 0;
		closedOrder = false;
		editable = true;
		removedLineIds.Clear();
		for (int row = mainGrid.RowCount - 1; row >= 0; row--)
		{
			mainGrid[0, row].Value = 0;
			mainGrid[9, row].Value = null;
			if (ItemOf(row) < 1)
			{
				mainGrid.Rows.RemoveAt(row);
			}
		}
		AddBlankLine();
		numberTextBox.Text = string.Empty;
		recordDatePicker.Value = DateTime.Today;
		if (attachmentPanel != null)
		{
			Controls.Remove(attachmentPanel);
			attachmentPanel.Dispose();
			attachmentPanel = null;
		}
		titleLabel.Text = RecordTitle();
		ApplyEditable();
		AppData.SetCaption(titleLabel.Text);
		loading = false;
		Header_Changed(sender, e);
	}

	private void SaveButton_Click(object sender, EventArgs e)
	{
		SaveRecord();
	}

	private void SaveMenuItem_Click(object sender, EventArgs e)
	{
		SaveRecord();
	}

	// Saves the order: header, lines and notes in one transaction, then the figures of the parts it has or
	// had, its attachments, and its row in the list that opened it.
	private bool SaveRecord()
	{
		if (!editable)
		{
			return false;
		}
		mainGrid.EndEdit();
		Application.DoEvents();
		if (mode == 5)
		{
			return SaveDespatch();
		}
		customerId = SelectedCustomer();
		if (customerId < 1)
		{
			MessageBox.Show("Choose the customer of the order before saving it.");
			return false;
		}
		for (int row = 0; row < mainGrid.RowCount; row++)
		{
			if (ItemOf(row) > 0 && AppData.ToNumber(string.Concat(mainGrid[5, row].Value)) <= 0)
			{
				MessageBox.Show("The quantity of line " + (row + 1) + " must be more than 0.");
				return false;
			}
		}
		if (LineCount() == 0)
		{
			MessageBox.Show("Add at least one line to the order before saving it.");
			return false;
		}
		bool isNew = recordId < 1;
		int id = recordId;
		List<int> items = new List<int>(loadedItems);
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		try
		{
			connection.Open();
			command.Transaction = connection.BeginTransaction();
			string dueDate = dueDatePicker.Format == DateTimePickerFormat.Custom ? "NULL" : AppData.FormatSqlDate(dueDatePicker.Value.Date);
			string totals = AppData.EscapeNumber(subtotalTextBox.Text) + ", " + AppData.EscapeNumber(ratePercentTextBox.Text) + ", " + AppData.EscapeNumber(rateAmountTextBox.Text);
			if (isNew)
			{
				command.CommandText = "INSERT INTO soheaders (so_customer, so_ref, so_date, so_dueDate, so_masterCompany, so_subtotal, so_vatPercent, so_vatAmount) VALUES (" + customerId + ", '" + AppData.EscapeSql(numberTextBox.Text) + "', " + AppData.FormatSqlDate(recordDatePicker.Value.Date) + ", " + dueDate + ", " + AppData.CurrentSiteId + ", " + totals + ")";
				command.ExecuteNonQuery();
				command.CommandText = TextLookup.Get(-690249328);
				id = AppData.ToInt(command.ExecuteScalar());
			}
			else
			{
				command.CommandText = "UPDATE soheaders SET so_customer=" + customerId + ", so_ref='" + AppData.EscapeSql(numberTextBox.Text) + "', so_date=" + AppData.FormatSqlDate(recordDatePicker.Value.Date) + ", so_dueDate=" + dueDate + ", so_subtotal=" + AppData.EscapeNumber(subtotalTextBox.Text) + ", so_vatPercent=" + AppData.EscapeNumber(ratePercentTextBox.Text) + ", so_vatAmount=" + AppData.EscapeNumber(rateAmountTextBox.Text) + " WHERE so_id=" + id;
				command.ExecuteNonQuery();
			}
			foreach (int lineId in removedLineIds)
			{
				command.CommandText = "DELETE FROM soitems WHERE soi_id=" + lineId + " AND soi_orderId=" + id;
				command.ExecuteNonQuery();
			}
			for (int row = 0; row < mainGrid.RowCount; row++)
			{
				int itemId = ItemOf(row);
				if (itemId < 1)
				{
					continue;
				}
				int lineId = (int)AppData.ToNumber(string.Concat(mainGrid[0, row].Value));
				string quantity = AppData.EscapeNumber(string.Concat(mainGrid[5, row].Value));
				string price = AppData.EscapeNumber(string.Concat(mainGrid[6, row].Value));
				string lineDue = mainGrid[8, row].Value is DateTime ? AppData.FormatSqlDate((DateTime)mainGrid[8, row].Value) : "NULL";
				if (lineId > 0)
				{
					command.CommandText = "UPDATE soitems SET soi_drawing=" + itemId + ", soi_qty=" + quantity + ", soi_price=" + price + ", soi_dueDate=" + lineDue + " WHERE soi_id=" + lineId;
				}
				else
				{
					command.CommandText = "INSERT INTO soitems (soi_orderId, soi_drawing, soi_qty, soi_price, soi_dueDate) VALUES (" + id + ", " + itemId + ", " + quantity + ", " + price + ", " + lineDue + ")";
				}
				command.ExecuteNonQuery();
				if (items.IndexOf(itemId) < 0)
				{
					items.Add(itemId);
				}
			}
			SaveNotes(command, "ORD", id);
			command.Transaction.Commit();
		}
		catch (Exception ex)
		{
			if (command.Transaction != null && command.Transaction.Connection != null)
			{
				command.Transaction.Rollback();
			}
			connection.Close();
			MessageBox.Show(ex.Message);
			return false;
		}
		recordId = id;
		RecalculateItems(connection, items);
		connection.Close();
		if (attachmentPanel != null && attachmentPanel.HasPendingChanges() && !attachmentPanel.SavePendingChanges(id))
		{
			MessageBox.Show(TextLookup.Get(-690258629));
		}
		if (Parent is RecordGridControl)
		{
			if (isNew)
			{
				((RecordGridControl)Parent).QueueRowInsert(id);
			}
			else
			{
				((RecordGridControl)Parent).QueueRowUpdate(id);
			}
		}
		LoadRecord();
		if (isNew)
		{
			AppData.SetCaption(titleLabel.Text);
		}
		return true;
	}

	// A delivery note keeps its lines; its dates, invoice and notes change. A copy is saved as the order's next
	// delivery note: its lines deliver their quantities of the order's lines, out of the site's stock.
	private bool SaveDespatch()
	{
		List<int> items = new List<int>();
		int id = subRecordId;
		string invoiceId = invoiceNumberTextBox.Text.Trim() == string.Empty ? "0" : AppData.EscapeNumber(invoiceNumberTextBox.Text);
		string invoiceDate = invoiceId == "0" ? "NULL" : AppData.FormatSqlDate(invoiceDatePicker.Value.Date);
		if (IsCopy)
		{
			bool hasQuantity = false;
			for (int row = 0; row < mainGrid.RowCount; row++)
			{
				hasQuantity = hasQuantity || AppData.ToNumber(string.Concat(mainGrid[5, row].Value)) != 0;
			}
			if (!hasQuantity)
			{
				MessageBox.Show("Enter the quantities that the delivery note delivers.");
				return false;
			}
		}
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		try
		{
			connection.Open();
			command.Transaction = connection.BeginTransaction();
			if (IsCopy)
			{
				command.CommandText = "INSERT INTO despatches (dsp_orderId, dsp_seq, dsp_date, dsp_invoiceId, dsp_invoiceDate, dsp_masterCompany, dsp_sourceSeq) SELECT " + recordId + ", COALESCE(MAX(dsp_seq),0)+1, " + AppData.FormatSqlDate(headerDatePicker.Value.Date) + ", " + invoiceId + ", " + invoiceDate + ", " + despatchSite + ", " + copySourceSeq + " FROM despatches WHERE dsp_orderId=" + recordId;
				command.ExecuteNonQuery();
				command.CommandText = TextLookup.Get(-690249328);
				id = AppData.ToInt(command.ExecuteScalar());
				for (int row = 0; row < mainGrid.RowCount; row++)
				{
					string quantity = AppData.EscapeNumber(string.Concat(mainGrid[5, row].Value));
					if (quantity == "0")
					{
						continue;
					}
					command.CommandText = "INSERT INTO despatchLines (dsl_despatchId, dsl_orderItem, dsl_qty) VALUES (" + id + ", " + mainGrid[0, row].Value + ", " + quantity + ")";
					command.ExecuteNonQuery();
					command.CommandText = "UPDATE soitems SET soi_delivered=soi_delivered+" + quantity + " WHERE soi_id=" + mainGrid[0, row].Value;
					command.ExecuteNonQuery();
					command.CommandText = "CALL addStockHistory(" + ItemOf(row) + ", NOW(), 'Delivery', -1, (SELECT CONCAT(LPAD(dsp_orderId, 4, '0'), '-', LPAD(dsp_seq, 3, '0')) FROM despatches WHERE dsp_id=" + id + "), " + quantity + ", 'Delivery of order " + OrderNumber() + "', 0, COALESCE((SELECT SUM(itm_quantityOnProperStock) FROM subParts WHERE itm_drawing=" + ItemOf(row) + " AND itm_master=" + despatchSite + "), 0), " + despatchSite + ")";
					command.ExecuteNonQuery();
					command.CommandText = "UPDATE subParts SET itm_quantityOnProperStock=itm_quantityOnProperStock-(" + quantity + ") WHERE itm_drawing=" + ItemOf(row) + " AND itm_master=" + despatchSite;
					if (command.ExecuteNonQuery() < 1)
					{
						command.CommandText = "INSERT INTO subParts (itm_drawing, itm_master, itm_quantityOnProperStock) VALUES (" + ItemOf(row) + ", " + despatchSite + ", -(" + quantity + "))";
						command.ExecuteNonQuery();
					}
					items.Add(ItemOf(row));
				}
			}
			else
			{
				command.CommandText = "UPDATE despatches SET dsp_date=" + AppData.FormatSqlDate(headerDatePicker.Value.Date) + ", dsp_invoiceId=" + invoiceId + ", dsp_invoiceDate=" + invoiceDate + " WHERE dsp_id=" + id;
				command.ExecuteNonQuery();
			}
			SaveNotes(command, "DSP", id);
			command.Transaction.Commit();
		}
		catch (Exception ex)
		{
			if (command.Transaction != null && command.Transaction.Connection != null)
			{
				command.Transaction.Rollback();
			}
			connection.Close();
			MessageBox.Show(ex.Message);
			return false;
		}
		RecalculateItems(connection, items);
		connection.Close();
		if (Parent is RecordGridControl)
		{
			if (IsCopy)
			{
				((RecordGridControl)Parent).QueueRowAdd(id);
			}
			else
			{
				((RecordGridControl)Parent).QueueDateRefresh(id);
			}
		}
		IsCopy = false;
		subRecordId = id;
		LoadRecord();
		return true;
	}

	private void SaveNotes(DbCommand command, string kind, int id)
	{
		command.CommandText = "INSERT INTO notes (kind, recordId, notes) VALUES ('" + kind + "', " + id + ", '" + AppData.EscapeSql(notesTextBox.Text) + "') ON DUPLICATE KEY UPDATE notes=VALUES(notes)";
		command.ExecuteNonQuery();
	}

	// The parts' stock figures follow the saved lines; open parts lists show them when they come back.
	private void RecalculateItems(DbConnection connection, List<int> items)
	{
		foreach (int itemId in items)
		{
			AppData.RecalculateItem(connection, itemId);
			AppData.MainWindow.RefreshEntry(itemId);
		}
	}

	// Prints the order through the print dialog: its header, the customer, the lines and the totals.
	private void PrintButton_Click(object sender, EventArgs e)
	{
		printPartner.Clear();
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = "SELECT name, adr1, adr2, adr3, adr4, adr5 FROM customerAddress WHERE id=" + SelectedCustomer();
		DbDataReader reader = command.ExecuteReader();
		if (reader.Read())
		{
			for (int field = 0; field < 6; field++)
			{
				if (string.Concat(reader[field]).Trim() != string.Empty)
				{
					printPartner.Add(string.Concat(reader[field]));
				}
			}
		}
		connection.Close();
		printRow = 0;
		printDocument.DocumentName = titleLabel.Text;
		printDialog.Document = printDocument;
		if (printDialog.ShowDialog() == DialogResult.OK)
		{
			printDocument.Print();
		}
	}

	private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
	{
		RectangleF area = AppData.PrintArea(e);
		bool prices = showPricesMenuItem.Checked && mode != 5;
		using (Font font = new Font(TextLookup.Get(-690244811), 8f))
		using (Font bold = new Font(font, FontStyle.Bold))
		using (Font large = new Font(TextLookup.Get(-690244811), 14f, FontStyle.Bold))
		{
			float lineHeight = font.GetHeight(e.Graphics) + 4;
			float y = area.Top;
			e.Graphics.DrawString(titleLabel.Text, large, Brushes.Black, area.Left, y);
			y += large.GetHeight(e.Graphics) + lineHeight;
			if (printRow == 0)
			{
				float top = y;
				foreach (string line in printPartner)
				{
					e.Graphics.DrawString(line, printPartner.IndexOf(line) == 0 ? bold : font, Brushes.Black, area.Left, y);
					y += lineHeight;
				}
				float x = area.Left + area.Width / 2;
				string[] header = {
					dateLabel.Text + ": " + recordDatePicker.Value.ToShortDateString(),
					dueDateLabel.Text + ": " + (dueDatePicker.Format == DateTimePickerFormat.Short ? dueDatePicker.Value.ToShortDateString() : string.Empty),
					numberLabel.Text + ": " + numberTextBox.Text,
					mode == 5 ? headerDateLabel.Text + ": " + headerDatePicker.Value.ToShortDateString() : string.Empty };
				foreach (string line in header)
				{
					e.Graphics.DrawString(line, font, Brushes.Black, x, top);
					top += lineHeight;
				}
				y = Math.Max(y, top) + lineHeight;
			}
			string[] titles = { mainGrid.Columns[3].HeaderText, mainGrid.Columns[4].HeaderText, mainGrid.Columns[5].HeaderText, prices ? mainGrid.Columns[6].HeaderText : string.Empty, prices ? mainGrid.Columns[7].HeaderText : string.Empty, mainGrid.Columns[8].HeaderText };
			for (int column = 0; column < titles.Length; column++)
			{
				DrawPrintColumn(e, area, column, y, lineHeight, titles[column], bold);
			}
			y += lineHeight;
			e.Graphics.DrawLine(Pens.Black, area.Left, y, area.Right, y);
			y += 2;
			while (printRow < mainGrid.RowCount && y + lineHeight * 5 < area.Bottom)
			{
				if (ItemOf(printRow) > 0)
				{
					string[] values = { string.Concat(mainGrid[3, printRow].Value), string.Concat(mainGrid[4, printRow].Value), string.Concat(mainGrid[5, printRow].Value), prices ? string.Concat(mainGrid[6, printRow].Value) : string.Empty, prices ? string.Concat(mainGrid[7, printRow].Value) : string.Empty, Convert.ToString(mainGrid[8, printRow].FormattedValue) };
					for (int column = 0; column < values.Length; column++)
					{
						DrawPrintColumn(e, area, column, y, lineHeight, values[column], font);
					}
					y += lineHeight;
				}
				printRow = printRow + 1;
			}
			if (printRow < mainGrid.RowCount)
			{
				e.HasMorePages = true;
				return;
			}
			e.Graphics.DrawLine(Pens.Black, area.Left, y, area.Right, y);
			y += lineHeight;
			if (prices)
			{
				string[,] totals = { { subtotalCaptionTextBox.Text, subtotalTextBox.Text }, { rateCaptionTextBox.Text + " " + ratePercentTextBox.Text + " " + percentLabel.Text, rateAmountTextBox.Text }, { grandTotalCaptionTextBox.Text, grandTotalTextBox.Text } };
				for (int line = 0; line < 3; line++)
				{
					e.Graphics.DrawString(totals[line, 0], line == 2 ? bold : font, Brushes.Black, area.Left + printColumnLefts[2] * area.Width, y);
					DrawPrintColumn(e, area, 4, y, lineHeight, totals[line, 1], line == 2 ? bold : font);
					y += lineHeight;
				}
			}
			e.HasMorePages = false;
			printRow = 0;
		}
	}

	// Draws a text of the order's printed page in its column, on one line; the quantity, price and amount stand
	// at their column's right edge.
	private static void DrawPrintColumn(PrintPageEventArgs e, RectangleF area, int column, float y, float height, string text, Font font)
	{
		float[] left = printColumnLefts;
		StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
		format.Alignment = column >= 2 && column <= 4 ? StringAlignment.Far : StringAlignment.Near;
		e.Graphics.DrawString(text, font, Brushes.Black, new RectangleF(area.Left + left[column] * area.Width, y, (left[column + 1] - left[column]) * area.Width - 4, height), format);
	}

	// "Create delivery note" (a saved order): asks for the stock location its goods leave from; an order with
	// nothing left to deliver is refused.
	private void DeliveryNoteButton_Click(object sender, EventArgs e)
	{
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = "SELECT COUNT(*) FROM soitems WHERE soi_qty>soi_delivered AND soi_orderId=" + recordId;
		int undelivered = AppData.ToInt(command.ExecuteScalar());
		connection.Close();
		if (undelivered == 0)
		{
			MessageBox.Show("Everything on this order has been delivered: there is nothing left for a delivery note.");
			return;
		}
		selectorDropdown.ClearItems();
		for (int index = 0; index < AppData.SiteIds.Count; index++)
		{
			selectorDropdown.AddItem(AppData.SiteNames[index], AppData.SiteIds[index]);
		}
		selectorDropdown.SelectIndex(AppData.SiteIds.IndexOf(AppData.CurrentSiteId));
		selectorDropdown.Enabled = true;
		SelectorDropdown_Selected(sender, e);
		selectorPanel.Visible = true;
		selectorPanel.BringToFront();
	}

	private void SelectorDropdown_Selected(object sender, EventArgs e)
	{
		selectorOkButton.Enabled = selectorDropdown.GetSelectedId() > 0;
	}

	// Writes the order's next delivery note as a copy is saved: the lines' undelivered quantities, out of the
	// chosen site's stock; the editor then shows the note.
	private void SelectorOkButton_Click(object sender, EventArgs e)
	{
		selectorPanel.Visible = false;
		loading = true;
		despatchSite = selectorDropdown.GetSelectedId();
		mode = 5;
		IsCopy = true;
		copySourceSeq = 0;
		notesTextBox.Text = string.Empty;
		ratePercentTextBox.Text = string.Empty;
		SetUpGrid();
		DbConnection connection = AppData.CreateConnection();
		DbCommand command = AppData.CreateCommand(connection);
		connection.Open();
		command.CommandText = "SELECT soi_id, soi_drawing, drw_number, drw_name, soi_qty-soi_delivered AS quantity, soi_price, soi_dueDate FROM soitems JOIN drawings ON drw_id=soi_drawing WHERE soi_qty>soi_delivered AND soi_orderId=" + recordId + " ORDER BY soi_id";
		DbDataReader reader = command.ExecuteReader();
		while (reader.Read())
		{
			AddLine(AppData.ToInt(reader["soi_id"]), AppData.ToInt(reader["soi_drawing"]), string.Concat(reader["drw_number"]), string.Concat(reader["drw_name"]), AppData.ToNumber(string.Concat(reader["quantity"])), AppData.ToNumber(string.Concat(reader["soi_price"])), reader["soi_dueDate"]);
		}
		connection.Close();
		loading = false;
		SaveDespatch();
	}

	// Not reached by the order's jobs: their controls stay disabled or hidden (the salesperson panel, the
	// invoice's own card).
	private void ConfirmOkButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void BannerPictureBox_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void ReferenceLookupButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void PartnerDetailsButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void HeaderApplyButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}
}
