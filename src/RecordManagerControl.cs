using System;
using System.ComponentModel;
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
	private ComboBox viewComboBox;
	private Panel placeholderPanel;
	private ContextMenuStrip historyContextMenu;
	private ToolStripMenuItem historyOpenMenuItem;
	private ToolStripSeparator historySeparator;
	private ToolStripMenuItem historyClearMenuItem;
	private Panel linkPanel;
	private Button linkConfirmButton;
	private Button linkDeleteButton;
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
	private TextBox partnerTextBox;
	private Button partnerLookupButton;
	private DateTimePicker deliveryDatePicker;
	private Label deliveryDateLabel;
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
	private ContextMenuStrip gridContextMenu;
	private ToolStripMenuItem gridToggleMenuItem;
	private ToolStripSeparator gridSeparator1;
	private ToolStripMenuItem addRowMenuItem;
	private ToolStripMenuItem insertRowMenuItem;
	private ToolStripSeparator gridSeparator2;
	private ToolStripMenuItem gridExtraMenuItem;
	private ToolStripSeparator gridSeparator3;
	private ToolStripMenuItem deleteMenuItem;
	private ToolStripMenuItem hiddenMenuItem;
	private ToolTip toolTip;
	private Button openListButton;
	private Button attachmentButton;
	private Button saveButton;
	private Button addRowButton;
	private Button deleteButton;
	private Button insertRowButton;
	private Button printButton;
	private Button exportButton;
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
	private Button refreshButton;
	private Button viewRefreshButton;
	private Button notesButton;
	private Button statusButton;

	private int mode;
	private int recordId;
	private int subRecordId;
	private bool loading;
	private string savedCaption = AppData.GetCaption();

	public RecordManagerControl(int mode)
	{
		InitializeComponent();
		this.mode = mode;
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

	public void sr(int id)
	{
		SetRecordId(id);
	}

	public void SetSubRecordId(int id)
	{
		subRecordId = id;
	}

	public void SetPageNumber(int id)
	{
		SetSubRecordId(id);
	}

	// A copy of the sub-record SourceCode ("0012-003") that saves as a new one.
	public bool IsCopy { get; set; }

	public string SourceCode { get; set; }

	private void RecordManagerControl_Load(object sender, EventArgs e)
	{
		BackColor = AppData.BackgroundColor;
		mainGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
		linkGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
		GridExtensions.SetNonPublicGridFlag(mainGrid, true);
		refreshTimer.Enabled = true;
	}

	private void RefreshTimer_Tick(object sender, EventArgs e)
	{
		refreshTimer.Enabled = false;
		LoadRecord();
	}

	// Loads the order's header, lines and notes (or the sub-record's), as the mode asks.
	private void LoadRecord()
	{
		throw new NotImplementedException();
	}

	private void Header_Changed(object sender, EventArgs e)
	{
		if (!loading)
		{
			deleteButton.Enabled = true;
			deleteMenuItem.Enabled = true;
		}
	}

	private void OpenListButton_Click(object sender, EventArgs e)
	{
		if (deleteButton.Enabled && MessageBox.Show("Close without saving the changes?", string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
		{
			return;
		}
		if (Parent.Name == TextLookup.dbz(-690248252))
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
		AppData.OpenTab(savedCaption);
		Parent.Controls.Remove(this);
		Dispose();
	}

	private void RefreshButton_Click(object sender, EventArgs e)
	{
		gridContextMenu.Show(MousePosition.X + 15, MousePosition.Y + 15);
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
	private void SaveButton_Click(object sender, EventArgs e)
	{
		if (mainGrid.RowCount < 1)
		{
			MessageBox.Show(TextLookup.GetText(-690252125));
			return;
		}
		AppData.ToggleProgressIndicator(this, 1, saveButton.Location);
		AppData.PrintGrid(mainGrid, titleLabel.Text, string.Empty);
		AppData.ToggleProgressIndicator(this, 1, saveButton.Location);
	}

	// Exports the lines to a spreadsheet; InsertRow_Click is the variant that sends it by mail.
	private void AddRow_Click(object sender, EventArgs e)
	{
		ExportLines(false);
	}

	private void InsertRow_Click(object sender, EventArgs e)
	{
		ExportLines(true);
	}

	private void ExportLines(bool variant)
	{
		ExportForm exportForm = new ExportForm();
		Controls.Add(exportForm);
		exportForm.Visible = false;
		exportForm.acb(mainGrid, titleLabel.Text, string.Empty, true, variant);
	}

	private void ViewComboBox_SelectionChangeCommitted(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void ViewRefreshButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void SearchApplyButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void SearchOptionButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void SearchResultGrid_CellClick(object sender, DataGridViewCellEventArgs e)
	{
		throw new NotImplementedException();
	}

	private void HistoryOpenMenuItem_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void HistoryClearMenuItem_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void LinkConfirmButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void LinkDeleteButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void LinkGrid_CellClick(object sender, DataGridViewCellEventArgs e)
	{
		throw new NotImplementedException();
	}

	private void LinkGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
	{
		throw new NotImplementedException();
	}

	private void LinkGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void LinkContextMenu_Opening(object sender, CancelEventArgs e)
	{
		throw new NotImplementedException();
	}

	private void LinkOpenMenuItem_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void LinkCopyMenuItem_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void LinkRemoveMenuItem_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void CellDatePicker_CloseUp(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void CellDatePicker_ValueChanged(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void RowDatePicker_CloseUp(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void ReferenceLookupButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void PartnerLookupButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void PartnerTextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		throw new NotImplementedException();
	}

	private void PartnerTextBox_Leave(object sender, EventArgs e)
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

	private void Totals_TextChanged(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void SubtotalTextBox_Leave(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void MainGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
	{
		throw new NotImplementedException();
	}

	private void MainGrid_CellClick(object sender, DataGridViewCellEventArgs e)
	{
		throw new NotImplementedException();
	}

	private void MainGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
	{
		throw new NotImplementedException();
	}

	private void MainGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
	{
		throw new NotImplementedException();
	}

	private void GridToggleMenuItem_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void GridExtraMenuItem_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void HiddenMenuItem_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void DeleteButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void DeleteMenuItem_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void AttachmentButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void PrintButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
	{
		throw new NotImplementedException();
	}

	private void ExportButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void ConfirmOkButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void SelectorOkButton_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void SelectorDropdown_Selected(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}

	private void BannerPictureBox_Click(object sender, EventArgs e)
	{
		throw new NotImplementedException();
	}
}
