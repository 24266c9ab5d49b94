/*
 * Edits one database record in a tabbed Windows Forms panel. It loads the header fields and the
 * items, notes and address, fills the linked, orders, jobs, ledger and attachments tabs only when
 * each is first opened, and writes everything back in one transaction on save. Loading waits for
 * the first start timer tick after Load, runs LoadRecord and then applies user-level locks. Edits
 * call MarkDirty, and event handlers set change flags that SaveRecord reads to decide which tables
 * to write. The items grid is shared state: its row order, hidden rows and cell values drive the
 * balance, the sequence, the primary item text and what gets saved. The orders, jobs and ledger
 * tabs page through results with id cursors that start at a sentinel and move forward as rows are
 * read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Keeps the record's edit state in plain fields. These are the change flags SaveRecord reads, the
/// paging cursors for the three history grids, and the primary item parts that SetPrimaryItem and
/// LoadRecord keep in step with primaryItemTextBox.
/// </summary>
public sealed class LedgerPanel : UserControl
{
    /// <summary>
    /// Item id taken from the first of the three comma-separated parts of the stored primary item
    /// text. LoadItems marks column 5 on the row whose item id equals this value.
    /// </summary>
    int primaryItemId = 0;
    /// <summary>
    /// Set only by LockEditing. Once it is true, SaveRecord shows an access notice and writes
    /// nothing.
    /// </summary>
    bool isLocked = false;
    /// <summary>
    /// Raised when a code cell in column 11 is edited. SaveRecord validates and stores new codes
    /// before any other write, and clears this flag only when that step succeeds.
    /// </summary>
    bool codesChanged = false;
    /// <summary>
    /// Total read with the record. After a save, a balance text that differs from it triggers a
    /// cost price recalculation and then replaces it.
    /// </summary>
    double savedTotal = 0;
    /// <summary>
    /// 0 means no popup, 1 a yes/no question and 2 a close-only notice; SetPopupMode keeps the
    /// popup labels in step with it.
    /// </summary>
    int popupMode = 0;
    bool attachmentsLoaded = false;
    bool itemsChanged = false;
    /// <summary>
    /// Set when rows are added from the picker, so that SaveRecord reloads the items grid from the
    /// database after writing them.
    /// </summary>
    bool reloadItems = false;
    bool notesChanged = false;
    bool addressChanged = false;
    /// <summary>
    /// Public so the owner can set it before a new record loads. LoadRecord uses it to preselect
    /// the mode for new records, and loads and saves reset it from the stored mode.
    /// </summary>
    public bool IsCreditMode;
    /// <summary>
    /// A value below 1 means the record is not saved yet. LoadRecord treats -1 as new, and
    /// SaveRecord replaces this with the id it wrote.
    /// </summary>
    int recordId = 0;
    Button menuButton;
    bool isDirty = false;
    /// <summary>
    /// True only for a record opened with id -1. After the first save it makes SaveRecord show the
    /// panel offering a new entry, home, or staying here.
    /// </summary>
    bool isNewRecord = false;
    string primaryItemNote = string.Empty;
    string primaryItemRef = string.Empty;
    int ownerId = 1;
    /// <summary>
    /// Name and code as last loaded or saved. Comparing the text boxes with them decides whether
    /// saving asks about a rename and whether the duplicate check runs.
    /// </summary>
    string savedName = string.Empty;
    string savedCode = string.Empty;
    /// <summary>
    /// Caption captured when the panel is created and put back by closeButton_Click.
    /// </summary>
    string previousStatus = AppData.GetCaption();
    /// <summary>
    /// -1 marks the balance as not yet computed; ShowCreditBalance computes it only while it still
    /// holds -1.
    /// </summary>
    double balance = -1;
    /// <summary>
    /// 999999999 is the first-page sentinel for the ledger. At that value LoadLedger clears the
    /// grid and rebuilds its columns. Each row read replaces the value with that row's id, so the
    /// next call continues after the last row shown.
    /// </summary>
    int ledgerCursor = 999999999;
    /// <summary>
    /// Same paging rule for the orders grid. A change of the open/all option resets it to the
    /// sentinel.
    /// </summary>
    int ordersCursor = 999999999;
    int jobsCursor = 999999999;
    /// <summary>
    /// Row limit passed to each paged query. A page that returns fewer rows than this hides the
    /// matching more button.
    /// </summary>
    int pageSize = 500;

    private IContainer components;
    private ComboBox termsComboBox;
    private Label contactLabel;
    private Label termsLabel;
    private Label priceLabel;
    private Label nameLabel;
    private TextBox priceTextBox;
    private TabControl tabControl;
    private TabPage notesTabPage;
    private TextBox notesTextBox;
    private TabPage itemsTabPage;
    private GroupBox itemPickerGroupBox;
    private DataGridView itemPickerGrid;
    private Button closePickerButton;
    private DataGridView itemsGrid;
    private Button addItemButton;
    private TabPage linkedTabPage;
    private TabPage ordersTabPage;
    private TabPage spareTabPage;
    private TabPage ledgerTabPage;
    private TabPage addressTabPage;
    private TextBox nameTextBox;
    private TextBox contactTextBox;
    private Timer startTimer;
    private Label accountLabel;
    private TextBox accountTextBox;
    private DataGridView linkedGrid;
    private Label linkedLabel;
    private RadioButton ordersAllRadioButton;
    private RadioButton ordersOpenRadioButton;
    private DataGridView ordersGrid;
    private DataGridView ledgerGrid;
    private TextBox addressCaption1TextBox;
    private Button addressInfoButton;
    private TextBox address5TextBox;
    private TextBox address3TextBox;
    private TextBox address2TextBox;
    private TextBox address4TextBox;
    private TextBox address1TextBox;
    private TextBox addressCaption5TextBox;
    private TextBox addressCaption3TextBox;
    private TextBox addressCaption2TextBox;
    private TextBox addressCaption4TextBox;
    private TabPage jobsTabPage;
    private RadioButton jobsAllRadioButton;
    private RadioButton jobsOpenRadioButton;
    private DataGridView jobsGrid;
    private TabPage attachmentsTabPage;
    private TextBox rateTextBox;
    private Label rateLabel;
    private TextBox daysTextBox;
    private Label daysLabel;
    private TextBox balanceTextBox;
    private Label balanceLabel;
    private TextBox factorTextBox;
    private Label factorLabel;
    private TextBox markupTextBox;
    private Label markupLabel;
    private Button saveButton;
    private ContextMenuStrip itemsMenu;
    private ToolStripMenuItem makePrimaryMenuItem;
    private ToolStripMenuItem removeMenuItem;
    private TextBox codeTextBox;
    private Label codeLabel;
    private Label statusLabel;
    private ContextMenuStrip actionsMenu;
    private ToolStripMenuItem placeholderMenuItem;
    private ToolStripMenuItem stampMenuItem;
    private ToolStripMenuItem ordersGridMenuItem;
    private ToolStripMenuItem subjectMenuItem;
    private ToolStripMenuItem detailsMenuItem;
    private Panel stampPanel;
    private Panel stampInnerPanel;
    private TextBox stampTextBox;
    private Button stampCancelButton;
    private Label stampCountLabel;
    private Label stampTextLabel;
    private TextBox stampCountTextBox;
    private Button stampOkButton;
    private ToolTip toolTip;
    private Panel newRecordPanel;
    private Panel newRecordInnerPanel;
    private Button newEntryButton;
    private Button homeButton;
    private Button stayButton;
    private Button actionsButton;
    private ToolStripSeparator actionsMenuSeparator;
    private Label popupTextLabel;
    private Panel balancePopupPanel;
    private Label popupYesLabel;
    private Label itemsHintLabel;
    private Label addressMark5Label;
    private Label addressMark4Label;
    private Label addressMark3Label;
    private Label addressMark2Label;
    private Label addressMark1Label;
    private ComboBox modeComboBox;
    private Label modeLabel;
    private Label markupHelpLabel;
    private Label factorHelpLabel;
    private Label accountHelpLabel;
    private Label daysHelpLabel;
    private Label popupCloseLabel;
    private TextBox stampDateTextBox;
    private Label stampDateLabel;
    private DateTimePicker stampDatePicker;
    private Label stampDateClearLabel;
    private Button ledgerMoreButton;
    private Button ordersMoreButton;
    private Button jobsMoreButton;
    private Button userButton;
    private Button closeButton;
    private Label popupNoLabel;
    private TextBox percentTextBox;
    private Label percentLabel;
    private CheckBox addressFlagCheckBox;
    private Button exportButton;
    private Button stampUserButton;
    private Panel renamePanel;
    private Panel renameInnerPanel;
    private Button renameCancelButton;
    private Label renameLabel;
    private RadioButton saveAsNewRadioButton;
    private RadioButton renameRadioButton;
    private Button renameOkButton;
    private Button renameCloseButton;
    private ToolStripMenuItem markMenuItem;
    private TextBox primaryItemTextBox;
    private ToolStripSeparator itemsMenuSeparator;
    private Label percentHelpLabel;
    private TextBox sequenceTextBox;

    /// <summary>
    /// Stores the record and owner ids and captures the current navigation button for
    /// FocusAndSubmit. No data is read here; that waits for the start timer.
    /// </summary>
    public LedgerPanel(int record, int owner)
    {
        InitializeComponent();
        recordId = record;
        ownerId = owner;
        menuButton = AppData.CurrentNavButton;
        // The close button starts disabled for a record id below 1.
        if (record < 1) closeButton.Enabled = false;
    }

    /// <summary>
    /// Stores the balance used in credit modes and shows it in currency format. GetBalance returns
    /// this stored number, not the text box contents.
    /// </summary>
    public void SetBalance(double value)
    {
        balance = value;
        balanceTextBox.Text = AppData.FormatValue(balance, AppData.CurrencyFormat);
    }

    public double GetBalance()
    {
        return balance;
    }

    private int GetPopupMode()
    {
        return popupMode;
    }

    /// <summary>
    /// Mode 1 shows yes and no and hides close, and mode 2 shows only close. Any other value resets
    /// the mode to 0 and hides close, but leaves yes and no as they were.
    /// </summary>
    private void SetPopupMode(int mode)
    {
        switch (mode)
        {
            case 1:
                popupYesLabel.Visible = true;
                popupNoLabel.Visible = true;
                popupCloseLabel.Visible = false;
                popupMode = mode;
                break;
            case 2:
                popupYesLabel.Visible = false;
                popupNoLabel.Visible = false;
                popupCloseLabel.Visible = true;
                popupMode = mode;
                break;
            default:
                popupMode = 0;
                popupCloseLabel.Visible = false;
                break;
        }
    }

    public int GetRecordId()
    {
        return recordId;
    }

    public void SetRecordId(int id)
    {
        recordId = id;
    }

    /// <summary>
    /// Child index 0 puts this panel at the front of its parent's z-order. The navigation button
    /// captured at construction is then clicked.
    /// </summary>
    public void FocusAndSubmit()
    {
        this.Parent.Controls.SetChildIndex(this, 0);
        menuButton.PerformClick();
    }

    public bool IsDirty()
    {
        return isDirty;
    }

    /// <summary>
    /// Rebuilds the linked grid from scratch on every call: four columns, then one row per reader
    /// row. Any error while reading is swallowed, so the grid keeps whatever rows were read before
    /// the failure.
    /// </summary>
    private void LoadLinked()
    {
        AppData.SetWaitCursor(true);
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        int row = -1;
        linkedGrid.Rows.Clear();
        linkedGrid.ColumnCount = 4;
        linkedGrid.Columns[0].HeaderText = TextLookup.Get(-690287083);
        linkedGrid.Columns[0].Width = 200;
        linkedGrid.Columns[1].HeaderText = TextLookup.Get(-690244778);
        linkedGrid.Columns[1].Width = 400;
        linkedGrid.Columns[2].HeaderText = TextLookup.Get(-690251934);
        linkedGrid.Columns[2].Width = 50;
        linkedGrid.Columns[3].HeaderText = TextLookup.Get(-690286551);
        linkedGrid.Columns[3].Width = 200;
        conn.Open();
        // The query is assembled from looked-up fragments around the record id.
        cmd.CommandText = TextLookup.Get(-690287100) + recordId + TextLookup.Get(-690286879);
        try
        {
            DbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // row starts at -1, so the first increment addresses index 0 of the row just
                // added.
                row++;
                linkedGrid.Rows.Add();
                linkedGrid[0, row].Value = string.Concat(reader[TextLookup.Get(-690243853)]);
                linkedGrid[1, row].Value = string.Concat(reader[TextLookup.Get(-690243869)]);
                linkedGrid[2, row].Value = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690284157)]));
                linkedGrid[3, row].Value = string.Concat(reader[TextLookup.Get(-690282972)]);
            }
        }
        catch { }
        conn.Close();
        AppData.SetWaitCursor(false);
        // Saved widths are applied after the columns are built and replace the default widths set
        // above.
        AppData.LoadColumnWidths(this, linkedGrid);
    }

    /// <summary>
    /// Loads one page of orders. With the cursor at its sentinel, it clears the grid and defines
    /// ten columns; otherwise it keeps the existing rows, and the new page lands above them.
    /// </summary>
    private void LoadOrders()
    {
        AppData.SetWaitCursor(true);
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        double total = 0;
        DateTime date = DateTime.Now;
        int row = 0;
        int count = 0;
        // Only the first page sets up the grid. Later pages, requested through the more button,
        // must keep the columns and rows already shown.
        if (ordersCursor >= 999999999)
        {
            ordersGrid.Rows.Clear();
            ordersGrid.ColumnCount = 10;
            ordersGrid.Columns[0].HeaderText = TextLookup.Get(-690286906);
            ordersGrid.Columns[0].Width = 120;
            ordersGrid.Columns[0].Visible = false;
            ordersGrid.Columns[1].HeaderText = TextLookup.Get(-690238469);
            ordersGrid.Columns[1].Width = 120;
            ordersGrid.Columns[2].HeaderText = TextLookup.Get(-690248210);
            ordersGrid.Columns[2].Width = 250;
            ordersGrid.Columns[3].HeaderText = TextLookup.Get(-690285039);
            ordersGrid.Columns[3].Width = 120;
            ordersGrid.Columns[4].HeaderText = TextLookup.Get(-690286793);
            ordersGrid.Columns[4].Width = 80;
            ordersGrid.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ordersGrid.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ordersGrid.Columns[5].HeaderText = TextLookup.Get(-690237675);
            ordersGrid.Columns[5].Width = 80;
            ordersGrid.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ordersGrid.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ordersGrid.Columns[6].HeaderText = TextLookup.Get(-690237961);
            ordersGrid.Columns[6].Width = 120;
            ordersGrid.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ordersGrid.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ordersGrid.Columns[7].HeaderText = TextLookup.Get(-690286808);
            ordersGrid.Columns[7].Width = 100;
            ordersGrid.Columns[7].DefaultCellStyle.Format = TextLookup.Get(-690252031);
            ordersGrid.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ordersGrid.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ordersGrid.Columns[8].HeaderText = TextLookup.Get(-690237069);
            ordersGrid.Columns[8].Width = 100;
            ordersGrid.Columns[8].DefaultCellStyle.Format = TextLookup.Get(-690252031);
            ordersGrid.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ordersGrid.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ordersGrid.Columns[9].Visible = false;
        }
        conn.Open();
        // The query carries the page size, record id, owner id and cursor, so each page continues
        // after the last id read. The open filter is added only while the open option is checked.
        cmd.CommandText = TextLookup.Get(-690286825) + pageSize + TextLookup.Get(-690286844) + recordId + TextLookup.Get(-690287595) + ownerId + TextLookup.Get(-690287489) + ordersCursor;
        if (ordersOpenRadioButton.Checked)
            cmd.CommandText += TextLookup.Get(-690287510);
        cmd.CommandText += TextLookup.Get(-690287536);
        try
        {
            DbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Rows are placed bottom-up in blocks of ten. When row drops below 0, ten blank
                // rows are inserted at the top and filling restarts at index 9. With 13 rows read,
                // the first ten fill indices 9 down to 0. The eleventh inserts a new block and the
                // last three fill 9, 8 and 7, leaving row at 7. The cleanup below removes those 7
                // blanks, so the first row read ends at the bottom.
                row--;
                if (row < 0)
                {
                    ordersGrid.Rows.Insert(0, 10);
                    row = 9;
                }
                count++;
                // The cursor moves to each row's id as the row is read, so after the loop it holds
                // the last id of the page.
                ordersCursor = (int)(AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690252057)])));
                // The hidden column 0 shows the id padded to at least four digits, so 7 becomes
                // 0007.
                ordersGrid[0, row].Value = ordersCursor.ToString().PadLeft(4, '0');
                ordersGrid[1, row].Value = string.Concat(reader[TextLookup.Get(-690238469)]);
                ordersGrid[2, row].Value = string.Concat(reader[TextLookup.Get(-690247156)]);
                ordersGrid[3, row].Value = string.Concat(reader[TextLookup.Get(-690238571)]);
                ordersGrid[4, row].Value = string.Concat(reader[TextLookup.Get(-690287436)]).Trim() + TextLookup.Get(-690231713) + AppData.FormatValue(string.Concat(reader[TextLookup.Get(-690287453)]), TextLookup.Get(-690287467));
                total = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690238542)]));
                ordersGrid[5, row].Value = total;
                ordersGrid[6, row].Value = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690238554)]));
                // A date that fails to parse, or falls outside the years 2001 to 2048, leaves the
                // cell empty.
                if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690238187)]), out date))
                    if (date.Year > 2000 && date.Year < 2049)
                        ordersGrid[7, row].Value = date;
                if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690238500)]), out date))
                    if (date.Year > 2000 && date.Year < 2049)
                        ordersGrid[8, row].Value = date;
            }
        }
        catch (Exception x)
        {
            MessageBox.Show(x.Message);
        }
        conn.Close();
        // A short page means the end was reached, so the more button hides. A full page keeps the
        // button visible even when no rows remain.
        if (count < pageSize)
            ordersMoreButton.Visible = false;
        else
            ordersMoreButton.Visible = true;
        // Remove extra rows //
        while (row > 0)
        {
            row--;
            // row equals the number of blanks still at the top of the newest block, so exactly
            // that many are removed from index 0. When no rows were read, row stays 0 and nothing
            // is removed.
            ordersGrid.Rows.RemoveAt(0);
        }
        // End Remove extra rows //
        if (ordersGrid.RowCount > 0)
            ordersGrid.CurrentCell = ordersGrid[1, ordersGrid.RowCount - 1];
        AppData.SetWaitCursor(false);
        AppData.LoadColumnWidths(this, ordersGrid);
    }

    /// <summary>
    /// Pages through the jobs list using the same cursor and bottom-up block filling as LoadOrders,
    /// with seven columns and the jobs open filter.
    /// </summary>
    private void LoadJobs()
    {
        AppData.SetWaitCursor(true);
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        int row = 0;
        int count = 0;
        // Only the first page, with the cursor at its sentinel, clears the grid and rebuilds its
        // columns.
        if (jobsCursor >= 999999999)
        {
            jobsGrid.Rows.Clear();
            jobsGrid.ColumnCount = 7;
            jobsGrid.Columns[0].HeaderText = TextLookup.Get(-690286906);
            jobsGrid.Columns[0].Width = 80;
            jobsGrid.Columns[1].HeaderText = TextLookup.Get(-690287481);
            jobsGrid.Columns[1].Width = 120;
            jobsGrid.Columns[2].HeaderText = TextLookup.Get(-690248225);
            jobsGrid.Columns[2].Width = 250;
            jobsGrid.Columns[3].HeaderText = TextLookup.Get(-690252088);
            jobsGrid.Columns[3].Width = 50;
            jobsGrid.Columns[4].HeaderText = TextLookup.Get(-690287372);
            jobsGrid.Columns[4].Width = 50;
            jobsGrid.Columns[5].HeaderText = TextLookup.Get(-690287392);
            jobsGrid.Columns[5].Width = 90;
            jobsGrid.Columns[5].DefaultCellStyle.Format = TextLookup.Get(-690252031);
            jobsGrid.Columns[6].HeaderText = TextLookup.Get(-690237069);
            jobsGrid.Columns[6].Width = 90;
            jobsGrid.Columns[6].DefaultCellStyle.Format = TextLookup.Get(-690252031);
        }
        conn.Open();
        // The page size, record id, owner id and cursor go into the query. The open filter is
        // appended only while the open option is checked, followed by the closing fragment.
        cmd.CommandText = TextLookup.Get(-690286825) + pageSize + TextLookup.Get(-690287411) + recordId + TextLookup.Get(-690287124) + ownerId + TextLookup.Get(-690287146) + jobsCursor;
        if (jobsOpenRadioButton.Checked)
            cmd.CommandText += TextLookup.Get(-690261441);
        cmd.CommandText += TextLookup.Get(-690261467);
        try
        {
            DbDataReader reader = cmd.ExecuteReader();
            DateTime date = DateTime.Now;
            while (reader.Read())
            {
                // Blocks of ten are inserted at the top and filled from index 9 downward, as in
                // LoadOrders.
                row--;
                if (row < 0)
                {
                    jobsGrid.Rows.Insert(0, 10);
                    row = 9;
                }
                count++;
                // jobsCursor moves to each row's id, so the next call resumes after the last job
                // shown.
                jobsCursor = (int)(AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690261497)])));
                jobsGrid[0, row].Value = string.Concat(jobsCursor).PadLeft(4, '0');
                jobsGrid[1, row].Value = string.Concat(reader[TextLookup.Get(-690257189)]);
                jobsGrid[2, row].Value = string.Concat(reader[TextLookup.Get(-690247156)]);
                jobsGrid[3, row].Value = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257873)]));
                jobsGrid[4, row].Value = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257890)]));
                if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690257204)]), out date))
                    if (date.Year > 2000 && date.Year < 2049)
                        jobsGrid[5, row].Value = date;
                if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690256994)]), out date))
                    if (date.Year > 2000 && date.Year < 2049)
                        jobsGrid[6, row].Value = date;
            }
        }
        catch (Exception x)
        {
            MessageBox.Show(x.Message);
        }
        conn.Close();
        // A short page hides the more button; a full page shows it.
        if (count < pageSize)
            jobsMoreButton.Visible = false;
        else
            jobsMoreButton.Visible = true;
        // Remove extra rows //
        while (row > 0)
        {
            row--;
            // Removes the blanks left at the top of the last inserted block.
            jobsGrid.Rows.RemoveAt(0);
        }
        // End Remove extra rows //
        if (jobsGrid.RowCount > 0)
            jobsGrid.CurrentCell = jobsGrid[1, jobsGrid.RowCount - 1];
        AppData.SetWaitCursor(false);
        AppData.LoadColumnWidths(this, jobsGrid);
    }

    /// <summary>
    /// Pages through ledger rows with the same cursor and block filling as LoadOrders. Each row is
    /// classed as debit or credit, and a figure is derived from the row's stored balance.
    /// </summary>
    private void LoadLedger()
    {
        AppData.SetWaitCursor(true);
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        int count = 0;
        int row = 0;
        if (ledgerCursor >= 999999999)
        {
            ledgerGrid.Rows.Clear();
            ledgerGrid.ColumnCount = 10;
            ledgerGrid.Columns[0].HeaderText = TextLookup.Get(-690252035);
            ledgerGrid.Columns[0].Width = 40;
            ledgerGrid.Columns[1].HeaderText = TextLookup.Get(-690231630);
            ledgerGrid.Columns[1].Width = 100;
            ledgerGrid.Columns[1].DefaultCellStyle.Format = TextLookup.Get(-690252031);
            ledgerGrid.Columns[2].HeaderText = TextLookup.Get(-690241236);
            ledgerGrid.Columns[2].Width = 100;
            ledgerGrid.Columns[3].HeaderText = TextLookup.Get(-690244778);
            ledgerGrid.Columns[3].Width = 150;
            ledgerGrid.Columns[4].HeaderText = TextLookup.Get(-690261384);
            ledgerGrid.Columns[4].Width = 70;
            ledgerGrid.Columns[5].HeaderText = TextLookup.Get(-690261395);
            ledgerGrid.Columns[5].Width = 50;
            ledgerGrid.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ledgerGrid.Columns[6].HeaderText = TextLookup.Get(-690261405);
            ledgerGrid.Columns[6].Width = 50;
            ledgerGrid.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ledgerGrid.Columns[7].HeaderText = TextLookup.Get(-690241177);
            ledgerGrid.Columns[7].Width = 50;
            ledgerGrid.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ledgerGrid.Columns[8].HeaderText = TextLookup.Get(-690261414);
            ledgerGrid.Columns[8].Width = 50;
            ledgerGrid.Columns[8].Visible = false;
            ledgerGrid.Columns[9].Visible = false;
        }
        conn.Open();
        // There is no open filter here, and the cursor comes before the owner id in the query.
        cmd.CommandText = TextLookup.Get(-690286825) + pageSize + TextLookup.Get(-690261429) + recordId + TextLookup.Get(-690261282) + ledgerCursor + TextLookup.Get(-690261306) + ownerId + TextLookup.Get(-690261202);
        try
        {
            DbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                row--;
                if (row < 0)
                {
                    ledgerGrid.Rows.Insert(0, 10);
                    row = 9;
                }
                count++;
                ledgerCursor = (int)(AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690261233)])));
                double amt = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690261121)]));
                DateTime date;
                if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690261135)]), out date)) ledgerGrid[1, row].Value = date;
                string stamp = string.Concat(reader[TextLookup.Get(-690261150)]);
                bool isCredit;
                // The row's type text is compared with seven looked-up values. A match fixes the
                // side, and two of the matches also change the shown text: one appends looked-up
                // text and the other replaces it. Any other text falls back to the sign of the
                // amount: a negative amount is a debit, zero or positive a credit.
                if (stamp == TextLookup.Get(-690261165))
                    isCredit = false;
                else if (stamp == TextLookup.Get(-690261176))
                    isCredit = true;
                else if (stamp == TextLookup.Get(-690261057))
                {
                    isCredit = false;
                    stamp += TextLookup.Get(-690261004);
                }
                else if (stamp == TextLookup.Get(-690261069))
                    isCredit = false;
                else if (stamp == TextLookup.Get(-690261083))
                    isCredit = true;
                else if (stamp == TextLookup.Get(-690261098))
                    isCredit = true;
                else if (stamp == TextLookup.Get(-690261115))
                {
                    isCredit = false;
                    stamp = TextLookup.Get(-690261015);
                }
                else
                {
                    if (amt < 0)
                        isCredit = false;
                    else
                        isCredit = true;
                }
                ledgerGrid[2, row].Value = stamp;
                ledgerGrid[3, row].Value = string.Concat(reader[TextLookup.Get(-690261034)]);
                ledgerGrid[4, row].Value = string.Concat(reader[TextLookup.Get(-690261049)]);
                // Debit or Credit
                if (!isCredit)
                {
                    // A debit shows its absolute amount in column 5 and then continues as a
                    // negative number, so column 7 is the stored balance minus the debit. An
                    // amount of -25 with a stored balance of 100 shows 25 and 75.
                    amt = Math.Abs(amt);
                    ledgerGrid[5, row].Value = amt;
                    amt = 0 - amt;
                }
                else
                    ledgerGrid[6, row].Value = amt;
                stamp = string.Concat(reader[TextLookup.Get(-690261958)]);
                double bal = AppData.ToNumber(stamp);
                // Column 7 is filled only when the stored balance field is not empty; an empty
                // field leaves the cell blank.
                if (stamp != string.Empty)
                    ledgerGrid[7, row].Value = AppData.FormatValue(bal + amt, TextLookup.Get(-690251961));
                // Column 8 takes one name field and falls back to a second field when the first is
                // blank after trimming.
                stamp = string.Concat(reader[TextLookup.Get(-690246922)]).Trim();
                if (stamp == string.Empty)
                    stamp = string.Concat(reader[TextLookup.Get(-690247156)]);
                ledgerGrid[8, row].Value = stamp;
                // Hidden column 9 keeps the row's id next to its values.
                ledgerGrid[9, row].Value = ledgerCursor;
            }
        }
        catch (Exception x)
        {
            MessageBox.Show(x.Message);
        }
        conn.Close();
        if (count < pageSize)
            ledgerMoreButton.Visible = false;
        else
            ledgerMoreButton.Visible = true;
        // Remove extra rows //
        while (row > 0)
        {
            row--;
            ledgerGrid.Rows.RemoveAt(0);
        }
        // End Remove extra rows //
        if (ledgerGrid.RowCount > 0)
            ledgerGrid.CurrentCell = ledgerGrid[1, ledgerGrid.RowCount - 1];
        // Row numbers in column 0 are recomputed over the whole grid after each page, because new
        // pages are inserted above rows that were already numbered.
        for (row = 0; row < ledgerGrid.RowCount; row++) ledgerGrid[0, row].Value = row + 1;
        AppData.SetWaitCursor(false);
        AppData.LoadColumnWidths(this, ledgerGrid);
    }

    /// <summary>
    /// Refills the terms list with a looked-up default first, then one entry per row of the terms
    /// query. There is no try block here, so a failing query throws to the caller.
    /// </summary>
    private void FillTerms()
    {
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        termsComboBox.Items.Clear();
        termsComboBox.Items.Add(TextLookup.Get(-690261971));
        conn.Open();
        cmd.CommandText = TextLookup.Get(-690261981);
        DbDataReader reader = cmd.ExecuteReader();
        while (reader.Read())
        {
            termsComboBox.Items.Add(string.Concat(reader[TextLookup.Get(-690250954)]));
        }
        conn.Close();
        // Selects the default. LoadRecord then overwrites the text with the record's stored terms.
        termsComboBox.SelectedIndex = 0;
    }

    /// <summary>
    /// Fills the header fields, then items, sequence, notes and address, and finally clears the
    /// dirty state. UpdateSequence reads the first items row, so it must run after LoadItems.
    /// </summary>
    private void LoadRecord()
    {
        FillTerms();
        balanceLabel.Visible = true;
        balanceTextBox.Visible = true;
        modeComboBox.Items.Clear();
        modeComboBox.Items.Add(TextLookup.Get(-690261945));
        modeComboBox.Items.Add(TextLookup.Get(-690261840));
        modeComboBox.Items.Add(TextLookup.Get(-690261874));
        // A recordId of -1 skips the read and sets up a new record. 0 and above run the query,
        // which is also scoped by owner id.
        if (recordId > -1)
        {
            statusLabel.Text = TextLookup.Get(-690261778);
            DbConnection conn = AppData.CreateConnection();
            DbCommand cmd = AppData.CreateCommand(conn);
            conn.Open();
            cmd.CommandText = TextLookup.Get(-690261795) + recordId + TextLookup.Get(-690226672) + ownerId + TextLookup.Get(-690260452) + recordId;
            DbDataReader reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                nameTextBox.Text = string.Concat(reader[TextLookup.Get(-690243853)]);
                codeTextBox.Text = string.Concat(reader[TextLookup.Get(-690251093)]);
                contactTextBox.Text = string.Concat(reader[TextLookup.Get(-690243869)]);
                // The percent is truncated to a whole number. A result equal to the looked-up text
                // leaves the box empty.
                percentTextBox.Text = string.Concat((int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690284042)])));
                if (percentTextBox.Text == TextLookup.Get(-690251191))
                    percentTextBox.Text = string.Empty;
                accountTextBox.Text = string.Concat(reader[TextLookup.Get(-690238067)]);
                // Setting Text instead of SelectedIndex lets a stored value show even when it is
                // not among the listed terms.
                termsComboBox.Text = string.Concat(reader[TextLookup.Get(-690250954)]);
                rateTextBox.Text = AppData.FormatValue(string.Concat(reader[TextLookup.Get(-690251103)]), TextLookup.Get(-690257793));
                daysTextBox.Text = string.Concat(reader[TextLookup.Get(-690284146)]);
                factorTextBox.Text = AppData.FormatValue(string.Concat(reader[TextLookup.Get(-690260225)]), TextLookup.Get(-690257793));
                priceTextBox.Text = AppData.FormatValue(string.Concat(reader[TextLookup.Get(-690251069)]), AppData.CurrencyFormat);
                savedTotal = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690284056)]));
                balanceTextBox.Text = AppData.FormatValue(savedTotal, AppData.CurrencyFormat);
                markupTextBox.Text = AppData.FormatValue(string.Concat(reader[TextLookup.Get(-690260239)]), TextLookup.Get(-690257793));
                notesTextBox.Text = string.Concat(reader[TextLookup.Get(-690246903)]);
                address1TextBox.Text = string.Concat(reader[TextLookup.Get(-690284085)]);
                address2TextBox.Text = string.Concat(reader[TextLookup.Get(-690282948)]);
                address3TextBox.Text = string.Concat(reader[TextLookup.Get(-690282960)]);
                address4TextBox.Text = string.Concat(reader[TextLookup.Get(-690260253)]);
                address5TextBox.Text = string.Concat(reader[TextLookup.Get(-690260265)]);
                string[] primaryItemParts;
                // The primary item is stored as one text of three comma-separated parts: id,
                // reference and note. Only a value that splits into exactly three parts is taken;
                // anything else leaves the primary fields unset.
                string primaryItem = string.Concat(reader[TextLookup.Get(-690248263)]).Trim();
                primaryItemParts = primaryItem.Split(',');
                if (primaryItemParts.Length == 3)
                {
                    primaryItemTextBox.Text = primaryItem;
                    primaryItemId = (int)AppData.ToNumber(primaryItemParts[0]);
                    primaryItemRef = primaryItemParts[1];
                    primaryItemNote = primaryItemParts[2];
                }
                // A mode field equal to the looked-up value selects index 1, or index 2 when a
                // second field also matches. Both put the panel in credit mode and store the read
                // total as the balance, so ShowCreditBalance will not recompute it. Any other
                // value selects index 0.
                if (string.Concat(reader[TextLookup.Get(-690251923)]).ToUpper() == TextLookup.Get(-690251168))
                {
                    modeComboBox.SelectedIndex = 1;
                    if (string.Concat(reader[TextLookup.Get(-690251157)]) == TextLookup.Get(-690283903))
                        modeComboBox.SelectedIndex = 2;
                    SetBalance(savedTotal);
                    balanceLabel.Text = TextLookup.Get(-690260277);
                    IsCreditMode = true;
                }
                else
                {
                    modeComboBox.SelectedIndex = 0;
                    IsCreditMode = false;
                }
                // Baseline for the rename check in saveButton_Click and the duplicate check in
                // SaveRecord.
                savedName = nameTextBox.Text;
                savedCode = codeTextBox.Text;
            }
            else
            {
                // No row for this id and owner: the list entry is refreshed and the panel closes.
                // isDirty is cleared first so closeButton_Click does not ask for confirmation.
                conn.Close();
                MessageBox.Show(TextLookup.Get(-690260166));
                RefreshListEntry(recordId);
                isDirty = false;
                closeButton_Click(null, null);
                return;
            }
            conn.Close();
        }
        else
        {
            // New record: the mode comes from IsCreditMode as set by the owner before loading.
            if (IsCreditMode)
                modeComboBox.SelectedIndex = 1;
            else
                modeComboBox.SelectedIndex = 0;
            statusLabel.Text = TextLookup.Get(-690260201);
        }
        LoadItems();
        UpdateSequence();
        LoadNotes();
        LoadAddress();
        // Filling the fields raises their change handlers, which mark the panel dirty. Clearing
        // the flag and hiding the save button last undoes that.
        isDirty = false;
        saveButton.Visible = false;
    }

    /// <summary>
    /// Reads the five address captions from the first row of one query, and ticks the flag box if a
    /// second query returns any row. Errors are swallowed and leave the designer defaults in place.
    /// </summary>
    private void LoadAddress()
    {
        // Fill Address tab
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        conn.Open();
        try
        {
            cmd.CommandText = TextLookup.Get(-690260216);
            DbDataReader reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                addressCaption1TextBox.Text = string.Concat(reader[TextLookup.Get(-690284006)]);
                addressCaption2TextBox.Text = string.Concat(reader[TextLookup.Get(-690284019)]);
                addressCaption3TextBox.Text = string.Concat(reader[TextLookup.Get(-690284032)]);
                addressCaption4TextBox.Text = string.Concat(reader[TextLookup.Get(-690260151)]);
                addressCaption5TextBox.Text = string.Concat(reader[TextLookup.Get(-690260036)]);
            }
            // The first reader must be closed before the same command runs a second query on this
            // connection.
            reader.Close();
            cmd.CommandText = TextLookup.Get(-690260049);
            reader = cmd.ExecuteReader();
            if (reader.Read())
                addressFlagCheckBox.Checked = true;
        }
        catch { }
        conn.Close();
        // A ticked flag opens the address tab straight away.
        if (addressFlagCheckBox.Checked)
            tabControl.SelectedTab = addressTabPage;
    }

    /// <summary>
    /// Replaces the notes text with the notes query's value when that query returns a row. With no
    /// row, the text set by LoadRecord stays.
    /// </summary>
    private void LoadNotes()
    {
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        conn.Open();
        cmd.CommandText = TextLookup.Get(-690260007) + recordId;
        DbDataReader reader = cmd.ExecuteReader();
        if (reader.Read())
            notesTextBox.Text = string.Concat(reader[TextLookup.Get(-690246903)]);
        conn.Close();
    }

    /// <summary>
    /// Makes the text boxes placed directly on the panel and on the address tab read-only, and
    /// disables the combo boxes, the add button and item editing. The notes box sits inside a tab
    /// page, so it is handled by name. isLocked then makes SaveRecord refuse to write.
    /// </summary>
    private void LockEditing()
    {
        foreach (Control ctrl in this.Controls)
        {
            if (ctrl is TextBox)
                ((TextBox)ctrl).ReadOnly = true;
        }
        termsComboBox.Enabled = false;
        modeComboBox.Enabled = false;
        notesTextBox.ReadOnly = true;
        addItemButton.Enabled = false;
        itemsGrid.ReadOnly = true;
        foreach (Control ctrl in addressTabPage.Controls)
        {
            if (ctrl is TextBox)
                ((TextBox)ctrl).ReadOnly = true;
        }
        isLocked = true;
    }

    /// <summary>
    /// An unsaved record goes straight to SaveRecord as new. For a saved record, a changed name or
    /// code opens the rename panel, where the user picks between renaming this record and saving a
    /// copy; renameOkButton_Click then calls SaveRecord with that choice. With neither field
    /// changed, the record is updated in place.
    /// </summary>
    private void saveButton_Click(object sender, EventArgs e)
    {
        if (recordId < 1)
        {
            SaveRecord(true);
            return;
        }

        if (nameTextBox.Text != savedName || codeTextBox.Text != savedCode)
        {
            // changedFields collects looked-up text for each changed field and is placed in both
            // the label and the rename option.
            string changedFields = string.Empty;
            if (nameTextBox.Text != savedName)
                changedFields += TextLookup.Get(-690260962);
            if (codeTextBox.Text != savedCode)
                changedFields += TextLookup.Get(-690260981);
            renameLabel.Text = TextLookup.Get(-690260869) + changedFields + TextLookup.Get(-690260890) + changedFields + TextLookup.Get(-690260819);
            renameRadioButton.Checked = true;
            saveAsNewRadioButton.Checked = false;
            renameRadioButton.Text = TextLookup.Get(-690268626) + changedFields + TextLookup.Get(-690260864);
            // The panel is placed 130 pixels down, with its right edge lined up with the save
            // button's right edge.
            renamePanel.Top = 130;
            renamePanel.Left = this.saveButton.Right - renamePanel.Width;
            renamePanel.Visible = true;
            renamePanel.BringToFront();
        }
        else
            SaveRecord(false);
    }

    /// <summary>
    /// Validates the input, then writes the main row, its second row, notes, items, address
    /// settings and attachments inside one transaction, committing only if every step succeeds.
    /// After the commit it writes a rate history row outside the transaction, reloads what changed,
    /// and updates the list entry and the caption.
    /// </summary>
    private void SaveRecord(bool asNew)
    {
        if (isLocked)
        {
            AppData.ShowAccessNotice(saveButton.Parent, 1, saveButton.Location);
            return;
        }

        // New item codes are handled first and outside the transaction. A failed check or a
        // declined confirmation switches to the items tab and saves nothing.
        if (codesChanged)
        {
            if (!SaveItemCodes())
            {
                tabControl.SelectedTab = itemsTabPage;
                return;
            }
            codesChanged = false;
        }
        double oldRate = 0;
        bool historyNeeded = false;
        bool committed = false;
        bool isNew = false;
        string error = string.Empty;
        // Lets pending window messages run before the slow database work begins.
        Application.DoEvents();
        int targetId = -1;
        int row = 0;
        // Text values are escaped once here, before being joined into the SQL strings below.
        string iName = AppData.EscapeSql(nameTextBox.Text.Trim());
        string iCode = AppData.EscapeSql(codeTextBox.Text.Trim());
        string iContact = AppData.EscapeSql(contactTextBox.Text);
        string iTerms = AppData.EscapeSql(termsComboBox.Text.Trim());
        string iAccount = AppData.EscapeSql(accountTextBox.Text.Trim());
        string iDays = AppData.EscapeSql(daysTextBox.Text.Trim());
        string iAddress1 = AppData.EscapeSql(address1TextBox.Text.Trim());
        string iAddress2 = AppData.EscapeSql(address2TextBox.Text.Trim());
        string iAddress3 = AppData.EscapeSql(address3TextBox.Text.Trim());
        string iAddress4 = AppData.EscapeSql(address4TextBox.Text.Trim());
        string iAddress5 = AppData.EscapeSql(address5TextBox.Text.Trim());
        int iSequence = (int)AppData.ToNumber(sequenceTextBox.Text);
        int iPercent = (int)AppData.ToNumber(percentTextBox.Text);
        // An empty terms value is replaced by the same default that FillTerms lists first, both in
        // the box and in the value saved.
        if (iTerms == string.Empty)
            termsComboBox.Text = iTerms = TextLookup.Get(-690261971);

        // Name and contact are required; an empty value in either stops the save with a message.
        if (iName == string.Empty || iContact == string.Empty)
        {
            MessageBox.Show(TextLookup.Get(-690260744));
            return;
        }

        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        conn.Open();

        // The duplicate check runs only for new records or when the name or code changed, so an
        // unchanged record is not counted against itself. A count above 0 stops the save.
        if (recordId < 1 || nameTextBox.Text != savedName || codeTextBox.Text != savedCode)
        {
            cmd.CommandText = TextLookup.Get(-690260691) + iName + TextLookup.Get(-690241954) + iCode + TextLookup.Get(-690241974);
            if (AppData.ToInt(cmd.ExecuteScalar()) > 0)
            {
                MessageBox.Show(TextLookup.Get(-690260628));
                conn.Close();
                return;
            }
        }

        // The new id is the number returned by the id query plus one. If reading it throws, 0 is
        // used, so the id becomes 1.
        if (asNew)
        {
            cmd.CommandText = TextLookup.Get(-690260592);
            try
            {
                targetId = (int)AppData.ToNumber(string.Concat(cmd.ExecuteScalar()));
            }
            catch
            {
                targetId = 0;
            }
            targetId++;
            isNew = true;
            // Copying a saved record: the notes, items and address shown must be written under the
            // new id, so their flags are set. Every item row id is zeroed so that the loop below
            // inserts new rows instead of updating the originals.
            if (recordId > 0)
            {
                if (notesTextBox.Text != string.Empty)
                    notesChanged = true;
                if (itemsGrid.RowCount > 0)
                {
                    for (row = 0; row < itemsGrid.RowCount; row++)
                        itemsGrid[0, row].Value = 0;
                    itemsChanged = true;
                }
                if (address1TextBox.Text != string.Empty ||
                    address2TextBox.Text != string.Empty ||
                    address3TextBox.Text != string.Empty ||
                    address4TextBox.Text != string.Empty ||
                    address5TextBox.Text != string.Empty)
                    addressChanged = true;
            }
        }
        else
            targetId = recordId;
        AppData.ShowProgress(this, 5, saveButton.Location);
        int modeFlag = 0;
        // Every write from here on uses this transaction; any exception rolls them all back.
        DbTransaction tran = conn.BeginTransaction();
        cmd.Transaction = tran;
        try
        {
            // A mode that was never chosen is derived from the terms: matching the looked-up value
            // gives index 1, anything else index 0.
            if (modeComboBox.SelectedIndex < 0)
            {
                if (iTerms == TextLookup.Get(-690260530))
                    modeComboBox.SelectedIndex = 1;
                else
                    modeComboBox.SelectedIndex = 0;
            }
            string modeText = TextLookup.Get(-690251082);
            // Indexes 1 and 2 both store flag 1 and differ only in modeText; index 0 stores flag
            // 0.
            switch (modeComboBox.SelectedIndex)
            {
                case 1:
                    modeText = TextLookup.Get(-690251199);
                    modeFlag = 1;
                    break;
                case 2:
                    modeText = TextLookup.Get(-690283903);
                    modeFlag = 1;
                    break;
                default:
                    modeText = TextLookup.Get(-690251082);
                    modeFlag = 0;
                    break;
            }

            if (asNew)
            {
                // New record: inserts the main row with the current site id, the new id and all
                // header values. The rate, factor, price, balance and markup boxes are passed
                // through EscapeNumber.
                cmd.CommandText = TextLookup.Get(-690260539) + AppData.CurrentSiteId + TextLookup.Get(-690242252) + targetId + TextLookup.Get(-690242465) + iName + TextLookup.Get(-690249318) + iCode + TextLookup.Get(-690249318) + iAddress1 + TextLookup.Get(-690249318) + iContact + TextLookup.Get(-690248029) + iPercent + TextLookup.Get(-690242465) + iTerms + TextLookup.Get(-690248029) + modeFlag + TextLookup.Get(-690225787) + AppData.EscapeNumber(rateTextBox.Text) + TextLookup.Get(-690259244) + AppData.EscapeNumber(factorTextBox.Text) + TextLookup.Get(-690242252) + iSequence + TextLookup.Get(-690242465) + iDays + TextLookup.Get(-690249318) + AppData.EscapeSql(primaryItemTextBox.Text) + TextLookup.Get(-690249318) + modeText + TextLookup.Get(-690249318) + iAddress2 + TextLookup.Get(-690249318) + iAddress3 + TextLookup.Get(-690249318) + iAddress4 + TextLookup.Get(-690249318) + iAddress5 + TextLookup.Get(-690248029) + AppData.EscapeNumber(priceTextBox.Text) + TextLookup.Get(-690242252) + AppData.EscapeNumber(balanceTextBox.Text) + TextLookup.Get(-690242252) + AppData.EscapeNumber(markupTextBox.Text) + TextLookup.Get(-690255593);
                cmd.ExecuteNonQuery();

                // Next come the row holding the account and rate for this owner, and a row linking
                // the new id to the owner in pmStudies. historyNeeded is set so that the first
                // rate also gets a history row.
                cmd.CommandText = TextLookup.Get(-690259256) + targetId + TextLookup.Get(-690242252) + ownerId + TextLookup.Get(-690242465) + iAccount + TextLookup.Get(-690248029) + AppData.EscapeNumber(rateTextBox.Text) + TextLookup.Get(-690275460);
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO pmStudies (pms_masterDrawing, pms_company) VALUES (" + targetId + "," + ownerId + ")";
                cmd.ExecuteNonQuery();

                historyNeeded = true;
            }
            else
            {
                // Existing record: the stored rate is read first, and a rate box that differs from
                // it means a history row is written after the commit. A stored 10 and a new 12.5
                // give a recorded difference of 2.5.
                cmd.CommandText = TextLookup.Get(-690227757) + targetId + TextLookup.Get(-690226672) + ownerId;
                oldRate = AppData.ToNumber(string.Concat(cmd.ExecuteScalar()));
                if (oldRate != AppData.ToNumber(rateTextBox.Text))
                    historyNeeded = true;
                // The update stores the previous rate next to the new one, along with every header
                // value.
                cmd.CommandText = TextLookup.Get(-690259123) + iName + TextLookup.Get(-690259041) + iCode + TextLookup.Get(-690259058) + iAddress1 + TextLookup.Get(-690258952) + iContact + TextLookup.Get(-690258981) + iPercent + TextLookup.Get(-690259001) + iTerms + TextLookup.Get(-690259918) + modeFlag + TextLookup.Get(-690259935) + iAccount + TextLookup.Get(-690259956) + AppData.FormatNumber(oldRate) + TextLookup.Get(-690259850) + AppData.EscapeNumber(rateTextBox.Text) + TextLookup.Get(-690259860) + AppData.EscapeNumber(factorTextBox.Text) + TextLookup.Get(-690259881) + iSequence + TextLookup.Get(-690259899) + iDays + TextLookup.Get(-690259788) + AppData.EscapeSql(primaryItemTextBox.Text) + TextLookup.Get(-690259806) + modeText + TextLookup.Get(-690259824) + iAddress2 + TextLookup.Get(-690259715) + iAddress3 + TextLookup.Get(-690259734) + iAddress4 + TextLookup.Get(-690259753) + iAddress5 + TextLookup.Get(-690259772) + AppData.EscapeNumber(priceTextBox.Text) + TextLookup.Get(-690259663) + AppData.EscapeNumber(balanceTextBox.Text) + TextLookup.Get(-690259681) + AppData.EscapeNumber(markupTextBox.Text) + TextLookup.Get(-690226451) + targetId;
                cmd.ExecuteNonQuery();

                cmd.CommandText = TextLookup.Get(-690259700) + iAccount + TextLookup.Get(-690259616) + AppData.EscapeNumber(rateTextBox.Text) + TextLookup.Get(-690226508) + targetId + TextLookup.Get(-690226672) + ownerId;
                // Tries an update first; when no row matches this id and owner, a new row is
                // inserted instead.
                if (cmd.ExecuteNonQuery() < 1)
                {
                    cmd.CommandText = TextLookup.Get(-690259641) + targetId + TextLookup.Get(-690242252) + ownerId + TextLookup.Get(-690225787) + AppData.EscapeNumber(rateTextBox.Text) + TextLookup.Get(-690275460);
                    cmd.ExecuteNonQuery();
                }
            }

            committed = true;

            // Notes use the same update-then-insert pattern, keyed by the target id.
            if (notesChanged)
            {
                cmd.CommandText = TextLookup.Get(-690259503) + AppData.EscapeSql(notesTextBox.Text) + TextLookup.Get(-690258396) + targetId;
                if (cmd.ExecuteNonQuery() < 1)
                {
                    cmd.CommandText = TextLookup.Get(-690258421) + targetId + TextLookup.Get(-690242465) + AppData.EscapeSql(notesTextBox.Text) + TextLookup.Get(-690242378);
                    cmd.ExecuteNonQuery();
                }
            }

            if (itemsChanged)
            {
                int id = 0, itemId = 0;
                string itemText = string.Empty;
                double price = 0;
                double cost = 0;
                string note = string.Empty;
                double qty = 0;
                int first = 1;
                // Rows are written in grid order. Hidden rows are saved rows the user removed, and
                // they are deleted by id. Visible rows with an id above 0 are updated; all other
                // visible rows are inserted.
                for (row = 0; row < itemsGrid.RowCount; row++)
                {
                    id = (int)AppData.ToNumber(string.Concat(itemsGrid[0, row].Value));
                    if (!itemsGrid.Rows[row].Visible)
                    {
                        cmd.CommandText = TextLookup.Get(-690258355) + id;
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        itemId = (int)AppData.ToNumber(string.Concat(itemsGrid[1, row].Value));
                        itemText = string.Concat(itemsGrid[6, row].Value);
                        note = string.Concat(itemsGrid[7, row].Value);
                        // The note and the column 12 number are stored as one text. Any separator
                        // in the note is removed, then the separator and the whole number are
                        // appended; LoadItems splits this back into columns 7 and 12.
                        note = note.Replace(TextLookup.Get(-690242252), string.Empty);
                        note = note + TextLookup.Get(-690242252) + (int)AppData.ToNumber(string.Concat(itemsGrid[12, row].Value));
                        qty = AppData.ToNumber(string.Concat(itemsGrid[8, row].Value));
                        // A quantity that is missing, zero or negative is stored as 1.
                        if (qty <= 0)
                            qty = 1;
                        price = AppData.ToNumber(string.Concat(itemsGrid[9, row].Value));
                        cost = AppData.ToNumber(string.Concat(itemsGrid[10, row].Value));
                        if (id > 0)
                        {
                            cmd.CommandText = TextLookup.Get(-690258277) + AppData.EscapeSql(itemText) + TextLookup.Get(-690258199) + AppData.EscapeSql(note) + TextLookup.Get(-690258219) + AppData.FormatNumber(qty) + TextLookup.Get(-690258113) + AppData.FormatNumber(price) + TextLookup.Get(-690258133) + AppData.FormatNumber(cost) + TextLookup.Get(-690258154) + first + TextLookup.Get(-690276228) + id;
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            cmd.CommandText = TextLookup.Get(-690258051) + targetId + TextLookup.Get(-690242252) + itemId + TextLookup.Get(-690242465) + AppData.EscapeSql(itemText) + TextLookup.Get(-690249318) + AppData.EscapeSql(note) + TextLookup.Get(-690248029) + AppData.FormatNumber(qty) + TextLookup.Get(-690242252) + AppData.FormatNumber(price) + TextLookup.Get(-690242252) + AppData.FormatNumber(cost) + TextLookup.Get(-690242252) + first + TextLookup.Get(-690255593);
                            cmd.ExecuteNonQuery();

                            // After an insert, the new id is read back into column 0, so a later
                            // save updates this row instead of inserting it again.
                            cmd.CommandText = TextLookup.Get(-690249328);
                            id = (int)AppData.ToNumber(string.Concat(cmd.ExecuteScalar()));
                            itemsGrid[0, row].Value = string.Concat(id);
                        }
                        // first is 1 only for the first visible row written and 0 for every later
                        // row. The row the sort placed on top is therefore the one stored with the
                        // mark.
                        first = 0;
                    }
                }
            }

            committed = true;
            if (addressChanged)
            {
                // Address settings are replaced as a whole: two statements run, then the five
                // captions are inserted, then the flag value chosen by the checkbox.
                cmd.CommandText = TextLookup.Get(-690257928);
                cmd.ExecuteNonQuery();
                cmd.CommandText = TextLookup.Get(-690258885);
                cmd.ExecuteNonQuery();
                cmd.CommandText = TextLookup.Get(-690258819) + AppData.EscapeSql(addressCaption1TextBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(addressCaption2TextBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(addressCaption3TextBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(addressCaption4TextBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(addressCaption5TextBox.Text) + TextLookup.Get(-690242378);
                cmd.ExecuteNonQuery();
                string flag = TextLookup.Get(-690238518);
                if (addressFlagCheckBox.Checked)
                    flag = TextLookup.Get(-690251374);
                cmd.CommandText = TextLookup.Get(-690258796) + flag + TextLookup.Get(-690242378);
                cmd.ExecuteNonQuery();
            }

            committed = true;
            // Only the first control on the attachments tab is examined, because the loop ends
            // after one pass. If that control is the attachment panel and saving its pending
            // changes fails, the thrown exception rolls back the whole save.
            foreach (Control ctrl in attachmentsTabPage.Controls)
            {
                if (ctrl.Name == TextLookup.Get(-690258742) && ((AttachmentPanel)ctrl).HasPendingChanges() && !((AttachmentPanel)ctrl).SavePendingChanges(targetId))
                    throw new ApplicationException(TextLookup.Get(-690258629));
                break;
            }

            // Totals are updated inside the same transaction; a false result also rolls everything
            // back.
            if (!AppData.UpdateRecordTotals(cmd, targetId))
                throw new ApplicationException(TextLookup.Get(-690258666));

            tran.Commit();

            // Flags, recordId and the name and code baseline change only after a successful
            // commit, so a failed save keeps them for another try.
            itemsChanged = false;
            notesChanged = false;
            addressChanged = false;
            recordId = targetId;
            savedName = nameTextBox.Text;
            savedCode = codeTextBox.Text;
            error = string.Empty;
        }
        catch (Exception x)
        {
            // The rollback undoes every write above. The message is shown below, and the method
            // returns without touching flags or list entries.
            tran.Rollback();
            error = x.Message;
            committed = false;
        }

        if (error != string.Empty)
        {
            conn.Close();
            AppData.ShowProgress(this, 1);
            MessageBox.Show(TextLookup.Get(-690258561) + error);
            return;
        }

        if (historyNeeded)
        {
            // Runs after the commit without a transaction, so a failure here only shows a message
            // and does not undo the save. For a new record oldRate is still 0, so the recorded
            // difference equals the new rate.
            cmd.Transaction = null;
            cmd.CommandText = TextLookup.Get(-690275472) + recordId + TextLookup.Get(-690242252) + AppData.FormatSqlDate(DateTime.Now) + TextLookup.Get(-690258528) + AppData.FormatNumber(AppData.ToNumber(rateTextBox.Text) - oldRate) + TextLookup.Get(-690258546) + AppData.FormatNumber(oldRate) + TextLookup.Get(-690242252) + ownerId + TextLookup.Get(-690255593);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
            conn.Close();
            // The ledger is reset to its first page and reloaded only if it had columns, meaning
            // its tab was opened before; an unopened tab stays unloaded.
            ledgerGrid.Rows.Clear();
            ledgerCursor = 999999999;
            if (ledgerGrid.ColumnCount > 0)
                LoadLedger();
        }

        if (conn.State == ConnectionState.Open)
            conn.Close();

        // Rows added from the picker are read back from the database. The flag is cleared either
        // way.
        if (reloadItems)
        {
            LoadItems();
        }
        reloadItems = false;

        // A new record adds a list entry in the main window; an updated record refreshes its
        // existing entry.
        if (committed)
            if (isNew)
                AddListEntry(recordId);
            else
                RefreshListEntry(recordId);

        AppData.ShowProgress(this, 1);
        statusLabel.Text = TextLookup.Get(-690261778);
        AppData.SetCaption(TextLookup.Get(-690253732) + iName);

        // After the first save of a new record, the panel offering the next step is shown 50
        // pixels in from the right edge.
        if (isNewRecord)
        {
            newRecordPanel.Left = this.Width - newRecordPanel.Width - 50;
            newRecordPanel.Top = 157;
            newRecordPanel.Visible = true;
        }

        // A balance text that differs from the total read at load triggers a cost price
        // recalculation for the record, and then becomes the new baseline.
        if (AppData.ToNumber(balanceTextBox.Text) != savedTotal)
        {
            AppData.RecalculateCostPrices(recordId);
            savedTotal = AppData.ToNumber(balanceTextBox.Text);
        }
        saveButton.Visible = false;
        isDirty = false;
        // IsCreditMode follows the flag just stored, and credit modes also refresh the stored
        // balance from the text box.
        if (modeFlag == 1)
            IsCreditMode = true;
        else
            IsCreditMode = false;
        if (modeComboBox.SelectedIndex > 0)
            SetBalance(AppData.ToNumber(balanceTextBox.Text));
    }

    /// <summary>
    /// Shared TextChanged handler for the header fields and the address text boxes, whose values
    /// are saved with the main row.
    /// </summary>
    private void Field_Changed(object sender, EventArgs e)
    {
        MarkDirty();
    }

    /// <summary>
    /// Caption and flag edits also set addressChanged, so that SaveRecord rewrites the separate
    /// address settings.
    /// </summary>
    private void Address_Changed(object sender, EventArgs e)
    {
        addressChanged = true;
        MarkDirty();
    }

    /// <summary>
    /// Reformats rate, factor, markup and price when focus leaves them. Price uses the currency
    /// format; the others share one looked-up format.
    /// </summary>
    private void NumberField_Leave(object sender, EventArgs e)
    {
        string format = TextLookup.Get(-690257793);
        if (((TextBox)sender).Name == priceTextBox.Name)
            format = AppData.CurrencyFormat;
        ((TextBox)sender).Text = AppData.FormatValue((((TextBox)sender).Text ?? string.Empty), format);
    }

    private void closePickerButton_Click(object sender, EventArgs e)
    {
        itemPickerGroupBox.Visible = false;
    }

    /// <summary>
    /// Rebuilds the picker grid from the item query and shows it over the items tab. Column 1 holds
    /// a button cell in each row. Hidden columns 0 and 3 carry the item id and a second name field,
    /// which itemPickerGrid_CellClick copies into the items grid.
    /// </summary>
    private void addItemButton_Click(object sender, EventArgs e)
    {
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        conn.Open();
        cmd.CommandText = TextLookup.Get(-690258449);
        DbDataReader reader = cmd.ExecuteReader();

        itemPickerGrid.Rows.Clear();
        itemPickerGrid.Columns.Clear();
        itemPickerGrid.ColumnCount = 6;
        itemPickerGrid.Columns[0].HeaderText = string.Empty;
        itemPickerGrid.Columns[0].Visible = false;
        itemPickerGrid.Columns[1].HeaderText = string.Empty;
        itemPickerGrid.Columns[1].Width = 20;
        itemPickerGrid.Columns[2].HeaderText = TextLookup.Get(-690252968);
        itemPickerGrid.Columns[2].Width = 200;
        itemPickerGrid.Columns[3].HeaderText = string.Empty;
        itemPickerGrid.Columns[3].Visible = false;
        itemPickerGrid.Columns[4].HeaderText = TextLookup.Get(-690245654);
        itemPickerGrid.Columns[4].Width = 310;
        itemPickerGrid.Columns[5].HeaderText = TextLookup.Get(-690265541);
        itemPickerGrid.Columns[5].Width = 55;
        // The code column is shown only when AppData.ShowCodes is set.
        itemPickerGrid.Columns[5].Visible = AppData.ShowCodes;
        itemPickerGrid.ReadOnly = true;

        int count = 0;
        string text = string.Empty;
        while (reader.Read())
        {
            itemPickerGrid.Rows.Add();
            itemPickerGrid.Rows[count].Cells[1] = new DataGridViewButtonCell();
            itemPickerGrid[1, count].Value = TextLookup.Get(-690253701);
            itemPickerGrid[0, count].Value = string.Concat((int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690252945)])));
            itemPickerGrid[2, count].Value = string.Concat(reader[TextLookup.Get(-690247156)]);
            itemPickerGrid[3, count].Value = string.Concat(reader[TextLookup.Get(-690246922)]);
            // Column 4 joins up to six text fields. The first is set when it is not empty, and
            // each later non-empty field is appended after looked-up separator text.
            text = string.Concat(reader[TextLookup.Get(-690247041)]).Trim();
            if (text != string.Empty)
                itemPickerGrid[4, count].Value = text;
            text = string.Concat(reader[TextLookup.Get(-690247052)]).Trim();
            if (text != string.Empty)
                itemPickerGrid[4, count].Value += TextLookup.Get(-690225310) + text;
            text = string.Concat(reader[TextLookup.Get(-690247063)]).Trim();
            if (text != string.Empty)
                itemPickerGrid[4, count].Value += TextLookup.Get(-690225310) + text;
            text = string.Concat(reader[TextLookup.Get(-690247074)]).Trim();
            if (text != string.Empty)
                itemPickerGrid[4, count].Value += TextLookup.Get(-690225310) + text;
            text = string.Concat(reader[TextLookup.Get(-690247085)]).Trim();
            if (text != string.Empty)
                itemPickerGrid[4, count].Value += TextLookup.Get(-690225310) + text;
            text = string.Concat(reader[TextLookup.Get(-690247096)]).Trim();
            if (text != string.Empty)
                itemPickerGrid[4, count].Value += TextLookup.Get(-690225310) + text;
            itemPickerGrid[5, count].Value = string.Concat(reader[TextLookup.Get(-690246936)]);
            count++;
        }
        conn.Close();
        itemPickerGroupBox.Visible = true;
    }

    /// <summary>
    /// Rebuilds the items grid for the record, appending a filter when AppData.FilterMode is 1. It
    /// then sorts the grid so the tagged row leads, and resets itemsChanged because the grid now
    /// matches the database.
    /// </summary>
    private void LoadItems()
    {
        AppData.SetWaitCursor(true);
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        string filter = string.Empty;
        if (AppData.FilterMode == 1)
            filter = TextLookup.Get(-690265556);
        conn.Open();
        cmd.CommandText = TextLookup.Get(-690265567) + recordId + TextLookup.Get(-690265285) + filter;
        DbDataReader reader = cmd.ExecuteReader();
        itemsGrid.Rows.Clear();
        // Fourteen columns. Hidden 0 and 1 hold the row id and item id; 2 is the menu button; 5 is
        // the primary marker; 6 is the item text; 7 and 12 are the two parts of the stored note;
        // 8, 9 and 10 are quantity, price and cost; 11 is the code; hidden 13 is the sort tag.
        itemsGrid.ColumnCount = 14;
        itemsGrid.Columns[0].Visible = false;
        itemsGrid.Columns[1].Visible = false;
        itemsGrid.Columns[2].HeaderText = string.Empty;
        itemsGrid.Columns[2].Width = 20;
        itemsGrid.Columns[3].HeaderText = TextLookup.Get(-690252968);
        itemsGrid.Columns[3].Width = 100;
        itemsGrid.Columns[3].ReadOnly = true;
        itemsGrid.Columns[4].ReadOnly = true;
        itemsGrid.Columns[4].Visible = false;
        itemsGrid.Columns[5].HeaderText = string.Empty;
        itemsGrid.Columns[5].Width = 35;
        itemsGrid.Columns[5].ReadOnly = true;
        itemsGrid.Columns[5].Visible = false;
        itemsGrid.Columns[6].HeaderText = TextLookup.Get(-690265316);
        itemsGrid.Columns[6].Width = 130;
        itemsGrid.Columns[7].HeaderText = TextLookup.Get(-690265338);
        itemsGrid.Columns[7].Width = 100;
        itemsGrid.Columns[8].HeaderText = TextLookup.Get(-690265229);
        itemsGrid.Columns[8].Width = 100;
        itemsGrid.Columns[9].HeaderText = TextLookup.Get(-690265247);
        itemsGrid.Columns[9].Width = 100;
        itemsGrid.Columns[12].HeaderText = TextLookup.Get(-690241207);
        itemsGrid.Columns[12].Width = 100;
        itemsGrid.Columns[10].HeaderText = TextLookup.Get(-690251976);
        itemsGrid.Columns[10].Width = 80;
        itemsGrid.Columns[11].HeaderText = TextLookup.Get(-690265541);
        itemsGrid.Columns[11].Width = 50;
        itemsGrid.Columns[11].Visible = AppData.ShowCodes;
        itemsGrid.Columns[12].HeaderText = TextLookup.Get(-690241207);
        itemsGrid.Columns[12].Width = 100;
        itemsGrid.Columns[13].Visible = false;
        int row = 0;
        double value = 0;
        int itemId = 0;
        bool hasPrimary = false;
        string[] parts;
        while (reader.Read())
        {
            itemsGrid.Rows.Add();
            itemsGrid[2, row] = new DataGridViewButtonCell();
            itemsGrid[0, row].Value = string.Concat(reader[TextLookup.Get(-690252057)]);
            itemId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690252945)]));
            itemsGrid[1, row].Value = string.Concat(itemId);
            // Only a row whose item id equals primaryItemId gets the marker. When no row matches,
            // hasPrimary stays false and the marker column stays hidden.
            if (itemId == primaryItemId)
            {
                itemsGrid[5, row].Value = TextLookup.Get(-690265267);
                hasPrimary = true;
            }
            itemsGrid[2, row].Value = TextLookup.Get(-690253701);
            itemsGrid[3, row].Value = string.Concat(reader[TextLookup.Get(-690247156)]);
            itemsGrid[4, row].Value = string.Concat(reader[TextLookup.Get(-690246922)]);
            itemsGrid[6, row].Value = string.Concat(reader[TextLookup.Get(-690240023)]);
            // The separator text is appended before splitting so the split yields at least a
            // second part, which goes to column 12.
            parts = string.Concat(reader[TextLookup.Get(-690265277)], TextLookup.Get(-690242252)).Split(',');
            itemsGrid[7, row].Value = parts[0];
            itemsGrid[12, row].Value = parts[1];
            value = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690238484)]));
            // A stored quantity or price of 0 is shown as 1.
            if (value == 0)
                value = 1;
            itemsGrid[8, row].Value = AppData.FormatValue(value, TextLookup.Get(-690257793));
            value = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690265162)]));
            if (value == 0)
                value = 1;
            itemsGrid[9, row].Value = AppData.FormatValue(value, TextLookup.Get(-690257793));
            itemsGrid[10, row].Value = AppData.FormatValue(string.Concat(reader[TextLookup.Get(-690251053)]), AppData.CurrencyFormat);
            itemsGrid[11, row].Value = string.Concat(reader[TextLookup.Get(-690246936)]);
            // The first row read gets one tag value and every other row another. The descending
            // sort below orders by this tag, and makePrimaryMenuItem_Click and ResetPrimaryRow use
            // the same two values to move a different row to the top.
            if (row == 0)
                itemsGrid[13, row].Value = TextLookup.Get(-690251366);
            else
                itemsGrid[13, row].Value = TextLookup.Get(-690251191);
            row++;
        }
        conn.Close();
        itemsGrid.Sort(itemsGrid.Columns[13], ListSortDirection.Descending);
        itemsChanged = false;
        // Codes already saved become read-only, so SaveItemCodes treats only newly typed codes as
        // new.
        if (AppData.ShowCodes)
            LockSavedCodes();
        // The marker column is visible only when the primary item was found among the rows.
        itemsGrid.Columns[5].Visible = hasPrimary;
        AppData.SetWaitCursor(false);
        AppData.LoadColumnWidths(this, itemsGrid);
    }

    /// <summary>
    /// Makes each non-empty code cell read-only. SaveItemCodes skips read-only cells, so locked
    /// codes are never validated or stored again.
    /// </summary>
    private void LockSavedCodes()
    {
        for (int i = 0; i < itemsGrid.RowCount; i++)
        {
            if (string.Concat(itemsGrid[11, i].Value) != string.Empty)
                itemsGrid[11, i].ReadOnly = true;
        }
    }

    /// <summary>
    /// Has no effect while AppData reports that a layout is loading. Otherwise it shows the save
    /// button and sets isDirty, which closeButton_Click checks before closing.
    /// </summary>
    public void MarkDirty()
    {
        if (!AppData.IsLoadingLayout())
        {
            saveButton.Visible = true;
            isDirty = true;
        }
    }

    /// <summary>
    /// Identifies the tab by its text and loads its content only the first time, judged by an empty
    /// grid. The attachments panel is created once, sized to fill its tab, and anchored on all
    /// sides.
    /// </summary>
    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        AppData.SetWaitCursor(true);
        string tab = tabControl.SelectedTab.Text;
        if (tab == TextLookup.Get(-690282233))
        {
            if (itemsGrid.RowCount < 1)
                LoadItems();
        }
        else if (tab == TextLookup.Get(-690265177))
        {
            if (linkedGrid.RowCount < 1)
                LoadLinked();
            // Each time the linked tab is shown, its header color is set to the panel background,
            // replacing the header color set in Load.
            linkedGrid.ColumnHeadersDefaultCellStyle.BackColor = this.BackColor;
        }
        else if (tab == TextLookup.Get(-690253602))
        {
            if (ordersGrid.RowCount < 1)
                LoadOrders();
        }
        else if (tab == TextLookup.Get(-690253529))
        {
            if (jobsGrid.RowCount < 1)
                LoadJobs();
        }
        else if (tab == TextLookup.Get(-690265191))
        {
            if (ledgerGrid.RowCount < 1)
                LoadLedger();
        }
        else if (tab == TextLookup.Get(-690285644))
        {
            // attachmentsLoaded keeps a second panel from being added when the tab is selected
            // again.
            if (!attachmentsLoaded)
            {
                AttachmentPanel panel = new AttachmentPanel(recordId, false);
                attachmentsTabPage.Controls.Add(panel);
                panel.Size = attachmentsTabPage.Size;
                panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                panel.BringToFront();
                attachmentsLoaded = true;
            }
        }
        AppData.SetWaitCursor(false);
    }

    private void notesTextBox_TextChanged(object sender, EventArgs e)
    {
        notesChanged = true;
        Field_Changed(null, null);
    }

    /// <summary>
    /// Removes the spare tab, applies the shared colors, and starts the timer so loading runs on a
    /// later tick, after this handler returns.
    /// </summary>
    private void LedgerPanel_Load(object sender, EventArgs e)
    {
        tabControl.TabPages.Remove(spareTabPage);
        this.BackColor = AppData.BackgroundColor;
        linkedGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
        itemsGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
        itemPickerGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
        ordersGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
        jobsGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
        ledgerGrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
        startTimer.Enabled = true;
        percentLabel.Visible = AppData.ShowPercent;
        percentTextBox.Visible = AppData.ShowPercent;
    }

    /// <summary>
    /// The timer is disabled first so loading runs once. LoadRecord must finish before the locks
    /// below, because the lock choice reads the mode it selected.
    /// </summary>
    private void startTimer_Tick(object sender, EventArgs e)
    {
        startTimer.Enabled = false;
        LoadRecord();
        // User mode 1 removes four tabs.
        switch (AppData.GetUserMode())
        {
            case 1:
                tabControl.TabPages.Remove(itemsTabPage);
                tabControl.TabPages.Remove(ordersTabPage);
                tabControl.TabPages.Remove(spareTabPage);
                tabControl.TabPages.Remove(ledgerTabPage);
                break;
        }
        AppData.SetColumnsSortable(itemsGrid, false);
        // Only id -1 counts as new, which later decides whether SaveRecord shows the next-step
        // panel.
        if (recordId == -1)
            isNewRecord = true;
        else
            isNewRecord = false;
        if (AppData.MultiSiteEnabled)
        {
            AppData.SetSiteButtonText(userButton, GetUserName(ownerId));
            userButton.Visible = true;
        }
        // Users below level 2 get locked fields in every mode; in mode 0 the mode selector is
        // disabled as well.
        if (modeComboBox.SelectedIndex == 0)
        {
            if (AppData.CurrentUser.Level < 2)
                LockEditing();
            if (AppData.CurrentUser.Level < 2)
            {
                modeComboBox.Enabled = false;
                return;
            }
        }
        else if (AppData.CurrentUser.Level < 2)
            LockEditing();
    }

    private void RefreshListEntry(int id)
    {
        AppData.MainWindow.RefreshEntry(id);
    }

    private void AddListEntry(int id)
    {
        AppData.MainWindow.AddEntry(id);
    }

    /// <summary>
    /// Only a click on the button column of a data row adds an item. The new row copies the item
    /// id, two name fields and the code from the picker, and gets looked-up starting values for row
    /// id, quantity, price, cost and sort tag. SaveRecord inserts any row whose column 0 does not
    /// read as a number above 0.
    /// </summary>
    private void itemPickerGrid_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        int pickerRow = e.RowIndex;
        int column = e.ColumnIndex;
        if (column != 1 || pickerRow < 0)
            return;
        itemsGrid.Rows.Add();
        int row = itemsGrid.Rows.Count - 1;
        itemsGrid[2, row] = new DataGridViewButtonCell();
        itemsGrid[2, row].Value = TextLookup.Get(-690253701);
        itemsGrid[0, row].Value = TextLookup.Get(-690251191);
        itemsGrid[1, row].Value = itemPickerGrid[0, pickerRow].Value;
        itemsGrid[3, row].Value = itemPickerGrid[2, pickerRow].Value;
        itemsGrid[4, row].Value = itemPickerGrid[3, pickerRow].Value;
        itemsGrid[8, row].Value = TextLookup.Get(-690251366);
        itemsGrid[9, row].Value = TextLookup.Get(-690251191);
        itemsGrid[10, row].Value = TextLookup.Get(-690251191);
        itemsGrid[11, row].Value = itemPickerGrid[5, pickerRow].Value;
        itemsGrid[13, row].Value = TextLookup.Get(-690251191);
        itemsChanged = true;
        // reloadItems makes SaveRecord read the items back after writing them.
        reloadItems = true;
        MarkDirty();
    }

    /// <summary>
    /// Retags the current row as the only leading row and sorts it to the top. Balance and sequence
    /// are then refreshed, since both read row 0.
    /// </summary>
    private void makePrimaryMenuItem_Click(object sender, EventArgs e)
    {
        int row = itemsGrid.CurrentRow.Index;
        for (int i = 0; i < itemsGrid.RowCount; i++) itemsGrid[13, i].Value = TextLookup.Get(-690251191);
        itemsGrid[13, row].Value = TextLookup.Get(-690251366);
        itemsGrid.Sort(itemsGrid.Columns[13], ListSortDirection.Descending);
        UpdateBalanceFromItems();
        UpdateSequence();
        itemsChanged = true;
        MarkDirty();
    }

    /// <summary>
    /// Users below level 2 get no item menu in either mode. The menu opens only when the clicked
    /// cell holds the button caption.
    /// </summary>
    private void itemsGrid_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (IsCreditMode)
        {
            if (AppData.CurrentUser.Level < 2)
                return;
        }
        else if (AppData.CurrentUser.Level < 2)
            return;
        if (e.RowIndex < 0)
            return;
        if (string.Concat(itemsGrid.CurrentCell.Value) == TextLookup.Get(-690253701))
        {
            // Full-row selection makes the clicked row appear in SelectedRows, which
            // removeMenuItem_Click reads.
            itemsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            itemsGrid.Rows[itemsGrid.CurrentRow.Index].Selected = true;
            itemsMenu.Show(Control.MousePosition.X + 15, Control.MousePosition.Y + 15);
        }
    }

    private void itemsGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
    }

    /// <summary>
    /// An unsaved row is dropped at once. A saved row is only hidden, so that SaveRecord can delete
    /// it by id. Errors, such as there being no selected row, are swallowed.
    /// </summary>
    private void removeMenuItem_Click(object sender, EventArgs e)
    {
        // remove a row
        try
        {
            int row = itemsGrid.SelectedRows[0].Index;
            if (AppData.ToNumber(string.Concat(itemsGrid[0, row].Value)) == 0)
                itemsGrid.Rows.RemoveAt(row);
            else
                itemsGrid.Rows[row].Visible = false;
            // After a removal the first visible row becomes the leading row, and the balance and
            // sequence follow it.
            ResetPrimaryRow();
            UpdateBalanceFromItems();
            UpdateSequence();
            itemsChanged = true;
            MarkDirty();
        }
        catch { }
    }

    /// <summary>
    /// Tags the first visible row as leading and every other row, hidden ones included, as not
    /// leading, then sorts again. An empty grid is left alone.
    /// </summary>
    private void ResetPrimaryRow()
    {
        if (itemsGrid.RowCount < 1)
            return;
        bool primarySet = false;
        for (int row = 0; row < itemsGrid.RowCount; row++)
        {
            if (!primarySet && itemsGrid.Rows[row].Visible)
            {
                itemsGrid[13, row].Value = TextLookup.Get(-690251366);
                primarySet = true;
            }
            else
                itemsGrid[13, row].Value = TextLookup.Get(-690251191);
        }
        itemsGrid.Sort(itemsGrid.Columns[13], ListSortDirection.Descending);
    }

    private void addressInfoButton_Click(object sender, EventArgs e)
    {
        MessageBox.Show(TextLookup.Get(-690265205));
    }

    /// <summary>
    /// Code edits are upper-cased and only raise codesChanged. For other edits, a quantity, price
    /// or cost of 0 or less is replaced with looked-up text: one value for quantity and price,
    /// another for cost.
    /// </summary>
    private void itemsGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex == 11)
        {
            itemsGrid[11, e.RowIndex].Value = string.Concat(itemsGrid[11, e.RowIndex].Value).ToUpper();
            codesChanged = true;
            return;
        }
        if (AppData.ToNumber(string.Concat(itemsGrid[8, e.RowIndex].Value)) <= 0)
            itemsGrid[8, e.RowIndex].Value = TextLookup.Get(-690251366);
        if (AppData.ToNumber(string.Concat(itemsGrid[9, e.RowIndex].Value)) <= 0)
            itemsGrid[9, e.RowIndex].Value = TextLookup.Get(-690251366);
        if (AppData.ToNumber(string.Concat(itemsGrid[10, e.RowIndex].Value)) <= 0)
            itemsGrid[10, e.RowIndex].Value = TextLookup.Get(-690251844);
        // Only edits to the leading row change the header: quantity or cost updates the balance,
        // and column 12 updates the sequence.
        if (e.RowIndex == 0)
        {
            if (e.ColumnIndex == 8 || e.ColumnIndex == 10)
                UpdateBalanceFromItems();
            if (e.ColumnIndex == 12)
                UpdateSequence();
        }
        // When the edited row carries the primary marker, its primary text is rebuilt from the new
        // values.
        if (string.Concat(itemsGrid[5, e.RowIndex].Value) != string.Empty)
            SetPrimaryItem(e.RowIndex);
    }

    /// <summary>
    /// Checks every code typed since load, meaning non-empty cells not yet read-only. Each must be
    /// exactly three letters from A to Z: ABC passes, while AB or AB1 stops with a message. When at
    /// least one valid new code exists, the user must confirm; each code is then stored against its
    /// item id and locked. Returns false to stop the save.
    /// </summary>
    private bool SaveItemCodes()
    {
        string code = string.Empty;
        int i = 0;
        bool valid = true;
        int newCodeCount = 0;
        for (i = 0; i < itemsGrid.RowCount; i++)
        {
            code = string.Concat(itemsGrid[11, i].Value);
            if (code.Length > 0 && !itemsGrid[11, i].ReadOnly)
            {
                // The first invalid code found ends the method, so at most one message is shown.
                newCodeCount++;
                if (code.Length != 3)
                    valid = false;
                else
                    foreach (char letter in code)
                        if (letter < 'A' || letter > 'Z')
                            valid = false;
                if (!valid)
                {
                    MessageBox.Show(code + TextLookup.Get(-690265775));
                    return false;
                }
            }
        }
        // With no new codes there is nothing to confirm or store.
        if (newCodeCount < 1)
            return true;
        // Declining the confirmation returns false, which also cancels the save.
        if (MessageBox.Show(TextLookup.Get(-690264549), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
            return false;
        int id = 0;
        for (i = 0; i < itemsGrid.RowCount; i++)
        {
            code = string.Concat(itemsGrid[11, i].Value);
            if (code.Length > 0 && !itemsGrid[11, i].ReadOnly)
            {
                id = (int)AppData.ToNumber(string.Concat(itemsGrid[1, i].Value));
                AppData.SetCurrencyCode(id, code, string.Empty, 1);
                itemsGrid[11, i].ReadOnly = true;
            }
        }
        return true;
    }

    /// <summary>
    /// Clears the balance, which stays blank in credit modes (index above 0). Otherwise it is the
    /// leading row's cost divided by its quantity, with a quantity of 0 or less treated as 1: cost
    /// 50 and quantity 4 give 12.5.
    /// </summary>
    private void UpdateBalanceFromItems()
    {
        balanceTextBox.Text = string.Empty;
        if (modeComboBox.SelectedIndex > 0)
            return;
        if (itemsGrid.RowCount > 0)
        {
            double cost = AppData.ToNumber(string.Concat(itemsGrid[10, 0].Value));
            double quantity = AppData.ToNumber(string.Concat(itemsGrid[8, 0].Value));
            if (quantity <= 0)
                quantity = 1;
            balanceTextBox.Text = AppData.FormatValue(cost / quantity, AppData.CurrencyFormat);
        }
        balanceLabel.Text = TextLookup.Get(-690264339);
    }

    /// <summary>
    /// Copies the leading row's column 12 value, as a whole number, into the hidden field that
    /// SaveRecord stores. An empty grid leaves the field unchanged.
    /// </summary>
    private void UpdateSequence()
    {
        if (itemsGrid.RowCount > 0)
            sequenceTextBox.Text = string.Concat((int)AppData.ToNumber(string.Concat(itemsGrid[12, 0].Value)));
    }

    /// <summary>
    /// Resets every primary item field, clears the marker on each row, hides the marker column and
    /// marks the panel dirty.
    /// </summary>
    private void ClearPrimaryItem()
    {
        primaryItemId = 0;
        primaryItemNote = string.Empty;
        primaryItemRef = string.Empty;
        primaryItemTextBox.Text = string.Empty;
        for (int i = 0; i < itemsGrid.RowCount; i++)
            itemsGrid[5, i].Value = string.Empty;
        itemsGrid.Columns[5].Visible = false;
        MarkDirty();
    }

    /// <summary>
    /// Clears any previous marker first, so at most one row is marked. The text joins id, reference
    /// and note with looked-up separator text. Commas in the note become spaces because LoadRecord
    /// splits the stored text on commas and accepts it only with exactly three parts.
    /// </summary>
    private void SetPrimaryItem(int row)
    {
        ClearPrimaryItem();
        itemsGrid[5, row].Value = TextLookup.Get(-690265267);
        itemsGrid.Columns[5].Visible = true;
        primaryItemId = (int)AppData.ToNumber(string.Concat(itemsGrid[1, row].Value));
        primaryItemNote = string.Concat(itemsGrid[6, row].Value).Replace(',', ' ');
        primaryItemRef = string.Concat(itemsGrid[4, row].Value).Replace(TextLookup.Get(-690242252), string.Empty);
        primaryItemTextBox.Text = primaryItemId + TextLookup.Get(-690242252) + primaryItemRef + TextLookup.Get(-690242252) + primaryItemNote;
        MarkDirty();
    }

    /// <summary>
    /// Computes the credit balance through AppData only while it is still -1, showing progress
    /// meanwhile; later calls just display the stored value.
    /// </summary>
    private void ShowCreditBalance()
    {
        if (GetBalance() == -1)
        {
            AppData.ShowProgress(this, 2, saveButton.Location);
            Application.DoEvents();
            SetBalance(AppData.ComputeCostPrice(recordId, false));
            AppData.ShowProgress(this, 0);
        }
        balanceTextBox.Text = AppData.FormatValue(GetBalance(), AppData.CurrencyFormat);
        balanceLabel.Text = TextLookup.Get(-690260277);
    }

    /// <summary>
    /// The grid reuses its editing control, so the handler is removed before it is added, which
    /// keeps it attached only once.
    /// </summary>
    private void itemsGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        e.Control.KeyPress -= new KeyPressEventHandler(ItemsEditor_KeyPress);
        e.Control.KeyPress += new KeyPressEventHandler(ItemsEditor_KeyPress);
    }

    /// <summary>
    /// In the quantity, price, cost and column 12 cells, only digits, the decimal separator and
    /// backspace (8) get through; other keys are cancelled by setting '\0'. Every key that gets
    /// through marks the items as changed.
    /// </summary>
    private void ItemsEditor_KeyPress(object sender, KeyPressEventArgs e)
    {
        int col = ((DataGridViewTextBoxEditingControl)sender).EditingControlDataGridView.CurrentCell.ColumnIndex;
        if (col == 9 || col == 8 || col == 10 || col == 12)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != AppData.DecimalSeparator && e.KeyChar != 8)
            {
                e.KeyChar = '\0';
                return;
            }
        }
        itemsChanged = true;
        MarkDirty();
    }

    /// <summary>
    /// Allows digits, backspace and one decimal separator. A second separator is dropped when the
    /// text already contains one.
    /// </summary>
    private void NumberField_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == 8 || char.IsNumber(e.KeyChar) || e.KeyChar == AppData.DecimalSeparator)
        {
            if (e.KeyChar == AppData.DecimalSeparator && ((TextBox)sender).Text.IndexOf(AppData.DecimalSeparator) > -1)
            {
                e.KeyChar = '\0';
                return;
            }
        }
        else
            e.KeyChar = '\0';
    }

    /// <summary>
    /// Opens an order grid for this record that covers the whole panel and resizes with it.
    /// </summary>
    private void ordersGridMenuItem_Click(object sender, EventArgs e)
    {
        OrderGridControl grid = new OrderGridControl(ownerId);
        grid.SetPartId(recordId);
        this.Controls.Add(grid);
        grid.Size = this.Size;
        grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        grid.BringToFront();
    }

    /// <summary>
    /// Opens a subject editor for this record over the whole panel.
    /// </summary>
    private void subjectMenuItem_Click(object sender, EventArgs e)
    {
        SubjectEditor editor = new SubjectEditor(recordId);
        this.Controls.Add(editor);
        editor.Size = this.Size;
        editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        editor.BringToFront();
    }

    /// <summary>
    /// Clears the text and count boxes and shows the stamp panel at a fixed position. On multi-site
    /// setups the user button's width and text are copied.
    /// </summary>
    private void stampMenuItem_Click(object sender, EventArgs e)
    {
        stampTextBox.Text = string.Empty;
        stampCountTextBox.Text = string.Empty;
        stampPanel.Left = 53;
        stampPanel.Top = 25;
        if (AppData.MultiSiteEnabled)
        {
            stampUserButton.Width = userButton.Width;
            stampUserButton.Text = userButton.Text;
            stampUserButton.Visible = true;
        }
        stampPanel.Visible = true;
    }

    private void stampCancelButton_Click(object sender, EventArgs e)
    {
        stampPanel.Visible = false;
    }

    /// <summary>
    /// A count of 0 stops the process with a message. The insert and the id read back run in one
    /// transaction, which is committed only when the returned id is at least 1.
    /// </summary>
    private void stampOkButton_Click(object sender, EventArgs e)
    {
        int id = (int)AppData.ToNumber(stampCountTextBox.Text);
        if (id == 0)
        {
            MessageBox.Show(TextLookup.Get(-690264361));
            return;
        }
        // Without a picked date, the value is 1 January 2000. Opening the picker's dropdown hides
        // the read-only text box, and that is how a chosen date is detected.
        DateTime date = new DateTime(2000, 1, 1);
        if (!stampDateTextBox.Visible)
            date = stampDatePicker.Value;
        bool saved = false;
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        int newId = 0;
        conn.Open();
        // The transaction is kept on the command so that the catch block can roll it back.
        cmd.Transaction = conn.BeginTransaction();
        try
        {
            cmd.CommandText = TextLookup.Get(-690264286) + AppData.EscapeSql(stampTextBox.Text) + TextLookup.Get(-690248029) + id + TextLookup.Get(-690242252) + AppData.FormatSqlDate(date) + TextLookup.Get(-690264144) + recordId + TextLookup.Get(-690255593);
            cmd.ExecuteNonQuery();
            cmd.CommandText = TextLookup.Get(-690249328);
            newId = AppData.ToInt(cmd.ExecuteScalar());
            if (newId < 1)
            {
                cmd.Transaction.Rollback();
                saved = false;
            }
            else
            {
                cmd.Transaction.Commit();
                saved = true;
            }
        }
        catch
        {
            cmd.Transaction.Rollback();
            saved = false;
        }
        // Recalculation runs on the same connection whatever the outcome of the transaction.
        AppData.RecalculateItem(conn, recordId);
        conn.Close();
        if (!saved)
        {
            MessageBox.Show(TextLookup.Get(-690264158));
            return;
        }
        // On success, an order grid opens for the new job with the entered quantity and this
        // record.
        OrderGridControl grid = new OrderGridControl(ownerId);
        grid.SetJobId(newId);
        grid.SetJobQuantity((int)AppData.ToNumber(stampCountTextBox.Text ?? string.Empty));
        grid.SetPartId(recordId);
        grid.Size = this.Size;
        grid.Anchor = this.Anchor;
        this.Controls.Add(grid);
        grid.BringToFront();
        stampPanel.Visible = false;
    }

    /// <summary>
    /// Opens a detail panel for this record that covers the whole panel.
    /// </summary>
    private void detailsMenuItem_Click(object sender, EventArgs e)
    {
        DetailPanel2 panel = new DetailPanel2(recordId);
        this.Controls.Add(panel);
        panel.Size = this.Size;
        panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        panel.BringToFront();
    }

    /// <summary>
    /// Closes the active page through the main window.
    /// </summary>
    private void homeButton_Click(object sender, EventArgs e)
    {
        AppData.MainWindow.CloseActivePage();
    }

    /// <summary>
    /// Hides the next-step panel and clears isNewRecord, so later saves do not show it again.
    /// </summary>
    private void stayButton_Click(object sender, EventArgs e)
    {
        newRecordPanel.Visible = false;
        isNewRecord = false;
    }

    private void newEntryButton_Click(object sender, EventArgs e)
    {
        AppData.MainWindow.OpenNew();
    }

    /// <summary>
    /// Record-specific actions are visible only for a loaded record (id above -1) in credit mode.
    /// Users below level 2 see stamp, subject and details disabled.
    /// </summary>
    private void actionsButton_Click(object sender, EventArgs e)
    {
        if (recordId > -1 && IsCreditMode)
        {
            ordersGridMenuItem.Visible = true;
            subjectMenuItem.Visible = true;
            stampMenuItem.Visible = true;
            detailsMenuItem.Visible = true;
        }
        else
        {
            ordersGridMenuItem.Visible = false;
            subjectMenuItem.Visible = false;
            stampMenuItem.Visible = false;
            detailsMenuItem.Visible = false;
        }
        if (AppData.CurrentUser.Level < 2)
            stampMenuItem.Enabled = false;
        if (AppData.CurrentUser.Level < 2)
        {
            subjectMenuItem.Enabled = false;
            detailsMenuItem.Enabled = false;
        }
        actionsMenu.Show(Control.MousePosition.X + 15, Control.MousePosition.Y + 15);
    }

    /// <summary>
    /// In question mode, yes switches to the items tab; the mode is reset in every case.
    /// </summary>
    private void popupYesLabel_Click(object sender, EventArgs e)
    {
        balancePopupPanel.Visible = false;
        int mode = GetPopupMode();
        if (mode == 1)
            tabControl.SelectedTab = itemsTabPage;
        SetPopupMode(0);
    }

    /// <summary>
    /// The balance box is read-only, so any key press opens the popup above it. Outside credit
    /// modes it asks a question and a yes leads to the items tab; in credit modes it shows a
    /// close-only notice.
    /// </summary>
    private void balanceTextBox_KeyDown(object sender, KeyEventArgs e)
    {
        balancePopupPanel.Left = balanceTextBox.Left - (balancePopupPanel.Width - 20);
        balancePopupPanel.Top = balanceTextBox.Top - 33;
        if (modeComboBox.SelectedIndex < 1)
        {
            SetPopupMode(1);
            popupTextLabel.Text = TextLookup.Get(-690264096);
        }
        else
        {
            SetPopupMode(2);
            popupTextLabel.Text = TextLookup.Get(-690265088);
        }
        balancePopupPanel.Visible = true;
    }

    private void factorHelpLabel_Click(object sender, EventArgs e)
    {
        MessageBox.Show(TextLookup.Get(-690264850), TextLookup.Get(-690264702));
    }

    private void markupHelpLabel_Click(object sender, EventArgs e)
    {
        MessageBox.Show(TextLookup.Get(-690264588), TextLookup.Get(-690263341));
    }

    private void daysHelpLabel_Click(object sender, EventArgs e)
    {
        MessageBox.Show(TextLookup.Get(-690263356), TextLookup.Get(-690237665));
    }

    /// <summary>
    /// Only saved records recompute the balance. Credit modes show the computed credit balance;
    /// index 0 derives the balance from the items and leaves credit mode. The change always marks
    /// the panel dirty.
    /// </summary>
    private void modeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
    {
        if (recordId > 0)
        {
            if (modeComboBox.SelectedIndex > 0)
                ShowCreditBalance();
            else
            {
                UpdateBalanceFromItems();
                IsCreditMode = false;
            }
        }
        Field_Changed(null, null);
    }

    private void popupCloseLabel_Click(object sender, EventArgs e)
    {
        balancePopupPanel.Visible = false;
    }

    /// <summary>
    /// Showing the read-only box again returns the stamp date to its 1 January 2000 default.
    /// </summary>
    private void stampDateClearLabel_Click(object sender, EventArgs e)
    {
        stampDateTextBox.Visible = true;
        stampDateClearLabel.Visible = false;
    }

    /// <summary>
    /// Opening the dropdown marks that a date was chosen and offers the clear label.
    /// </summary>
    private void stampDatePicker_DropDown(object sender, EventArgs e)
    {
        stampDateTextBox.Visible = false;
        stampDateClearLabel.Visible = true;
    }

    /// <summary>
    /// Loads the next ledger page from the current cursor, with the button disabled while it runs.
    /// </summary>
    private void ledgerMoreButton_Click(object sender, EventArgs e)
    {
        ledgerMoreButton.Enabled = false;
        LoadLedger();
        ledgerMoreButton.Enabled = true;
    }

    private void ordersMoreButton_Click(object sender, EventArgs e)
    {
        ordersMoreButton.Enabled = false;
        LoadOrders();
        ordersMoreButton.Enabled = true;
    }

    /// <summary>
    /// CheckedChanged fires on both checking and unchecking this option, so switching either way
    /// resets the cursor. LoadOrders then clears the grid and starts again from the first page.
    /// </summary>
    private void ordersOpenRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        ordersCursor = 999999999;
        LoadOrders();
    }

    private void jobsOpenRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        jobsCursor = 999999999;
        LoadJobs();
    }

    private void jobsMoreButton_Click(object sender, EventArgs e)
    {
        jobsMoreButton.Enabled = false;
        LoadJobs();
        jobsMoreButton.Enabled = true;
    }

    /// <summary>
    /// Returns one name field for the user id, falling back to a second field when the first is
    /// empty. Returns an empty string when no row is found.
    /// </summary>
    private string GetUserName(int id)
    {
        string name = string.Empty;
        DbConnection conn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(conn);
        conn.Open();
        cmd.CommandText = TextLookup.Get(-690263804) + id;
        DbDataReader reader = cmd.ExecuteReader();

        if (reader.Read())
        {
            name = string.Concat(reader[TextLookup.Get(-690246922)]);
            if (name == string.Empty)
                name = string.Concat(reader[TextLookup.Get(-690247156)]);
        }
        conn.Close();
        return name;
    }

    /// <summary>
    /// Unsaved changes ask for confirmation first. The caption captured at creation is restored,
    /// then the panel removes itself from its parent and is disposed.
    /// </summary>
    private void closeButton_Click(object sender, EventArgs e)
    {
        if (IsDirty() && MessageBox.Show(TextLookup.Get(-690238526), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
            return;
        AppData.SetCaption(previousStatus);
        // A parent with the looked-up name is treated as a RecordGridPanel and refreshed before
        // this panel leaves it.
        if (this.Parent.Name == TextLookup.Get(-690230804))
            ((RecordGridPanel)this.Parent).RefreshAndActivate();
        this.Parent.Controls.Remove(this);
        base.Dispose();
    }

    /// <summary>
    /// Clicking the first column's header shows the derived balance column; clicking any other
    /// header hides it.
    /// </summary>
    private void ledgerGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.ColumnIndex == 0)
            ledgerGrid.Columns[7].Visible = true;
        else
            ledgerGrid.Columns[7].Visible = false;
    }

    private void popupNoLabel_Click(object sender, EventArgs e)
    {
        balancePopupPanel.Visible = false;
    }

    /// <summary>
    /// Backspace passes. A digit passes only if the text with that digit appended still reads as 0
    /// to 100: 10 followed by 5 gives 105 and is refused. Every other key is cancelled.
    /// </summary>
    private void percentTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == 8)
            return;
        if (char.IsNumber(e.KeyChar))
        {
            if ((int)AppData.ToNumber(percentTextBox.Text + e.KeyChar) < 0 || (int)AppData.ToNumber(percentTextBox.Text + e.KeyChar) > 100)
                e.KeyChar = '\0';
            return;
        }
        e.KeyChar = '\0';
    }

    /// <summary>
    /// A value of 0 or less clears the box; any other value is rewritten as a plain whole number,
    /// so 007 becomes 7.
    /// </summary>
    private void percentTextBox_Leave(object sender, EventArgs e)
    {
        int percent = (int)AppData.ToNumber(percentTextBox.Text);
        if (percent <= 0)
        {
            percentTextBox.Text = string.Empty;
            return;
        }
        percentTextBox.Text = string.Concat(percent);
    }

    /// <summary>
    /// An empty ledger shows a message instead of printing.
    /// </summary>
    private void exportButton_Click(object sender, EventArgs e)
    {
        if (ledgerGrid.RowCount < 1)
        {
            MessageBox.Show(TextLookup.Get(-690252125));
            return;
        }
        AppData.ShowProgress(this, 1, exportButton.Location);
        AppData.PrintGrid(ledgerGrid, string.Empty, string.Empty);
        AppData.ShowProgress(this, 1, exportButton.Location);
    }

    /// <summary>
    /// Saves the new width under the column's header text, except while AppData reports that a
    /// layout is loading; the four handlers below follow the same rule for their grids.
    /// </summary>
    private void ordersGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        if (!AppData.IsLoadingLayout())
            AppData.SaveColumnWidth(this, ordersGrid, e.Column.HeaderText, e.Column.Width);
    }

    private void linkedGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        if (!AppData.IsLoadingLayout())
            AppData.SaveColumnWidth(this, linkedGrid, e.Column.HeaderText, e.Column.Width);
    }

    private void itemsGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        if (!AppData.IsLoadingLayout())
            AppData.SaveColumnWidth(this, itemsGrid, e.Column.HeaderText, e.Column.Width);
    }

    private void jobsGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        if (!AppData.IsLoadingLayout())
            AppData.SaveColumnWidth(this, jobsGrid, e.Column.HeaderText, e.Column.Width);
    }

    private void ledgerGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        if (!AppData.IsLoadingLayout())
            AppData.SaveColumnWidth(this, ledgerGrid, e.Column.HeaderText, e.Column.Width);
    }

    private void renameCancelButton_Click(object sender, EventArgs e)
    {
        renamePanel.Visible = false;
    }

    /// <summary>
    /// The rename panel's choice becomes SaveRecord's asNew argument: saving a copy inserts a new
    /// record, while renaming updates this one.
    /// </summary>
    private void renameOkButton_Click(object sender, EventArgs e)
    {
        renamePanel.Visible = false;
        SaveRecord(saveAsNewRadioButton.Checked);
    }

    /// <summary>
    /// Toggles the primary marker on the current row; unchecking clears the primary item entirely.
    /// </summary>
    private void markMenuItem_Click(object sender, EventArgs e)
    {
        if (markMenuItem.Checked)
        {
            markMenuItem.Checked = false;
            ClearPrimaryItem();
            return;
        }
        markMenuItem.Checked = true;
        SetPrimaryItem(itemsGrid.CurrentRow.Index);
    }

    /// <summary>
    /// The check marks show whether the clicked row is the leading row and whether it carries the
    /// primary marker.
    /// </summary>
    private void itemsMenu_Opened(object sender, EventArgs e)
    {
        if (itemsGrid.CurrentRow.Index == 0)
            makePrimaryMenuItem.Checked = true;
        else
            makePrimaryMenuItem.Checked = false;
        if (string.Concat(itemsGrid[5, itemsGrid.CurrentRow.Index].Value) != string.Empty)
            markMenuItem.Checked = true;
        else
            markMenuItem.Checked = false;
    }

    /// <summary>
    /// Any click on the items grid hides the picker.
    /// </summary>
    private void itemsGrid_Click(object sender, EventArgs e)
    {
        itemPickerGroupBox.Visible = false;
    }

    private void percentHelpLabel_Click(object sender, EventArgs e)
    {
        MessageBox.Show(TextLookup.Get(-690263733), TextLookup.Get(-690263011));
    }

    /// <summary>
    /// Disposes the designer components container along with the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls, sets their layout and wires every event handler above. Tab page texts
    /// come from the same lookups that tabControl_SelectedIndexChanged compares against, so
    /// changing one lookup without the other stops that tab from loading.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.termsComboBox = new ComboBox();
        this.contactLabel = new Label();
        this.termsLabel = new Label();
        this.priceLabel = new Label();
        this.nameLabel = new Label();
        this.priceTextBox = new TextBox();
        this.tabControl = new TabControl();
        this.notesTabPage = new TabPage();
        this.notesTextBox = new TextBox();
        this.linkedTabPage = new TabPage();
        this.linkedLabel = new Label();
        this.linkedGrid = new DataGridView();
        this.itemsTabPage = new TabPage();
        this.itemPickerGroupBox = new GroupBox();
        this.itemPickerGrid = new DataGridView();
        this.closePickerButton = new Button();
        this.itemsHintLabel = new Label();
        this.itemsGrid = new DataGridView();
        this.addItemButton = new Button();
        this.ordersTabPage = new TabPage();
        this.ordersMoreButton = new Button();
        this.ordersAllRadioButton = new RadioButton();
        this.ordersOpenRadioButton = new RadioButton();
        this.ordersGrid = new DataGridView();
        this.jobsTabPage = new TabPage();
        this.jobsMoreButton = new Button();
        this.jobsAllRadioButton = new RadioButton();
        this.jobsOpenRadioButton = new RadioButton();
        this.jobsGrid = new DataGridView();
        this.ledgerTabPage = new TabPage();
        this.exportButton = new Button();
        this.ledgerMoreButton = new Button();
        this.ledgerGrid = new DataGridView();
        this.addressTabPage = new TabPage();
        this.addressMark5Label = new Label();
        this.addressMark4Label = new Label();
        this.addressMark3Label = new Label();
        this.addressMark2Label = new Label();
        this.addressMark1Label = new Label();
        this.addressCaption5TextBox = new TextBox();
        this.addressCaption3TextBox = new TextBox();
        this.addressCaption2TextBox = new TextBox();
        this.addressCaption4TextBox = new TextBox();
        this.addressCaption1TextBox = new TextBox();
        this.addressInfoButton = new Button();
        this.addressFlagCheckBox = new CheckBox();
        this.address5TextBox = new TextBox();
        this.address3TextBox = new TextBox();
        this.address2TextBox = new TextBox();
        this.address4TextBox = new TextBox();
        this.address1TextBox = new TextBox();
        this.attachmentsTabPage = new TabPage();
        this.spareTabPage = new TabPage();
        this.renamePanel = new Panel();
        this.renameInnerPanel = new Panel();
        this.renameCancelButton = new Button();
        this.renameLabel = new Label();
        this.saveAsNewRadioButton = new RadioButton();
        this.renameRadioButton = new RadioButton();
        this.renameOkButton = new Button();
        this.renameCloseButton = new Button();
        this.stampPanel = new Panel();
        this.stampInnerPanel = new Panel();
        this.stampUserButton = new Button();
        this.stampDateTextBox = new TextBox();
        this.stampDateLabel = new Label();
        this.stampDatePicker = new DateTimePicker();
        this.stampDateClearLabel = new Label();
        this.stampTextBox = new TextBox();
        this.stampCancelButton = new Button();
        this.stampCountLabel = new Label();
        this.stampTextLabel = new Label();
        this.stampCountTextBox = new TextBox();
        this.stampOkButton = new Button();
        this.nameTextBox = new TextBox();
        this.contactTextBox = new TextBox();
        this.startTimer = new Timer(this.components);
        this.accountLabel = new Label();
        this.accountTextBox = new TextBox();
        this.rateTextBox = new TextBox();
        this.rateLabel = new Label();
        this.daysTextBox = new TextBox();
        this.daysLabel = new Label();
        this.balanceTextBox = new TextBox();
        this.balanceLabel = new Label();
        this.factorTextBox = new TextBox();
        this.factorLabel = new Label();
        this.markupTextBox = new TextBox();
        this.markupLabel = new Label();
        this.itemsMenu = new ContextMenuStrip(this.components);
        this.makePrimaryMenuItem = new ToolStripMenuItem();
        this.markMenuItem = new ToolStripMenuItem();
        this.itemsMenuSeparator = new ToolStripSeparator();
        this.removeMenuItem = new ToolStripMenuItem();
        this.codeTextBox = new TextBox();
        this.codeLabel = new Label();
        this.statusLabel = new Label();
        this.actionsMenu = new ContextMenuStrip(this.components);
        this.actionsMenuSeparator = new ToolStripSeparator();
        this.placeholderMenuItem = new ToolStripMenuItem();
        this.stampMenuItem = new ToolStripMenuItem();
        this.ordersGridMenuItem = new ToolStripMenuItem();
        this.subjectMenuItem = new ToolStripMenuItem();
        this.detailsMenuItem = new ToolStripMenuItem();
        this.toolTip = new ToolTip(this.components);
        this.closeButton = new Button();
        this.saveButton = new Button();
        this.newRecordPanel = new Panel();
        this.newRecordInnerPanel = new Panel();
        this.newEntryButton = new Button();
        this.homeButton = new Button();
        this.stayButton = new Button();
        this.modeComboBox = new ComboBox();
        this.modeLabel = new Label();
        this.markupHelpLabel = new Label();
        this.factorHelpLabel = new Label();
        this.accountHelpLabel = new Label();
        this.daysHelpLabel = new Label();
        this.userButton = new Button();
        this.balancePopupPanel = new Panel();
        this.popupCloseLabel = new Label();
        this.popupYesLabel = new Label();
        this.popupNoLabel = new Label();
        this.popupTextLabel = new Label();
        this.actionsButton = new Button();
        this.percentTextBox = new TextBox();
        this.percentLabel = new Label();
        this.primaryItemTextBox = new TextBox();
        this.percentHelpLabel = new Label();
        this.sequenceTextBox = new TextBox();
        this.tabControl.SuspendLayout();
        this.notesTabPage.SuspendLayout();
        this.linkedTabPage.SuspendLayout();
        ((ISupportInitialize)(this.linkedGrid)).BeginInit();
        this.itemsTabPage.SuspendLayout();
        this.itemPickerGroupBox.SuspendLayout();
        ((ISupportInitialize)(this.itemPickerGrid)).BeginInit();
        ((ISupportInitialize)(this.itemsGrid)).BeginInit();
        this.ordersTabPage.SuspendLayout();
        ((ISupportInitialize)(this.ordersGrid)).BeginInit();
        this.jobsTabPage.SuspendLayout();
        ((ISupportInitialize)(this.jobsGrid)).BeginInit();
        this.ledgerTabPage.SuspendLayout();
        ((ISupportInitialize)(this.ledgerGrid)).BeginInit();
        this.addressTabPage.SuspendLayout();
        this.renamePanel.SuspendLayout();
        this.renameInnerPanel.SuspendLayout();
        this.stampPanel.SuspendLayout();
        this.stampInnerPanel.SuspendLayout();
        this.itemsMenu.SuspendLayout();
        this.actionsMenu.SuspendLayout();
        this.newRecordPanel.SuspendLayout();
        this.newRecordInnerPanel.SuspendLayout();
        this.balancePopupPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // termsComboBox
        // 
        this.termsComboBox.FormattingEnabled = true;
        this.termsComboBox.Location = new Point(312, 99);
        this.termsComboBox.Name = TextLookup.Get(-690263025);
        this.termsComboBox.Size = new Size(181, 21);
        this.termsComboBox.TabIndex = 3;
        this.termsComboBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // contactLabel
        // 
        this.contactLabel.AutoSize = true;
        this.contactLabel.Location = new Point(10, 85);
        this.contactLabel.Name = TextLookup.Get(-690246496);
        this.contactLabel.Size = new Size(60, 13);
        this.contactLabel.TabIndex = 31;
        this.contactLabel.Text = TextLookup.Get(-690244778);
        // 
        // termsLabel
        // 
        this.termsLabel.AutoSize = true;
        this.termsLabel.Location = new Point(309, 85);
        this.termsLabel.Name = TextLookup.Get(-690245641);
        this.termsLabel.Size = new Size(49, 13);
        this.termsLabel.TabIndex = 29;
        this.termsLabel.Text = TextLookup.Get(-690250954);
        // 
        // priceLabel
        // 
        this.priceLabel.AutoSize = true;
        this.priceLabel.Cursor = Cursors.Default;
        this.priceLabel.Location = new Point(703, 41);
        this.priceLabel.Name = TextLookup.Get(-690262915);
        this.priceLabel.Size = new Size(60, 13);
        this.priceLabel.TabIndex = 27;
        this.priceLabel.Text = TextLookup.Get(-690262931);
        // 
        // nameLabel
        // 
        this.nameLabel.AutoSize = true;
        this.nameLabel.Location = new Point(10, 41);
        this.nameLabel.Name = TextLookup.Get(-690245861);
        this.nameLabel.Size = new Size(66, 13);
        this.nameLabel.TabIndex = 24;
        this.nameLabel.Text = TextLookup.Get(-690252070);
        // 
        // priceTextBox
        // 
        this.priceTextBox.Location = new Point(705, 56);
        this.priceTextBox.Name = TextLookup.Get(-690262950);
        this.priceTextBox.Size = new Size(73, 20);
        this.priceTextBox.TabIndex = 6;
        this.priceTextBox.TextChanged += new EventHandler(this.Field_Changed);
        this.priceTextBox.KeyPress += new KeyPressEventHandler(this.NumberField_KeyPress);
        this.priceTextBox.Leave += new EventHandler(this.NumberField_Leave);
        // 
        // tabControl
        // 
        this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.tabControl.Controls.Add(this.notesTabPage);
        this.tabControl.Controls.Add(this.linkedTabPage);
        this.tabControl.Controls.Add(this.itemsTabPage);
        this.tabControl.Controls.Add(this.ordersTabPage);
        this.tabControl.Controls.Add(this.jobsTabPage);
        this.tabControl.Controls.Add(this.ledgerTabPage);
        this.tabControl.Controls.Add(this.addressTabPage);
        this.tabControl.Controls.Add(this.attachmentsTabPage);
        this.tabControl.Controls.Add(this.spareTabPage);
        this.tabControl.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.tabControl.Location = new Point(13, 150);
        this.tabControl.Name = TextLookup.Get(-690262966);
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new Size(833, 404);
        this.tabControl.TabIndex = 19;
        this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
        // 
        // notesTabPage
        // 
        this.notesTabPage.BackColor = Color.FromArgb(230, 230, 230);
        this.notesTabPage.Controls.Add(this.notesTextBox);
        this.notesTabPage.Location = new Point(4, 22);
        this.notesTabPage.Name = TextLookup.Get(-690262856);
        this.notesTabPage.Padding = new Padding(5);
        this.notesTabPage.Size = new Size(825, 378);
        this.notesTabPage.TabIndex = 0;
        this.notesTabPage.Text = TextLookup.Get(-690262874);
        // 
        // notesTextBox
        // 
        this.notesTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.notesTextBox.Location = new Point(8, 8);
        this.notesTextBox.Multiline = true;
        this.notesTextBox.Name = TextLookup.Get(-690234905);
        this.notesTextBox.ScrollBars = ScrollBars.Vertical;
        this.notesTextBox.Size = new Size(754, 362);
        this.notesTextBox.TabIndex = 0;
        this.notesTextBox.TextChanged += new EventHandler(this.notesTextBox_TextChanged);
        // 
        // linkedTabPage
        // 
        this.linkedTabPage.BackColor = Color.FromArgb(230, 230, 230);
        this.linkedTabPage.Controls.Add(this.linkedLabel);
        this.linkedTabPage.Controls.Add(this.linkedGrid);
        this.linkedTabPage.Location = new Point(4, 22);
        this.linkedTabPage.Name = TextLookup.Get(-690262889);
        this.linkedTabPage.Size = new Size(825, 378);
        this.linkedTabPage.TabIndex = 2;
        this.linkedTabPage.Text = TextLookup.Get(-690265177);
        // 
        // linkedLabel
        // 
        this.linkedLabel.AutoSize = true;
        this.linkedLabel.Location = new Point(3, 10);
        this.linkedLabel.Name = TextLookup.Get(-690244719);
        this.linkedLabel.Size = new Size(204, 13);
        this.linkedLabel.TabIndex = 1;
        this.linkedLabel.Text = TextLookup.Get(-690262905);
        // 
        // linkedGrid
        // 
        this.linkedGrid.AllowUserToAddRows = false;
        this.linkedGrid.AllowUserToDeleteRows = false;
        this.linkedGrid.AllowUserToResizeRows = false;
        this.linkedGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.linkedGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.linkedGrid.EnableHeadersVisualStyles = false;
        this.linkedGrid.GridColor = Color.FromArgb(224, 224, 224);
        this.linkedGrid.Location = new Point(6, 29);
        this.linkedGrid.Name = TextLookup.Get(-690262828);
        this.linkedGrid.ReadOnly = true;
        this.linkedGrid.RowHeadersVisible = false;
        this.linkedGrid.Size = new Size(805, 342);
        this.linkedGrid.TabIndex = 0;
        this.linkedGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.linkedGrid_ColumnWidthChanged);
        // 
        // itemsTabPage
        // 
        this.itemsTabPage.BackColor = Color.FromArgb(230, 230, 230);
        this.itemsTabPage.Controls.Add(this.itemPickerGroupBox);
        this.itemsTabPage.Controls.Add(this.itemsHintLabel);
        this.itemsTabPage.Controls.Add(this.itemsGrid);
        this.itemsTabPage.Controls.Add(this.addItemButton);
        this.itemsTabPage.Location = new Point(4, 22);
        this.itemsTabPage.Name = TextLookup.Get(-690262844);
        this.itemsTabPage.Padding = new Padding(5);
        this.itemsTabPage.Size = new Size(825, 378);
        this.itemsTabPage.TabIndex = 1;
        this.itemsTabPage.Text = TextLookup.Get(-690282233);
        // 
        // itemPickerGroupBox
        // 
        this.itemPickerGroupBox.Controls.Add(this.itemPickerGrid);
        this.itemPickerGroupBox.Controls.Add(this.closePickerButton);
        this.itemPickerGroupBox.Location = new Point(119, 73);
        this.itemPickerGroupBox.Name = TextLookup.Get(-690262733);
        this.itemPickerGroupBox.Size = new Size(625, 224);
        this.itemPickerGroupBox.TabIndex = 3;
        this.itemPickerGroupBox.TabStop = false;
        this.itemPickerGroupBox.Text = TextLookup.Get(-690262751);
        this.itemPickerGroupBox.Visible = false;
        // 
        // itemPickerGrid
        // 
        this.itemPickerGrid.AllowUserToAddRows = false;
        this.itemPickerGrid.AllowUserToDeleteRows = false;
        this.itemPickerGrid.AllowUserToResizeRows = false;
        this.itemPickerGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.itemPickerGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.itemPickerGrid.EnableHeadersVisualStyles = false;
        this.itemPickerGrid.Location = new Point(6, 22);
        this.itemPickerGrid.Name = TextLookup.Get(-690262775);
        this.itemPickerGrid.RowHeadersVisible = false;
        this.itemPickerGrid.Size = new Size(613, 167);
        this.itemPickerGrid.TabIndex = 3;
        this.itemPickerGrid.CellClick += new DataGridViewCellEventHandler(this.itemPickerGrid_CellClick);
        // 
        // closePickerButton
        // 
        this.closePickerButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.closePickerButton.Location = new Point(545, 192);
        this.closePickerButton.Name = TextLookup.Get(-690262666);
        this.closePickerButton.Size = new Size(74, 29);
        this.closePickerButton.TabIndex = 0;
        this.closePickerButton.Text = TextLookup.Get(-690251988);
        this.closePickerButton.UseVisualStyleBackColor = true;
        this.closePickerButton.Click += new EventHandler(this.closePickerButton_Click);
        // 
        // itemsHintLabel
        // 
        this.itemsHintLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.itemsHintLabel.Location = new Point(773, 341);
        this.itemsHintLabel.Name = TextLookup.Get(-690245684);
        this.itemsHintLabel.Size = new Size(48, 29);
        this.itemsHintLabel.TabIndex = 5;
        this.itemsHintLabel.Text = TextLookup.Get(-690262680);
        this.itemsHintLabel.TextAlign = ContentAlignment.TopCenter;
        // 
        // itemsGrid
        // 
        this.itemsGrid.AllowUserToAddRows = false;
        this.itemsGrid.AllowUserToDeleteRows = false;
        this.itemsGrid.AllowUserToResizeRows = false;
        this.itemsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.itemsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.itemsGrid.EnableHeadersVisualStyles = false;
        this.itemsGrid.Location = new Point(13, 11);
        this.itemsGrid.Name = TextLookup.Get(-690262702);
        this.itemsGrid.RowHeadersVisible = false;
        this.itemsGrid.Size = new Size(755, 359);
        this.itemsGrid.TabIndex = 2;
        this.itemsGrid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.itemsGrid_CellBeginEdit);
        this.itemsGrid.CellClick += new DataGridViewCellEventHandler(this.itemsGrid_CellClick);
        this.itemsGrid.CellEndEdit += new DataGridViewCellEventHandler(this.itemsGrid_CellEndEdit);
        this.itemsGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.itemsGrid_ColumnWidthChanged);
        this.itemsGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.itemsGrid_EditingControlShowing);
        this.itemsGrid.Click += new EventHandler(this.itemsGrid_Click);
        // 
        // addItemButton
        // 
        this.addItemButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.addItemButton.BackColor = Color.White;
        this.addItemButton.Image = ImageResources.AddImage();
        this.addItemButton.Location = new Point(774, 296);
        this.addItemButton.Name = TextLookup.Get(-690235974);
        this.addItemButton.Size = new Size(43, 42);
        this.addItemButton.TabIndex = 4;
        this.addItemButton.UseVisualStyleBackColor = false;
        this.addItemButton.Click += new EventHandler(this.addItemButton_Click);
        // 
        // ordersTabPage
        // 
        this.ordersTabPage.BackColor = Color.FromArgb(230, 230, 230);
        this.ordersTabPage.Controls.Add(this.ordersMoreButton);
        this.ordersTabPage.Controls.Add(this.ordersAllRadioButton);
        this.ordersTabPage.Controls.Add(this.ordersOpenRadioButton);
        this.ordersTabPage.Controls.Add(this.ordersGrid);
        this.ordersTabPage.Location = new Point(4, 22);
        this.ordersTabPage.Name = TextLookup.Get(-690262594);
        this.ordersTabPage.Size = new Size(825, 378);
        this.ordersTabPage.TabIndex = 3;
        this.ordersTabPage.Text = TextLookup.Get(-690253602);
        // 
        // ordersMoreButton
        // 
        this.ordersMoreButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.ordersMoreButton.Location = new Point(780, 301);
        this.ordersMoreButton.Name = TextLookup.Get(-690262611);
        this.ordersMoreButton.Size = new Size(42, 39);
        this.ordersMoreButton.TabIndex = 51;
        this.ordersMoreButton.Text = TextLookup.Get(-690262627);
        this.ordersMoreButton.UseVisualStyleBackColor = true;
        this.ordersMoreButton.Visible = false;
        this.ordersMoreButton.Click += new EventHandler(this.ordersMoreButton_Click);
        // 
        // ordersAllRadioButton
        // 
        this.ordersAllRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.ordersAllRadioButton.AutoSize = true;
        this.ordersAllRadioButton.Location = new Point(113, 351);
        this.ordersAllRadioButton.Name = TextLookup.Get(-690262638);
        this.ordersAllRadioButton.Size = new Size(70, 17);
        this.ordersAllRadioButton.TabIndex = 2;
        this.ordersAllRadioButton.Text = TextLookup.Get(-690262532);
        this.ordersAllRadioButton.UseVisualStyleBackColor = true;
        // 
        // ordersOpenRadioButton
        // 
        this.ordersOpenRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.ordersOpenRadioButton.AutoSize = true;
        this.ordersOpenRadioButton.Checked = true;
        this.ordersOpenRadioButton.Location = new Point(9, 351);
        this.ordersOpenRadioButton.Name = TextLookup.Get(-690262549);
        this.ordersOpenRadioButton.Size = new Size(85, 17);
        this.ordersOpenRadioButton.TabIndex = 1;
        this.ordersOpenRadioButton.TabStop = true;
        this.ordersOpenRadioButton.Text = TextLookup.Get(-690262572);
        this.ordersOpenRadioButton.UseVisualStyleBackColor = true;
        this.ordersOpenRadioButton.CheckedChanged += new EventHandler(this.ordersOpenRadioButton_CheckedChanged);
        // 
        // ordersGrid
        // 
        this.ordersGrid.AllowUserToAddRows = false;
        this.ordersGrid.AllowUserToDeleteRows = false;
        this.ordersGrid.AllowUserToResizeRows = false;
        this.ordersGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.ordersGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.ordersGrid.EnableHeadersVisualStyles = false;
        this.ordersGrid.Location = new Point(9, 3);
        this.ordersGrid.Name = TextLookup.Get(-690262590);
        this.ordersGrid.ReadOnly = true;
        this.ordersGrid.RowHeadersVisible = false;
        this.ordersGrid.Size = new Size(765, 337);
        this.ordersGrid.TabIndex = 0;
        this.ordersGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.ordersGrid_ColumnWidthChanged);
        // 
        // jobsTabPage
        // 
        this.jobsTabPage.BackColor = Color.FromArgb(230, 230, 230);
        this.jobsTabPage.Controls.Add(this.jobsMoreButton);
        this.jobsTabPage.Controls.Add(this.jobsAllRadioButton);
        this.jobsTabPage.Controls.Add(this.jobsOpenRadioButton);
        this.jobsTabPage.Controls.Add(this.jobsGrid);
        this.jobsTabPage.Location = new Point(4, 22);
        this.jobsTabPage.Name = TextLookup.Get(-690269647);
        this.jobsTabPage.Size = new Size(825, 378);
        this.jobsTabPage.TabIndex = 9;
        this.jobsTabPage.Text = TextLookup.Get(-690253529);
        // 
        // jobsMoreButton
        // 
        this.jobsMoreButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.jobsMoreButton.Location = new Point(780, 301);
        this.jobsMoreButton.Name = TextLookup.Get(-690269664);
        this.jobsMoreButton.Size = new Size(42, 39);
        this.jobsMoreButton.TabIndex = 52;
        this.jobsMoreButton.Text = TextLookup.Get(-690262627);
        this.jobsMoreButton.UseVisualStyleBackColor = true;
        this.jobsMoreButton.Visible = false;
        this.jobsMoreButton.Click += new EventHandler(this.jobsMoreButton_Click);
        // 
        // jobsAllRadioButton
        // 
        this.jobsAllRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.jobsAllRadioButton.AutoSize = true;
        this.jobsAllRadioButton.Location = new Point(111, 351);
        this.jobsAllRadioButton.Name = TextLookup.Get(-690269680);
        this.jobsAllRadioButton.Size = new Size(70, 17);
        this.jobsAllRadioButton.TabIndex = 4;
        this.jobsAllRadioButton.Text = TextLookup.Get(-690262532);
        this.jobsAllRadioButton.UseVisualStyleBackColor = true;
        // 
        // jobsOpenRadioButton
        // 
        this.jobsOpenRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.jobsOpenRadioButton.AutoSize = true;
        this.jobsOpenRadioButton.Checked = true;
        this.jobsOpenRadioButton.Location = new Point(8, 351);
        this.jobsOpenRadioButton.Name = TextLookup.Get(-690269574);
        this.jobsOpenRadioButton.Size = new Size(85, 17);
        this.jobsOpenRadioButton.TabIndex = 3;
        this.jobsOpenRadioButton.TabStop = true;
        this.jobsOpenRadioButton.Text = TextLookup.Get(-690262572);
        this.jobsOpenRadioButton.UseVisualStyleBackColor = true;
        this.jobsOpenRadioButton.CheckedChanged += new EventHandler(this.jobsOpenRadioButton_CheckedChanged);
        // 
        // jobsGrid
        // 
        this.jobsGrid.AllowUserToAddRows = false;
        this.jobsGrid.AllowUserToDeleteRows = false;
        this.jobsGrid.AllowUserToResizeRows = false;
        this.jobsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.jobsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.jobsGrid.EnableHeadersVisualStyles = false;
        this.jobsGrid.Location = new Point(3, 3);
        this.jobsGrid.Name = TextLookup.Get(-690269597);
        this.jobsGrid.ReadOnly = true;
        this.jobsGrid.RowHeadersVisible = false;
        this.jobsGrid.Size = new Size(771, 337);
        this.jobsGrid.TabIndex = 0;
        this.jobsGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.jobsGrid_ColumnWidthChanged);
        // 
        // ledgerTabPage
        // 
        this.ledgerTabPage.BackColor = Color.FromArgb(230, 230, 230);
        this.ledgerTabPage.Controls.Add(this.exportButton);
        this.ledgerTabPage.Controls.Add(this.ledgerMoreButton);
        this.ledgerTabPage.Controls.Add(this.ledgerGrid);
        this.ledgerTabPage.Location = new Point(4, 22);
        this.ledgerTabPage.Name = TextLookup.Get(-690269614);
        this.ledgerTabPage.Size = new Size(825, 378);
        this.ledgerTabPage.TabIndex = 5;
        this.ledgerTabPage.Text = TextLookup.Get(-690265191);
        // 
        // exportButton
        // 
        this.exportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.exportButton.BackColor = Color.White;
        this.exportButton.Image = ImageResources.ExportImage();
        this.exportButton.Location = new Point(776, 18);
        this.exportButton.Name = TextLookup.Get(-690269535);
        this.exportButton.Size = new Size(44, 44);
        this.exportButton.TabIndex = 51;
        this.toolTip.SetToolTip(this.exportButton, TextLookup.Get(-690269561));
        this.exportButton.UseVisualStyleBackColor = false;
        this.exportButton.Click += new EventHandler(this.exportButton_Click);
        // 
        // ledgerMoreButton
        // 
        this.ledgerMoreButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.ledgerMoreButton.Location = new Point(780, 323);
        this.ledgerMoreButton.Name = TextLookup.Get(-690269458);
        this.ledgerMoreButton.Size = new Size(42, 39);
        this.ledgerMoreButton.TabIndex = 50;
        this.ledgerMoreButton.Text = TextLookup.Get(-690262627);
        this.ledgerMoreButton.UseVisualStyleBackColor = true;
        this.ledgerMoreButton.Visible = false;
        this.ledgerMoreButton.Click += new EventHandler(this.ledgerMoreButton_Click);
        // 
        // ledgerGrid
        // 
        this.ledgerGrid.AllowUserToAddRows = false;
        this.ledgerGrid.AllowUserToDeleteRows = false;
        this.ledgerGrid.AllowUserToResizeRows = false;
        this.ledgerGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.ledgerGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.ledgerGrid.EnableHeadersVisualStyles = false;
        this.ledgerGrid.Location = new Point(3, 3);
        this.ledgerGrid.Name = TextLookup.Get(-690269472);
        this.ledgerGrid.ReadOnly = true;
        this.ledgerGrid.RowHeadersVisible = false;
        this.ledgerGrid.Size = new Size(771, 358);
        this.ledgerGrid.TabIndex = 0;
        this.ledgerGrid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.ledgerGrid_ColumnHeaderMouseClick);
        this.ledgerGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.ledgerGrid_ColumnWidthChanged);
        // 
        // addressTabPage
        // 
        this.addressTabPage.BackColor = Color.FromArgb(230, 230, 230);
        this.addressTabPage.Controls.Add(this.addressMark5Label);
        this.addressTabPage.Controls.Add(this.addressMark4Label);
        this.addressTabPage.Controls.Add(this.addressMark3Label);
        this.addressTabPage.Controls.Add(this.addressMark2Label);
        this.addressTabPage.Controls.Add(this.addressMark1Label);
        this.addressTabPage.Controls.Add(this.addressCaption5TextBox);
        this.addressTabPage.Controls.Add(this.addressCaption3TextBox);
        this.addressTabPage.Controls.Add(this.addressCaption2TextBox);
        this.addressTabPage.Controls.Add(this.addressCaption4TextBox);
        this.addressTabPage.Controls.Add(this.addressCaption1TextBox);
        this.addressTabPage.Controls.Add(this.addressInfoButton);
        this.addressTabPage.Controls.Add(this.addressFlagCheckBox);
        this.addressTabPage.Controls.Add(this.address5TextBox);
        this.addressTabPage.Controls.Add(this.address3TextBox);
        this.addressTabPage.Controls.Add(this.address2TextBox);
        this.addressTabPage.Controls.Add(this.address4TextBox);
        this.addressTabPage.Controls.Add(this.address1TextBox);
        this.addressTabPage.Location = new Point(4, 22);
        this.addressTabPage.Name = TextLookup.Get(-690269493);
        this.addressTabPage.Size = new Size(825, 378);
        this.addressTabPage.TabIndex = 6;
        this.addressTabPage.Text = TextLookup.Get(-690269387);
        // 
        // addressMark5Label
        // 
        this.addressMark5Label.AutoSize = true;
        this.addressMark5Label.Location = new Point(693, 93);
        this.addressMark5Label.Name = TextLookup.Get(-690269406);
        this.addressMark5Label.Size = new Size(20, 13);
        this.addressMark5Label.TabIndex = 16;
        this.addressMark5Label.Text = TextLookup.Get(-690269420);
        // 
        // addressMark4Label
        // 
        this.addressMark4Label.AutoSize = true;
        this.addressMark4Label.Location = new Point(693, 25);
        this.addressMark4Label.Name = TextLookup.Get(-690269429);
        this.addressMark4Label.Size = new Size(20, 13);
        this.addressMark4Label.TabIndex = 15;
        this.addressMark4Label.Text = TextLookup.Get(-690269315);
        // 
        // addressMark3Label
        // 
        this.addressMark3Label.AutoSize = true;
        this.addressMark3Label.Location = new Point(318, 160);
        this.addressMark3Label.Name = TextLookup.Get(-690245495);
        this.addressMark3Label.Size = new Size(20, 13);
        this.addressMark3Label.TabIndex = 14;
        this.addressMark3Label.Text = TextLookup.Get(-690269324);
        // 
        // addressMark2Label
        // 
        this.addressMark2Label.AutoSize = true;
        this.addressMark2Label.Location = new Point(318, 93);
        this.addressMark2Label.Name = TextLookup.Get(-690269333);
        this.addressMark2Label.Size = new Size(20, 13);
        this.addressMark2Label.TabIndex = 13;
        this.addressMark2Label.Text = TextLookup.Get(-690269347);
        // 
        // addressMark1Label
        // 
        this.addressMark1Label.AutoSize = true;
        this.addressMark1Label.Location = new Point(318, 25);
        this.addressMark1Label.Name = TextLookup.Get(-690269356);
        this.addressMark1Label.Size = new Size(20, 13);
        this.addressMark1Label.TabIndex = 12;
        this.addressMark1Label.Text = TextLookup.Get(-690269370);
        // 
        // addressCaption5TextBox
        // 
        this.addressCaption5TextBox.BackColor = Color.WhiteSmoke;
        this.addressCaption5TextBox.BorderStyle = BorderStyle.None;
        this.addressCaption5TextBox.Location = new Point(390, 93);
        this.addressCaption5TextBox.Name = TextLookup.Get(-690269251);
        this.addressCaption5TextBox.Size = new Size(200, 13);
        this.addressCaption5TextBox.TabIndex = 9;
        this.addressCaption5TextBox.Text = TextLookup.Get(-690244757);
        this.addressCaption5TextBox.TextChanged += new EventHandler(this.Address_Changed);
        // 
        // addressCaption3TextBox
        // 
        this.addressCaption3TextBox.BackColor = Color.WhiteSmoke;
        this.addressCaption3TextBox.BorderStyle = BorderStyle.None;
        this.addressCaption3TextBox.Location = new Point(15, 160);
        this.addressCaption3TextBox.Name = TextLookup.Get(-690269274);
        this.addressCaption3TextBox.Size = new Size(200, 13);
        this.addressCaption3TextBox.TabIndex = 7;
        this.addressCaption3TextBox.Text = TextLookup.Get(-690244757);
        this.addressCaption3TextBox.TextChanged += new EventHandler(this.Address_Changed);
        // 
        // addressCaption2TextBox
        // 
        this.addressCaption2TextBox.BackColor = Color.WhiteSmoke;
        this.addressCaption2TextBox.BorderStyle = BorderStyle.None;
        this.addressCaption2TextBox.Location = new Point(15, 93);
        this.addressCaption2TextBox.Name = TextLookup.Get(-690269297);
        this.addressCaption2TextBox.Size = new Size(200, 13);
        this.addressCaption2TextBox.TabIndex = 6;
        this.addressCaption2TextBox.Text = TextLookup.Get(-690244757);
        this.addressCaption2TextBox.TextChanged += new EventHandler(this.Address_Changed);
        // 
        // addressCaption4TextBox
        // 
        this.addressCaption4TextBox.BackColor = Color.WhiteSmoke;
        this.addressCaption4TextBox.BorderStyle = BorderStyle.None;
        this.addressCaption4TextBox.Location = new Point(390, 23);
        this.addressCaption4TextBox.Name = TextLookup.Get(-690269192);
        this.addressCaption4TextBox.Size = new Size(200, 13);
        this.addressCaption4TextBox.TabIndex = 8;
        this.addressCaption4TextBox.Text = TextLookup.Get(-690244757);
        this.addressCaption4TextBox.TextChanged += new EventHandler(this.Address_Changed);
        // 
        // addressCaption1TextBox
        // 
        this.addressCaption1TextBox.BackColor = Color.WhiteSmoke;
        this.addressCaption1TextBox.BorderStyle = BorderStyle.None;
        this.addressCaption1TextBox.Location = new Point(15, 23);
        this.addressCaption1TextBox.Name = TextLookup.Get(-690269215);
        this.addressCaption1TextBox.Size = new Size(200, 13);
        this.addressCaption1TextBox.TabIndex = 5;
        this.addressCaption1TextBox.Text = TextLookup.Get(-690244757);
        this.addressCaption1TextBox.TextChanged += new EventHandler(this.Address_Changed);
        // 
        // addressInfoButton
        // 
        this.addressInfoButton.Location = new Point(627, 219);
        this.addressInfoButton.Name = TextLookup.Get(-690244651);
        this.addressInfoButton.Size = new Size(86, 30);
        this.addressInfoButton.TabIndex = 11;
        this.addressInfoButton.Text = TextLookup.Get(-690245006);
        this.addressInfoButton.UseVisualStyleBackColor = true;
        this.addressInfoButton.Click += new EventHandler(this.addressInfoButton_Click);
        // 
        // addressFlagCheckBox
        // 
        this.addressFlagCheckBox.AutoSize = true;
        this.addressFlagCheckBox.Location = new Point(15, 220);
        this.addressFlagCheckBox.Name = TextLookup.Get(-690269238);
        this.addressFlagCheckBox.Size = new Size(152, 17);
        this.addressFlagCheckBox.TabIndex = 10;
        this.addressFlagCheckBox.Text = TextLookup.Get(-690270157);
        this.addressFlagCheckBox.UseVisualStyleBackColor = true;
        this.addressFlagCheckBox.CheckedChanged += new EventHandler(this.Address_Changed);
        // 
        // address5TextBox
        // 
        this.address5TextBox.Location = new Point(390, 109);
        this.address5TextBox.Multiline = true;
        this.address5TextBox.Name = TextLookup.Get(-690270189);
        this.address5TextBox.Size = new Size(323, 89);
        this.address5TextBox.TabIndex = 4;
        this.address5TextBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // address3TextBox
        // 
        this.address3TextBox.Location = new Point(15, 178);
        this.address3TextBox.Name = TextLookup.Get(-690270084);
        this.address3TextBox.Size = new Size(323, 20);
        this.address3TextBox.TabIndex = 2;
        this.address3TextBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // address2TextBox
        // 
        this.address2TextBox.Location = new Point(15, 109);
        this.address2TextBox.Name = TextLookup.Get(-690270107);
        this.address2TextBox.Size = new Size(323, 20);
        this.address2TextBox.TabIndex = 1;
        this.address2TextBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // address4TextBox
        // 
        this.address4TextBox.Location = new Point(390, 42);
        this.address4TextBox.Name = TextLookup.Get(-690270130);
        this.address4TextBox.Size = new Size(323, 20);
        this.address4TextBox.TabIndex = 3;
        this.address4TextBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // address1TextBox
        // 
        this.address1TextBox.Location = new Point(15, 42);
        this.address1TextBox.Name = TextLookup.Get(-690270025);
        this.address1TextBox.Size = new Size(323, 20);
        this.address1TextBox.TabIndex = 0;
        this.address1TextBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // attachmentsTabPage
        // 
        this.attachmentsTabPage.BackColor = Color.FromArgb(230, 230, 230);
        this.attachmentsTabPage.Location = new Point(4, 22);
        this.attachmentsTabPage.Name = TextLookup.Get(-690270048);
        this.attachmentsTabPage.Size = new Size(825, 378);
        this.attachmentsTabPage.TabIndex = 10;
        this.attachmentsTabPage.Text = TextLookup.Get(-690285644);
        // 
        // spareTabPage
        // 
        this.spareTabPage.BackColor = Color.FromArgb(224, 224, 224);
        this.spareTabPage.Location = new Point(4, 22);
        this.spareTabPage.Name = TextLookup.Get(-690270063);
        this.spareTabPage.Size = new Size(825, 378);
        this.spareTabPage.TabIndex = 4;
        this.spareTabPage.Text = TextLookup.Get(-690270080);
        // 
        // renamePanel
        // 
        this.renamePanel.BackColor = Color.FromArgb(69, 130, 199);
        this.renamePanel.BorderStyle = BorderStyle.FixedSingle;
        this.renamePanel.Controls.Add(this.renameInnerPanel);
        this.renamePanel.Controls.Add(this.renameCloseButton);
        this.renamePanel.Location = new Point(852, 357);
        this.renamePanel.Name = TextLookup.Get(-690269971);
        this.renamePanel.Size = new Size(340, 211);
        this.renamePanel.TabIndex = 1;
        this.renamePanel.Visible = false;
        // 
        // renameInnerPanel
        // 
        this.renameInnerPanel.BackColor = Color.FromArgb(230, 230, 230);
        this.renameInnerPanel.BorderStyle = BorderStyle.FixedSingle;
        this.renameInnerPanel.Controls.Add(this.renameCancelButton);
        this.renameInnerPanel.Controls.Add(this.renameLabel);
        this.renameInnerPanel.Controls.Add(this.saveAsNewRadioButton);
        this.renameInnerPanel.Controls.Add(this.renameRadioButton);
        this.renameInnerPanel.Controls.Add(this.renameOkButton);
        this.renameInnerPanel.Location = new Point(3, 20);
        this.renameInnerPanel.Name = TextLookup.Get(-690269993);
        this.renameInnerPanel.Size = new Size(332, 186);
        this.renameInnerPanel.TabIndex = 0;
        // 
        // renameCancelButton
        // 
        this.renameCancelButton.Location = new Point(168, 153);
        this.renameCancelButton.Name = TextLookup.Get(-690270006);
        this.renameCancelButton.Size = new Size(72, 28);
        this.renameCancelButton.TabIndex = 5;
        this.renameCancelButton.Text = TextLookup.Get(-690279330);
        this.renameCancelButton.UseVisualStyleBackColor = true;
        this.renameCancelButton.Click += new EventHandler(this.renameCancelButton_Click);
        // 
        // renameLabel
        // 
        this.renameLabel.Location = new Point(19, 15);
        this.renameLabel.Name = TextLookup.Get(-690269898);
        this.renameLabel.Size = new Size(272, 58);
        this.renameLabel.TabIndex = 4;
        this.renameLabel.Text = TextLookup.Get(-690269920);
        // 
        // saveAsNewRadioButton
        // 
        this.saveAsNewRadioButton.AutoSize = true;
        this.saveAsNewRadioButton.Location = new Point(23, 109);
        this.saveAsNewRadioButton.Name = TextLookup.Get(-690269811);
        this.saveAsNewRadioButton.Size = new Size(275, 17);
        this.saveAsNewRadioButton.TabIndex = 3;
        this.saveAsNewRadioButton.Text = TextLookup.Get(-690269700);
        this.saveAsNewRadioButton.UseVisualStyleBackColor = true;
        // 
        // renameRadioButton
        // 
        this.renameRadioButton.Checked = true;
        this.renameRadioButton.Location = new Point(23, 86);
        this.renameRadioButton.Name = TextLookup.Get(-690268609);
        this.renameRadioButton.Size = new Size(295, 17);
        this.renameRadioButton.TabIndex = 2;
        this.renameRadioButton.TabStop = true;
        this.renameRadioButton.Text = TextLookup.Get(-690268626);
        this.renameRadioButton.UseVisualStyleBackColor = true;
        // 
        // renameOkButton
        // 
        this.renameOkButton.Location = new Point(246, 153);
        this.renameOkButton.Name = TextLookup.Get(-690268659);
        this.renameOkButton.Size = new Size(72, 28);
        this.renameOkButton.TabIndex = 1;
        this.renameOkButton.Text = TextLookup.Get(-690235051);
        this.renameOkButton.UseVisualStyleBackColor = true;
        this.renameOkButton.Click += new EventHandler(this.renameOkButton_Click);
        // 
        // renameCloseButton
        // 
        this.renameCloseButton.Location = new Point(299, -5);
        this.renameCloseButton.Name = TextLookup.Get(-690246272);
        this.renameCloseButton.Size = new Size(36, 23);
        this.renameCloseButton.TabIndex = 0;
        this.renameCloseButton.Text = TextLookup.Get(-690235617);
        this.renameCloseButton.UseVisualStyleBackColor = true;
        this.renameCloseButton.Click += new EventHandler(this.renameCancelButton_Click);
        // 
        // stampPanel
        // 
        this.stampPanel.BackColor = Color.FromArgb(69, 130, 199);
        this.stampPanel.BorderStyle = BorderStyle.FixedSingle;
        this.stampPanel.Controls.Add(this.stampInnerPanel);
        this.stampPanel.Location = new Point(788, 16);
        this.stampPanel.Name = TextLookup.Get(-690268547);
        this.stampPanel.Size = new Size(397, 95);
        this.stampPanel.TabIndex = 88;
        this.stampPanel.Visible = false;
        // 
        // stampInnerPanel
        // 
        this.stampInnerPanel.BackColor = Color.FromArgb(230, 230, 230);
        this.stampInnerPanel.BorderStyle = BorderStyle.FixedSingle;
        this.stampInnerPanel.Controls.Add(this.stampUserButton);
        this.stampInnerPanel.Controls.Add(this.stampDateTextBox);
        this.stampInnerPanel.Controls.Add(this.stampDateLabel);
        this.stampInnerPanel.Controls.Add(this.stampDatePicker);
        this.stampInnerPanel.Controls.Add(this.stampDateClearLabel);
        this.stampInnerPanel.Controls.Add(this.stampTextBox);
        this.stampInnerPanel.Controls.Add(this.stampCancelButton);
        this.stampInnerPanel.Controls.Add(this.stampCountLabel);
        this.stampInnerPanel.Controls.Add(this.stampTextLabel);
        this.stampInnerPanel.Controls.Add(this.stampCountTextBox);
        this.stampInnerPanel.Controls.Add(this.stampOkButton);
        this.stampInnerPanel.Location = new Point(3, 2);
        this.stampInnerPanel.Name = TextLookup.Get(-690248252);
        this.stampInnerPanel.Size = new Size(389, 87);
        this.stampInnerPanel.TabIndex = 89;
        // 
        // stampUserButton
        // 
        this.stampUserButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.stampUserButton.AutoSize = true;
        this.stampUserButton.BackColor = Color.White;
        this.stampUserButton.Enabled = false;
        this.stampUserButton.ForeColor = Color.Black;
        this.stampUserButton.Image = ImageResources.UserImage();
        this.stampUserButton.ImageAlign = ContentAlignment.BottomLeft;
        this.stampUserButton.Location = new Point(6, 60);
        this.stampUserButton.Name = TextLookup.Get(-690268562);
        this.stampUserButton.Size = new Size(58, 31);
        this.stampUserButton.TabIndex = 122;
        this.stampUserButton.TextAlign = ContentAlignment.MiddleRight;
        this.stampUserButton.UseVisualStyleBackColor = false;
        this.stampUserButton.Visible = false;
        // 
        // stampDateTextBox
        // 
        this.stampDateTextBox.Location = new Point(232, 28);
        this.stampDateTextBox.Name = TextLookup.Get(-690268578);
        this.stampDateTextBox.ReadOnly = true;
        this.stampDateTextBox.Size = new Size(105, 20);
        this.stampDateTextBox.TabIndex = 96;
        // 
        // stampDateLabel
        // 
        this.stampDateLabel.AutoSize = true;
        this.stampDateLabel.Location = new Point(229, 12);
        this.stampDateLabel.Name = TextLookup.Get(-690246585);
        this.stampDateLabel.Size = new Size(56, 13);
        this.stampDateLabel.TabIndex = 94;
        this.stampDateLabel.Text = TextLookup.Get(-690250094);
        // 
        // stampDatePicker
        // 
        this.stampDatePicker.Location = new Point(232, 28);
        this.stampDatePicker.Name = TextLookup.Get(-690235431);
        this.stampDatePicker.Size = new Size(136, 20);
        this.stampDatePicker.TabIndex = 93;
        this.stampDatePicker.DropDown += new EventHandler(this.stampDatePicker_DropDown);
        // 
        // stampDateClearLabel
        // 
        this.stampDateClearLabel.BackColor = Color.White;
        this.stampDateClearLabel.BorderStyle = BorderStyle.FixedSingle;
        this.stampDateClearLabel.FlatStyle = FlatStyle.Popup;
        this.stampDateClearLabel.Location = new Point(340, 28);
        this.stampDateClearLabel.Name = TextLookup.Get(-690268596);
        this.stampDateClearLabel.Size = new Size(44, 20);
        this.stampDateClearLabel.TabIndex = 95;
        this.stampDateClearLabel.Text = TextLookup.Get(-690235617);
        this.stampDateClearLabel.TextAlign = ContentAlignment.TopRight;
        this.stampDateClearLabel.Visible = false;
        this.stampDateClearLabel.Click += new EventHandler(this.stampDateClearLabel_Click);
        // 
        // stampTextBox
        // 
        this.stampTextBox.Location = new Point(3, 28);
        this.stampTextBox.Name = TextLookup.Get(-690268487);
        this.stampTextBox.Size = new Size(146, 20);
        this.stampTextBox.TabIndex = 1;
        // 
        // stampCancelButton
        // 
        this.stampCancelButton.BackColor = SystemColors.Control;
        this.stampCancelButton.ForeColor = SystemColors.ControlText;
        this.stampCancelButton.Location = new Point(273, 55);
        this.stampCancelButton.Name = TextLookup.Get(-690268504);
        this.stampCancelButton.Size = new Size(49, 23);
        this.stampCancelButton.TabIndex = 86;
        this.stampCancelButton.Text = TextLookup.Get(-690279330);
        this.stampCancelButton.TextAlign = ContentAlignment.BottomCenter;
        this.stampCancelButton.UseVisualStyleBackColor = false;
        this.stampCancelButton.Click += new EventHandler(this.stampCancelButton_Click);
        // 
        // stampCountLabel
        // 
        this.stampCountLabel.AutoSize = true;
        this.stampCountLabel.Location = new Point(152, 12);
        this.stampCountLabel.Name = TextLookup.Get(-690236309);
        this.stampCountLabel.Size = new Size(72, 13);
        this.stampCountLabel.TabIndex = 88;
        this.stampCountLabel.Text = TextLookup.Get(-690268525);
        // 
        // stampTextLabel
        // 
        this.stampTextLabel.AutoSize = true;
        this.stampTextLabel.Location = new Point(3, 12);
        this.stampTextLabel.Name = TextLookup.Get(-690236228);
        this.stampTextLabel.Size = new Size(77, 13);
        this.stampTextLabel.TabIndex = 83;
        this.stampTextLabel.Text = TextLookup.Get(-690268418);
        // 
        // stampCountTextBox
        // 
        this.stampCountTextBox.Location = new Point(155, 28);
        this.stampCountTextBox.Name = TextLookup.Get(-690268438);
        this.stampCountTextBox.Size = new Size(69, 20);
        this.stampCountTextBox.TabIndex = 87;
        // 
        // stampOkButton
        // 
        this.stampOkButton.BackColor = SystemColors.Control;
        this.stampOkButton.Location = new Point(328, 55);
        this.stampOkButton.Name = TextLookup.Get(-690268456);
        this.stampOkButton.Size = new Size(40, 23);
        this.stampOkButton.TabIndex = 85;
        this.stampOkButton.Text = TextLookup.Get(-690235051);
        this.stampOkButton.UseVisualStyleBackColor = false;
        this.stampOkButton.Click += new EventHandler(this.stampOkButton_Click);
        // 
        // nameTextBox
        // 
        this.nameTextBox.Location = new Point(13, 56);
        this.nameTextBox.Name = TextLookup.Get(-690268473);
        this.nameTextBox.Size = new Size(226, 20);
        this.nameTextBox.TabIndex = 0;
        this.nameTextBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // contactTextBox
        // 
        this.contactTextBox.Location = new Point(13, 100);
        this.contactTextBox.Name = TextLookup.Get(-690245099);
        this.contactTextBox.Size = new Size(293, 20);
        this.contactTextBox.TabIndex = 1;
        this.contactTextBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // startTimer
        // 
        this.startTimer.Tick += new EventHandler(this.startTimer_Tick);
        // 
        // accountLabel
        // 
        this.accountLabel.AutoSize = true;
        this.accountLabel.Location = new Point(497, 41);
        this.accountLabel.Name = TextLookup.Get(-690244665);
        this.accountLabel.Size = new Size(25, 13);
        this.accountLabel.TabIndex = 35;
        this.accountLabel.Text = TextLookup.Get(-690237643);
        // 
        // accountTextBox
        // 
        this.accountTextBox.Location = new Point(500, 56);
        this.accountTextBox.Name = TextLookup.Get(-690268365);
        this.accountTextBox.Size = new Size(68, 20);
        this.accountTextBox.TabIndex = 2;
        this.accountTextBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // rateTextBox
        // 
        this.rateTextBox.Location = new Point(574, 56);
        this.rateTextBox.Name = TextLookup.Get(-690268378);
        this.rateTextBox.Size = new Size(59, 20);
        this.rateTextBox.TabIndex = 4;
        this.rateTextBox.TextChanged += new EventHandler(this.Field_Changed);
        this.rateTextBox.KeyPress += new KeyPressEventHandler(this.NumberField_KeyPress);
        this.rateTextBox.Leave += new EventHandler(this.NumberField_Leave);
        // 
        // rateLabel
        // 
        this.rateLabel.AutoSize = true;
        this.rateLabel.Location = new Point(571, 41);
        this.rateLabel.Name = TextLookup.Get(-690244765);
        this.rateLabel.Size = new Size(46, 13);
        this.rateLabel.TabIndex = 38;
        this.rateLabel.Text = TextLookup.Get(-690268391);
        // 
        // daysTextBox
        // 
        this.daysTextBox.Location = new Point(574, 100);
        this.daysTextBox.Name = TextLookup.Get(-690268406);
        this.daysTextBox.Size = new Size(59, 20);
        this.daysTextBox.TabIndex = 7;
        this.daysTextBox.Text = TextLookup.Get(-690268291);
        this.daysTextBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // daysLabel
        // 
        this.daysLabel.AutoSize = true;
        this.daysLabel.Cursor = Cursors.Default;
        this.daysLabel.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.daysLabel.Location = new Point(571, 85);
        this.daysLabel.Name = TextLookup.Get(-690244047);
        this.daysLabel.Size = new Size(32, 13);
        this.daysLabel.TabIndex = 40;
        this.daysLabel.Text = TextLookup.Get(-690237665);
        // 
        // balanceTextBox
        // 
        this.balanceTextBox.BackColor = Color.White;
        this.balanceTextBox.Location = new Point(705, 100);
        this.balanceTextBox.Name = TextLookup.Get(-690268300);
        this.balanceTextBox.ReadOnly = true;
        this.balanceTextBox.Size = new Size(73, 20);
        this.balanceTextBox.TabIndex = 9;
        this.balanceTextBox.KeyDown += new KeyEventHandler(this.balanceTextBox_KeyDown);
        // 
        // balanceLabel
        // 
        this.balanceLabel.AutoSize = true;
        this.balanceLabel.Cursor = Cursors.Default;
        this.balanceLabel.Location = new Point(703, 85);
        this.balanceLabel.Name = TextLookup.Get(-690268315);
        this.balanceLabel.Size = new Size(78, 13);
        this.balanceLabel.TabIndex = 42;
        this.balanceLabel.Text = TextLookup.Get(-690264339);
        // 
        // factorTextBox
        // 
        this.factorTextBox.Location = new Point(639, 56);
        this.factorTextBox.Name = TextLookup.Get(-690268330);
        this.factorTextBox.Size = new Size(60, 20);
        this.factorTextBox.TabIndex = 5;
        this.factorTextBox.TextChanged += new EventHandler(this.Field_Changed);
        this.factorTextBox.KeyPress += new KeyPressEventHandler(this.NumberField_KeyPress);
        this.factorTextBox.Leave += new EventHandler(this.NumberField_Leave);
        // 
        // factorLabel
        // 
        this.factorLabel.AutoSize = true;
        this.factorLabel.Cursor = Cursors.Default;
        this.factorLabel.Location = new Point(636, 41);
        this.factorLabel.Name = TextLookup.Get(-690246460);
        this.factorLabel.Size = new Size(43, 13);
        this.factorLabel.TabIndex = 44;
        this.factorLabel.Text = TextLookup.Get(-690264702);
        // 
        // markupTextBox
        // 
        this.markupTextBox.Location = new Point(639, 100);
        this.markupTextBox.Name = TextLookup.Get(-690268346);
        this.markupTextBox.Size = new Size(60, 20);
        this.markupTextBox.TabIndex = 8;
        this.markupTextBox.TextChanged += new EventHandler(this.Field_Changed);
        this.markupTextBox.KeyPress += new KeyPressEventHandler(this.NumberField_KeyPress);
        this.markupTextBox.Leave += new EventHandler(this.NumberField_Leave);
        // 
        // markupLabel
        // 
        this.markupLabel.AutoSize = true;
        this.markupLabel.Cursor = Cursors.Default;
        this.markupLabel.Location = new Point(636, 85);
        this.markupLabel.Name = TextLookup.Get(-690246407);
        this.markupLabel.Size = new Size(38, 13);
        this.markupLabel.TabIndex = 46;
        this.markupLabel.Text = TextLookup.Get(-690263341);
        // 
        // itemsMenu
        // 
        this.itemsMenu.Items.AddRange(new ToolStripItem[] {
            this.makePrimaryMenuItem,
            this.markMenuItem,
            this.itemsMenuSeparator,
            this.removeMenuItem});
        this.itemsMenu.Name = TextLookup.Get(-690253271);
        this.itemsMenu.Size = new Size(159, 76);
        this.itemsMenu.Opened += new EventHandler(this.itemsMenu_Opened);
        // 
        // makePrimaryMenuItem
        // 
        this.makePrimaryMenuItem.Name = TextLookup.Get(-690268235);
        this.makePrimaryMenuItem.Size = new Size(158, 22);
        this.makePrimaryMenuItem.Text = TextLookup.Get(-690268261);
        this.makePrimaryMenuItem.Click += new EventHandler(this.makePrimaryMenuItem_Click);
        // 
        // markMenuItem
        // 
        this.markMenuItem.Name = TextLookup.Get(-690268284);
        this.markMenuItem.Size = new Size(158, 22);
        this.markMenuItem.Text = TextLookup.Get(-690285714);
        this.markMenuItem.Click += new EventHandler(this.markMenuItem_Click);
        // 
        // itemsMenuSeparator
        // 
        this.itemsMenuSeparator.Name = TextLookup.Get(-690234462);
        this.itemsMenuSeparator.Size = new Size(155, 6);
        // 
        // removeMenuItem
        // 
        this.removeMenuItem.Name = TextLookup.Get(-690268178);
        this.removeMenuItem.Size = new Size(158, 22);
        this.removeMenuItem.Text = TextLookup.Get(-690253068);
        this.removeMenuItem.Click += new EventHandler(this.removeMenuItem_Click);
        // 
        // codeTextBox
        // 
        this.codeTextBox.Location = new Point(245, 56);
        this.codeTextBox.Name = TextLookup.Get(-690268201);
        this.codeTextBox.Size = new Size(61, 20);
        this.codeTextBox.TabIndex = 48;
        this.codeTextBox.TextChanged += new EventHandler(this.Field_Changed);
        // 
        // codeLabel
        // 
        this.codeLabel.AutoSize = true;
        this.codeLabel.Location = new Point(242, 41);
        this.codeLabel.Name = TextLookup.Get(-690246224);
        this.codeLabel.Size = new Size(48, 13);
        this.codeLabel.TabIndex = 49;
        this.codeLabel.Text = TextLookup.Get(-690251879);
        // 
        // statusLabel
        // 
        this.statusLabel.AutoSize = true;
        this.statusLabel.BackColor = Color.FromArgb(72, 138, 199);
        this.statusLabel.BorderStyle = BorderStyle.FixedSingle;
        this.statusLabel.Font = new Font(TextLookup.Get(-690244811), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.statusLabel.ForeColor = Color.White;
        this.statusLabel.Location = new Point(98, 3);
        this.statusLabel.Name = TextLookup.Get(-690244060);
        this.statusLabel.Padding = new Padding(5);
        this.statusLabel.Size = new Size(12, 27);
        this.statusLabel.TabIndex = 84;
        this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // actionsMenu
        // 
        this.actionsMenu.Items.AddRange(new ToolStripItem[] {
            this.actionsMenuSeparator,
            this.placeholderMenuItem,
            this.stampMenuItem,
            this.ordersGridMenuItem,
            this.subjectMenuItem,
            this.detailsMenuItem});
        this.actionsMenu.Name = TextLookup.Get(-690253271);
        this.actionsMenu.Size = new Size(231, 120);
        // 
        // actionsMenuSeparator
        // 
        this.actionsMenuSeparator.Name = TextLookup.Get(-690253140);
        this.actionsMenuSeparator.Size = new Size(227, 6);
        // 
        // placeholderMenuItem
        // 
        this.placeholderMenuItem.Name = TextLookup.Get(-690268214);
        this.placeholderMenuItem.Size = new Size(230, 22);
        this.placeholderMenuItem.Text = TextLookup.Get(-690269148);
        this.placeholderMenuItem.Visible = false;
        // 
        // stampMenuItem
        // 
        this.stampMenuItem.Name = TextLookup.Get(-690269174);
        this.stampMenuItem.Size = new Size(230, 22);
        this.stampMenuItem.Text = TextLookup.Get(-690269085);
        this.stampMenuItem.Click += new EventHandler(this.stampMenuItem_Click);
        // 
        // ordersGridMenuItem
        // 
        this.ordersGridMenuItem.Name = TextLookup.Get(-690269110);
        this.ordersGridMenuItem.Size = new Size(230, 22);
        this.ordersGridMenuItem.Text = TextLookup.Get(-690269009);
        this.ordersGridMenuItem.Click += new EventHandler(this.ordersGridMenuItem_Click);
        // 
        // subjectMenuItem
        // 
        this.subjectMenuItem.Name = TextLookup.Get(-690269033);
        this.subjectMenuItem.Size = new Size(230, 22);
        this.subjectMenuItem.Text = TextLookup.Get(-690268931);
        this.subjectMenuItem.Click += new EventHandler(this.subjectMenuItem_Click);
        // 
        // detailsMenuItem
        // 
        this.detailsMenuItem.Name = TextLookup.Get(-690268953);
        this.detailsMenuItem.Size = new Size(230, 22);
        this.detailsMenuItem.Text = TextLookup.Get(-690268983);
        this.detailsMenuItem.Click += new EventHandler(this.detailsMenuItem_Click);
        // 
        // closeButton
        // 
        this.closeButton.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.closeButton.ForeColor = Color.White;
        this.closeButton.Image = ImageResources.CloseImage();
        this.closeButton.Location = new Point(13, 2);
        this.closeButton.Name = TextLookup.Get(-690243982);
        this.closeButton.Size = new Size(36, 29);
        this.closeButton.TabIndex = 122;
        this.toolTip.SetToolTip(this.closeButton, TextLookup.Get(-690235371));
        this.closeButton.UseVisualStyleBackColor = false;
        this.closeButton.Click += new EventHandler(this.closeButton_Click);
        // 
        // saveButton
        // 
        this.saveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.saveButton.BackColor = Color.White;
        this.saveButton.Image = ImageResources.SaveImage();
        this.saveButton.Location = new Point(852, 170);
        this.saveButton.Name = TextLookup.Get(-690245767);
        this.saveButton.Size = new Size(44, 44);
        this.saveButton.TabIndex = 10;
        this.saveButton.Tag = string.Empty;
        this.toolTip.SetToolTip(this.saveButton, TextLookup.Get(-690245781));
        this.saveButton.UseVisualStyleBackColor = false;
        this.saveButton.Visible = false;
        this.saveButton.Click += new EventHandler(this.saveButton_Click);
        // 
        // newRecordPanel
        // 
        this.newRecordPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.newRecordPanel.BackColor = Color.FromArgb(69, 130, 199);
        this.newRecordPanel.BorderStyle = BorderStyle.FixedSingle;
        this.newRecordPanel.Controls.Add(this.newRecordInnerPanel);
        this.newRecordPanel.Location = new Point(852, 232);
        this.newRecordPanel.Name = TextLookup.Get(-690246024);
        this.newRecordPanel.Size = new Size(209, 119);
        this.newRecordPanel.TabIndex = 89;
        this.newRecordPanel.Visible = false;
        // 
        // newRecordInnerPanel
        // 
        this.newRecordInnerPanel.BackColor = Color.FromArgb(230, 230, 230);
        this.newRecordInnerPanel.BorderStyle = BorderStyle.FixedSingle;
        this.newRecordInnerPanel.Controls.Add(this.newEntryButton);
        this.newRecordInnerPanel.Controls.Add(this.homeButton);
        this.newRecordInnerPanel.Controls.Add(this.stayButton);
        this.newRecordInnerPanel.Location = new Point(3, 3);
        this.newRecordInnerPanel.Name = TextLookup.Get(-690246050);
        this.newRecordInnerPanel.Size = new Size(201, 111);
        this.newRecordInnerPanel.TabIndex = 89;
        // 
        // newEntryButton
        // 
        this.newEntryButton.BackColor = SystemColors.Control;
        this.newEntryButton.ForeColor = SystemColors.ControlText;
        this.newEntryButton.Location = new Point(3, 6);
        this.newEntryButton.Name = TextLookup.Get(-690268890);
        this.newEntryButton.Size = new Size(191, 27);
        this.newEntryButton.TabIndex = 88;
        this.newEntryButton.Text = TextLookup.Get(-690268904);
        this.newEntryButton.UseVisualStyleBackColor = false;
        this.newEntryButton.Click += new EventHandler(this.newEntryButton_Click);
        // 
        // homeButton
        // 
        this.homeButton.BackColor = SystemColors.Control;
        this.homeButton.Location = new Point(112, 73);
        this.homeButton.Name = TextLookup.Get(-690268819);
        this.homeButton.Size = new Size(82, 27);
        this.homeButton.TabIndex = 87;
        this.homeButton.Text = TextLookup.Get(-690251988);
        this.homeButton.UseVisualStyleBackColor = false;
        this.homeButton.Click += new EventHandler(this.homeButton_Click);
        // 
        // stayButton
        // 
        this.stayButton.BackColor = SystemColors.Control;
        this.stayButton.Location = new Point(3, 39);
        this.stayButton.Name = TextLookup.Get(-690285828);
        this.stayButton.Size = new Size(191, 27);
        this.stayButton.TabIndex = 85;
        this.stayButton.Text = TextLookup.Get(-690268833);
        this.stayButton.UseVisualStyleBackColor = false;
        this.stayButton.Click += new EventHandler(this.stayButton_Click);
        // 
        // modeComboBox
        // 
        this.modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.modeComboBox.FormattingEnabled = true;
        this.modeComboBox.Location = new Point(312, 54);
        this.modeComboBox.Name = TextLookup.Get(-690268738);
        this.modeComboBox.Size = new Size(181, 21);
        this.modeComboBox.TabIndex = 94;
        this.modeComboBox.SelectionChangeCommitted += new EventHandler(this.modeComboBox_SelectionChangeCommitted);
        // 
        // modeLabel
        // 
        this.modeLabel.AutoSize = true;
        this.modeLabel.Location = new Point(309, 38);
        this.modeLabel.Name = TextLookup.Get(-690245321);
        this.modeLabel.Size = new Size(31, 13);
        this.modeLabel.TabIndex = 95;
        this.modeLabel.Text = TextLookup.Get(-690252046);
        // 
        // markupHelpLabel
        // 
        this.markupHelpLabel.AutoSize = true;
        this.markupHelpLabel.BackColor = Color.FromArgb(224, 224, 224);
        this.markupHelpLabel.BorderStyle = BorderStyle.FixedSingle;
        this.markupHelpLabel.Cursor = Cursors.Hand;
        this.markupHelpLabel.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        this.markupHelpLabel.ForeColor = Color.Blue;
        this.markupHelpLabel.Location = new Point(684, 85);
        this.markupHelpLabel.Name = TextLookup.Get(-690268752);
        this.markupHelpLabel.Size = new Size(15, 15);
        this.markupHelpLabel.TabIndex = 96;
        this.markupHelpLabel.Text = TextLookup.Get(-690244757);
        this.markupHelpLabel.Click += new EventHandler(this.markupHelpLabel_Click);
        // 
        // factorHelpLabel
        // 
        this.factorHelpLabel.AutoSize = true;
        this.factorHelpLabel.BackColor = Color.FromArgb(224, 224, 224);
        this.factorHelpLabel.BorderStyle = BorderStyle.FixedSingle;
        this.factorHelpLabel.Cursor = Cursors.Hand;
        this.factorHelpLabel.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        this.factorHelpLabel.ForeColor = Color.Blue;
        this.factorHelpLabel.Location = new Point(684, 41);
        this.factorHelpLabel.Name = TextLookup.Get(-690268772);
        this.factorHelpLabel.Size = new Size(15, 15);
        this.factorHelpLabel.TabIndex = 97;
        this.factorHelpLabel.Text = TextLookup.Get(-690244757);
        this.factorHelpLabel.Click += new EventHandler(this.factorHelpLabel_Click);
        // 
        // accountHelpLabel
        // 
        this.accountHelpLabel.AutoSize = true;
        this.accountHelpLabel.BackColor = Color.FromArgb(224, 224, 224);
        this.accountHelpLabel.BorderStyle = BorderStyle.FixedSingle;
        this.accountHelpLabel.Cursor = Cursors.Hand;
        this.accountHelpLabel.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        this.accountHelpLabel.ForeColor = Color.Blue;
        this.accountHelpLabel.Location = new Point(478, 39);
        this.accountHelpLabel.Name = TextLookup.Get(-690268791);
        this.accountHelpLabel.Size = new Size(15, 15);
        this.accountHelpLabel.TabIndex = 98;
        this.accountHelpLabel.Text = TextLookup.Get(-690244757);
        this.accountHelpLabel.Visible = false;
        // 
        // daysHelpLabel
        // 
        this.daysHelpLabel.AutoSize = true;
        this.daysHelpLabel.BackColor = Color.FromArgb(224, 224, 224);
        this.daysHelpLabel.BorderStyle = BorderStyle.FixedSingle;
        this.daysHelpLabel.Cursor = Cursors.Hand;
        this.daysHelpLabel.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        this.daysHelpLabel.ForeColor = Color.Blue;
        this.daysHelpLabel.Location = new Point(618, 84);
        this.daysHelpLabel.Name = TextLookup.Get(-690268680);
        this.daysHelpLabel.Size = new Size(15, 15);
        this.daysHelpLabel.TabIndex = 99;
        this.daysHelpLabel.Text = TextLookup.Get(-690244757);
        this.daysHelpLabel.Click += new EventHandler(this.daysHelpLabel_Click);
        // 
        // userButton
        // 
        this.userButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.userButton.AutoSize = true;
        this.userButton.BackColor = Color.White;
        this.userButton.Enabled = false;
        this.userButton.ForeColor = Color.Black;
        this.userButton.Image = ImageResources.UserImage();
        this.userButton.ImageAlign = ContentAlignment.BottomLeft;
        this.userButton.Location = new Point(16, 549);
        this.userButton.Name = TextLookup.Get(-690243997);
        this.userButton.Size = new Size(57, 31);
        this.userButton.TabIndex = 121;
        this.userButton.TextAlign = ContentAlignment.MiddleRight;
        this.userButton.UseVisualStyleBackColor = false;
        this.userButton.Visible = false;
        // 
        // balancePopupPanel
        // 
        this.balancePopupPanel.BackgroundImage = ImageResources.PopupImage();
        this.balancePopupPanel.BackgroundImageLayout = ImageLayout.Stretch;
        this.balancePopupPanel.Controls.Add(this.popupCloseLabel);
        this.balancePopupPanel.Controls.Add(this.popupYesLabel);
        this.balancePopupPanel.Controls.Add(this.popupNoLabel);
        this.balancePopupPanel.Controls.Add(this.popupTextLabel);
        this.balancePopupPanel.Location = new Point(614, 126);
        this.balancePopupPanel.Name = TextLookup.Get(-690268696);
        this.balancePopupPanel.Size = new Size(232, 62);
        this.balancePopupPanel.TabIndex = 93;
        this.balancePopupPanel.Visible = false;
        // 
        // popupCloseLabel
        // 
        this.popupCloseLabel.AutoSize = true;
        this.popupCloseLabel.BackColor = Color.Transparent;
        this.popupCloseLabel.BorderStyle = BorderStyle.FixedSingle;
        this.popupCloseLabel.Cursor = Cursors.Hand;
        this.popupCloseLabel.Location = new Point(213, 2);
        this.popupCloseLabel.Name = TextLookup.Get(-690268713);
        this.popupCloseLabel.Size = new Size(16, 15);
        this.popupCloseLabel.TabIndex = 99;
        this.popupCloseLabel.Text = TextLookup.Get(-690244803);
        this.popupCloseLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.popupCloseLabel.Click += new EventHandler(this.popupCloseLabel_Click);
        // 
        // popupYesLabel
        // 
        this.popupYesLabel.AutoSize = true;
        this.popupYesLabel.BackColor = Color.Transparent;
        this.popupYesLabel.Cursor = Cursors.Hand;
        this.popupYesLabel.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        this.popupYesLabel.ForeColor = Color.Blue;
        this.popupYesLabel.Location = new Point(198, 44);
        this.popupYesLabel.Name = TextLookup.Get(-690268731);
        this.popupYesLabel.Size = new Size(25, 13);
        this.popupYesLabel.TabIndex = 3;
        this.popupYesLabel.Text = TextLookup.Get(-690267599);
        this.popupYesLabel.Click += new EventHandler(this.popupYesLabel_Click);
        // 
        // popupNoLabel
        // 
        this.popupNoLabel.AutoSize = true;
        this.popupNoLabel.BackColor = Color.Transparent;
        this.popupNoLabel.Cursor = Cursors.Hand;
        this.popupNoLabel.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        this.popupNoLabel.ForeColor = Color.Blue;
        this.popupNoLabel.Location = new Point(171, 44);
        this.popupNoLabel.Name = TextLookup.Get(-690267609);
        this.popupNoLabel.Size = new Size(21, 13);
        this.popupNoLabel.TabIndex = 2;
        this.popupNoLabel.Text = TextLookup.Get(-690267628);
        this.popupNoLabel.Click += new EventHandler(this.popupNoLabel_Click);
        // 
        // popupTextLabel
        // 
        this.popupTextLabel.BackColor = Color.Transparent;
        this.popupTextLabel.Location = new Point(5, 5);
        this.popupTextLabel.Margin = new Padding(0);
        this.popupTextLabel.Name = TextLookup.Get(-690267637);
        this.popupTextLabel.Size = new Size(227, 56);
        this.popupTextLabel.TabIndex = 1;
        this.popupTextLabel.Text = TextLookup.Get(-690267526);
        // 
        // actionsButton
        // 
        this.actionsButton.BackColor = Color.White;
        this.actionsButton.Image = ImageResources.MenuImage();
        this.actionsButton.Location = new Point(52, 2);
        this.actionsButton.Name = TextLookup.Get(-690253295);
        this.actionsButton.Size = new Size(42, 29);
        this.actionsButton.TabIndex = 90;
        this.actionsButton.UseVisualStyleBackColor = false;
        this.actionsButton.Click += new EventHandler(this.actionsButton_Click);
        // 
        // percentTextBox
        // 
        this.percentTextBox.Location = new Point(500, 100);
        this.percentTextBox.Name = TextLookup.Get(-690267496);
        this.percentTextBox.Size = new Size(68, 20);
        this.percentTextBox.TabIndex = 123;
        this.percentTextBox.Visible = false;
        this.percentTextBox.TextChanged += new EventHandler(this.Field_Changed);
        this.percentTextBox.KeyPress += new KeyPressEventHandler(this.percentTextBox_KeyPress);
        this.percentTextBox.Leave += new EventHandler(this.percentTextBox_Leave);
        // 
        // percentLabel
        // 
        this.percentLabel.AutoSize = true;
        this.percentLabel.Location = new Point(497, 85);
        this.percentLabel.Name = TextLookup.Get(-690267513);
        this.percentLabel.Size = new Size(50, 13);
        this.percentLabel.TabIndex = 124;
        this.percentLabel.Text = TextLookup.Get(-690267402);
        this.percentLabel.Visible = false;
        // 
        // primaryItemTextBox
        // 
        this.primaryItemTextBox.Location = new Point(375, 10);
        this.primaryItemTextBox.Name = TextLookup.Get(-690267417);
        this.primaryItemTextBox.Size = new Size(207, 20);
        this.primaryItemTextBox.TabIndex = 125;
        this.primaryItemTextBox.Visible = false;
        // 
        // percentHelpLabel
        // 
        this.percentHelpLabel.AutoSize = true;
        this.percentHelpLabel.BackColor = Color.FromArgb(224, 224, 224);
        this.percentHelpLabel.BorderStyle = BorderStyle.FixedSingle;
        this.percentHelpLabel.Cursor = Cursors.Hand;
        this.percentHelpLabel.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        this.percentHelpLabel.ForeColor = Color.Blue;
        this.percentHelpLabel.Location = new Point(553, 84);
        this.percentHelpLabel.Name = TextLookup.Get(-690267431);
        this.percentHelpLabel.Size = new Size(15, 15);
        this.percentHelpLabel.TabIndex = 126;
        this.percentHelpLabel.Text = TextLookup.Get(-690244757);
        this.percentHelpLabel.Click += new EventHandler(this.percentHelpLabel_Click);
        // 
        // sequenceTextBox
        // 
        this.sequenceTextBox.Location = new Point(263, 11);
        this.sequenceTextBox.Name = TextLookup.Get(-690267452);
        this.sequenceTextBox.Size = new Size(106, 20);
        this.sequenceTextBox.TabIndex = 127;
        this.sequenceTextBox.Visible = false;
        // 
        // LedgerPanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.balancePopupPanel);
        this.Controls.Add(this.sequenceTextBox);
        this.Controls.Add(this.percentHelpLabel);
        this.Controls.Add(this.primaryItemTextBox);
        this.Controls.Add(this.renamePanel);
        this.Controls.Add(this.percentTextBox);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.userButton);
        this.Controls.Add(this.stampPanel);
        this.Controls.Add(this.modeComboBox);
        this.Controls.Add(this.actionsButton);
        this.Controls.Add(this.codeLabel);
        this.Controls.Add(this.statusLabel);
        this.Controls.Add(this.codeTextBox);
        this.Controls.Add(this.saveButton);
        this.Controls.Add(this.newRecordPanel);
        this.Controls.Add(this.markupTextBox);
        this.Controls.Add(this.markupLabel);
        this.Controls.Add(this.contactTextBox);
        this.Controls.Add(this.factorTextBox);
        this.Controls.Add(this.factorLabel);
        this.Controls.Add(this.balanceTextBox);
        this.Controls.Add(this.nameLabel);
        this.Controls.Add(this.balanceLabel);
        this.Controls.Add(this.accountTextBox);
        this.Controls.Add(this.rateLabel);
        this.Controls.Add(this.contactLabel);
        this.Controls.Add(this.termsComboBox);
        this.Controls.Add(this.daysTextBox);
        this.Controls.Add(this.accountLabel);
        this.Controls.Add(this.termsLabel);
        this.Controls.Add(this.daysLabel);
        this.Controls.Add(this.nameTextBox);
        this.Controls.Add(this.rateTextBox);
        this.Controls.Add(this.priceTextBox);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.modeLabel);
        this.Controls.Add(this.priceLabel);
        this.Controls.Add(this.factorHelpLabel);
        this.Controls.Add(this.accountHelpLabel);
        this.Controls.Add(this.markupHelpLabel);
        this.Controls.Add(this.daysHelpLabel);
        this.Controls.Add(this.percentLabel);
        this.Name = TextLookup.Get(-690249196);
        this.Size = new Size(901, 575);
        this.Load += new EventHandler(this.LedgerPanel_Load);
        this.tabControl.ResumeLayout(false);
        this.notesTabPage.ResumeLayout(false);
        this.notesTabPage.PerformLayout();
        this.linkedTabPage.ResumeLayout(false);
        this.linkedTabPage.PerformLayout();
        ((ISupportInitialize)(this.linkedGrid)).EndInit();
        this.itemsTabPage.ResumeLayout(false);
        this.itemPickerGroupBox.ResumeLayout(false);
        ((ISupportInitialize)(this.itemPickerGrid)).EndInit();
        ((ISupportInitialize)(this.itemsGrid)).EndInit();
        this.ordersTabPage.ResumeLayout(false);
        this.ordersTabPage.PerformLayout();
        ((ISupportInitialize)(this.ordersGrid)).EndInit();
        this.jobsTabPage.ResumeLayout(false);
        this.jobsTabPage.PerformLayout();
        ((ISupportInitialize)(this.jobsGrid)).EndInit();
        this.ledgerTabPage.ResumeLayout(false);
        ((ISupportInitialize)(this.ledgerGrid)).EndInit();
        this.addressTabPage.ResumeLayout(false);
        this.addressTabPage.PerformLayout();
        this.renamePanel.ResumeLayout(false);
        this.renameInnerPanel.ResumeLayout(false);
        this.renameInnerPanel.PerformLayout();
        this.stampPanel.ResumeLayout(false);
        this.stampInnerPanel.ResumeLayout(false);
        this.stampInnerPanel.PerformLayout();
        this.itemsMenu.ResumeLayout(false);
        this.actionsMenu.ResumeLayout(false);
        this.newRecordPanel.ResumeLayout(false);
        this.newRecordInnerPanel.ResumeLayout(false);
        this.balancePopupPanel.ResumeLayout(false);
        this.balancePopupPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
