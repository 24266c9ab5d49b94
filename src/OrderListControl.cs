/*
 * Shows orders read from the database in a grid, lets the user edit a row's name, date and
 * quantity, and writes the rows marked as changed back to the database. A one-shot timer started
 * in Load calls refreshData, which lays out 20 columns and reads up to 500 records into the grid.
 * The query is built from a filter, the site id and lastOrderID, and that last field carries a
 * "continue from here" position between loads. Edits mark a hidden column and enable the save
 * button, and saveButtonClick writes only the marked rows. The context menu on a row's button cell
 * opens child views or steps the order's phase back, after which the row is reloaded through
 * pendingIds and updatePendingRows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

// production order
// breakdown into subitems or manual enter produced quantity
public sealed class OrderListControl : UserControl
{
    /// <summary>
    /// Starts false, so the lookup filter text goes into the query; moreButtonClick sets it true
    /// and nothing here sets it back.
    /// </summary>
    bool showAll;
    MainForm mainForm;
    Button navBttn;
    IContainer components;
    DataGridView datagrid;
    ContextMenuStrip contextMenu;
    ToolStripMenuItem breakdownMenuItem;
    ToolStripSeparator toolStripSeparator2;
    ToolStripMenuItem phaseMenuItem;
    Button updateBttn;
    Timer timer;
    DateTimePicker datePicker;
    Button moreBttn;
    ToolStripMenuItem orderMenuItem;
    ToolStripSeparator toolStripSeparator1;
    Button exportBttn;
    Button mailBttn;
    Button siteBttn;
    ComboBox siteCombo;
    TextBox recCount;
    Panel toolbarPanel;
    Button printBttn;
    ToolStripMenuItem shortagesMenuItem;
    /// <summary>
    /// Holds the id of the last record read and is appended to the next query; it is reset to
    /// 999999999 whenever the grid is cleared for a fresh load (first More click, site change).
    /// </summary>
    int lastOrderID = 999999999;
    /// <summary>
    /// Starts as the application's current site and is replaced by the index-matched entry of
    /// AppData.SiteIds when the site combo selection is committed.
    /// </summary>
    int currentSiteID = AppData.CurrentSiteId;
    /// <summary>
    /// False only when the constructor gets view 13; it picks the query variant, the source field
    /// of column 2, and whether column 6 and the order menu item are shown.
    /// </summary>
    bool standardView = true;
    /// <summary>
    /// Order ids whose rows must be reloaded from the database; filled by QueuePendingId and
    /// emptied by updatePendingRows.
    /// </summary>
    List<int> pendingIds = new List<int>();

    public OrderListControl(MainForm owner, int view)
    {
        InitializeComponent();
        mainForm = owner;
        // The navigation button is captured once here and clicked by ActivateView.
        navBttn = AppData.CurrentNavButton;
        if (view == 13)
        {
            standardView = false;
        }
        else
        {
            standardView = true;
        }
    }
    /// <summary>
    /// Reloads any queued rows before bringing this control to the front (child index 0 of its
    /// parent) and clicking the captured navigation button; Parent must already be set.
    /// </summary>
    public void ActivateView()
    {
        if (pendingIds.Count > 0)
        {
            updatePendingRows();
        }
        this.Parent.Controls.SetChildIndex(this, 0);
        navBttn.PerformClick();
    }
    public void QueuePendingId(int id)
    {
        pendingIds.Add(id);
    }
    /// <summary>
    /// For each queued id, scans column 0 top to bottom and reloads only the first row with that
    /// id; ids that match no row are dropped, because the whole list is cleared at the end. The
    /// cost is queued ids times rows.
    /// </summary>
    private void updatePendingRows()
    {
        int i;
        int j;
        int id = 0;
        for (i = 0; i < pendingIds.Count; i++)
        {
            id = pendingIds[i];
            for (j = 0; j < datagrid.RowCount; j++)
            {
                if ((int)AppData.ToNumber(string.Concat(datagrid[0, j].Value)) != id) continue;
                updateRow(j, id);
                break;
            }
        }

        pendingIds.Clear();
    }

    /// <summary>
    /// Reads one record by order id and rewrites the computed columns 10–16 from its quantity,
    /// remainder, good and phase fields, using the same phase cases as refreshData. If no record
    /// comes back, the row is hidden rather than removed, so other row indices stay valid, but
    /// recCount still counts it.
    /// </summary>
    private void updateRow(int row, int orderId)
    {
        DbConnection cn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(cn);
        cn.Open();
        // The query is the lookup text followed directly by the numeric id.
        cmd.CommandText = TextLookup.Get(-690344563) + orderId;
        DbDataReader dr = cmd.ExecuteReader();
        if (dr.Read())
        {
            int oqty = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690249906)]));
            int rem = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690249793)]));
            int good = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690249810)]));
            int sub = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690250040)]));
            string status = string.Empty;

            // Phase 2 example: ordered 100, remainder 30, good 50 gives column 12 = 100 − 30 − 50
            // = 20, column 13 = 50, column 14 = 30.
            switch (sub)
            {
                case 1:
                    status = TextLookup.Get(-690249730);
                    datagrid[10, row].ReadOnly = true;
                    datagrid[11, row].Value = oqty;
                    datagrid[12, row].Value = 0;
                    datagrid[13, row].Value = 0;
                    datagrid[14, row].Value = 0;
                    break;
                case 2:
                    status = TextLookup.Get(-690249999);
                    datagrid[10, row].ReadOnly = true;
                    datagrid[11, row].Value = 0;
                    datagrid[12, row].Value = oqty - rem - good;
                    datagrid[13, row].Value = good;
                    datagrid[14, row].Value = rem;
                    break;
                case 3:
                    status = TextLookup.Get(-690245273);
                    datagrid[10, row].ReadOnly = true;
                    datagrid[11, row].Value = 0;
                    datagrid[12, row].Value = 0;
                    datagrid[13, row].Value = good;
                    datagrid[14, row].Value = rem;
                    break;
                default:
                    status = string.Empty;
                    // Any phase code outside 1..3 is stored as 0, so column 16 reads "0" for
                    // changePhase and the click handler.
                    sub = 0;
                    datagrid[10, row].ReadOnly = false;
                    datagrid[11, row].Value = 0;
                    datagrid[12, row].Value = 0;
                    datagrid[13, row].Value = 0;
                    datagrid[14, row].Value = 0;
                    // Only this case makes the name cell editable again; cases 1–3 leave column
                    // 4's ReadOnly as refreshData set it.
                    datagrid[4, row].ReadOnly = false;
                    break;
            }
            datagrid[15, row].Value = status;
            datagrid[16, row].Value = sub.ToString();
        }
        else
        {
            datagrid.Rows[row].Visible = false;
        }
        cn.Close();
    }

    /// <summary>
    /// Writes every row whose hidden column 19 holds the changed marker, using name (column 4,
    /// escaped), date (column 5), quantity (column 10) and order id (column 0). After each row it
    /// clears the marker and updates totals for the material id in column 2. An exception stops the
    /// loop: rows already written stay unmarked, later rows keep their marker, and the save button
    /// stays enabled. datagridCellClick relies on that.
    /// </summary>
    private void saveButtonClick(object sender, EventArgs e)
    {
        bool noErr = false;
        int i;
        string name = string.Empty;
        DateTime d;
        DateTime dt = new DateTime(2000,1,1);
        int orderqty = 0;
        int orderid = 0;
        int matid = 0;
        DbConnection cn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(cn);
        cn.Open();
        try
        {
            for (i = 0; i < datagrid.RowCount; i++)
            {
                if (string.Concat(datagrid[19, i].Value) == TextLookup.Get(-690251374))  // changed
                {
                    orderid = (int)AppData.ToNumber(string.Concat(datagrid[0, i].Value));
                    name = string.Concat(datagrid[4, i].Value);
                    matid = (int)AppData.ToNumber(string.Concat(datagrid[2, i].Value));
                    dt = new DateTime(2000,1,1);
                    // Only years 2001 to 2048 are accepted; an unparsable date, or one in 2000 or
                    // 2049, is saved as 2000-01-01.
                    if (DateTime.TryParse(string.Concat(datagrid[5, i].Value), out d) && d.Year > 2000 && d.Year < 2049)
                    {
                        dt = d;
                    }
                    orderqty = (int)AppData.ToNumber(string.Concat(datagrid[10, i].Value));

                    cmd.CommandText = TextLookup.Get(-690227404) + AppData.EscapeSql(name)
                    + TextLookup.Get(-690351561) + AppData.FormatSqlDate(dt)
                    + TextLookup.Get(-690227338) + AppData.FormatNumber((double)orderqty)
                    + TextLookup.Get(-690227358) + orderid;

                    cmd.ExecuteNonQuery();
                    datagrid[19, i].Value = string.Empty;
                    // Totals and the main window entry are refreshed per written row, so a
                    // material appearing in several changed rows is refreshed once for each.
                    AppData.UpdateRecordTotals(cmd, matid);
                    AppData.MainWindow.RefreshEntry(matid);
                }
            }
            // Reached only if every marked row was written without an exception.
            noErr = true;
        }
        catch 
        {
            noErr = false;
        }
        cn.Close();
        cn.Dispose();
        if (noErr)
        {
            // Disabling the button is the success signal datagridCellClick checks after its
            // automatic save.
            updateBttn.Enabled = false;
        }
        else
        {
            MessageBox.Show(TextLookup.Get(-690227382), string.Empty, MessageBoxButtons.OK);
        }
    }
    /// <summary>
    /// Reads up to maxrec records and inserts them above any rows already in the grid. Rows are
    /// added in blocks of ten at the top and filled from the block's bottom upward, so the first
    /// record read ends up lowest and the grid shows records in reverse read order. Leftover empty
    /// rows of the last block are removed at the end, the current cell moves to the last row, and
    /// recCount shows the total row count.
    /// </summary>
    private void refreshData()
    {
        AppData.ShowProgress(this, 60, updateBttn.Location);
        int count = 0;
        // Goes into the query text and also decides the More button: it hides only when showAll is
        // set and fewer than 500 records came back.
        int maxrec = 500;
        AppData.SetWaitCursor(true); 
        // With showAll set the filter becomes empty and the query is built without it.
        string filter = TextLookup.Get(-690351583);
        if (showAll)
        {
            filter = string.Empty;
        }
        string label = string.Empty;
        int rem = 0;
        int oqty=0;
        string remText=string.Empty;
        int good=0;
        DateTime dt;
        int sub=0;
        DbConnection cn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(cn);
        bool overdue = false;
        int j;
        // Columns 0..19: 0 order id, 1 record id used by the order menu, 2 material id, 3 button
        // cell, 4 name, 5 date, 6 shown only in the non-standard view, 7–9 read-only text, 10
        // quantity, 11–15 computed values, 16 phase code, 17 label, 19 changed marker; 0–2 and
        // 16–19 are hidden.
        datagrid.ColumnCount = 20;
        datagrid.Columns[0].HeaderText = TextLookup.Get(-690250061);
        datagrid.Columns[0].ValueType = typeof(int);
        datagrid.Columns[0].Visible = false;
        datagrid.Columns[1].Visible = false;
        datagrid.Columns[2].HeaderText = TextLookup.Get(-690248378);
        datagrid.Columns[2].Visible = false;
        datagrid.Columns[3].HeaderText = string.Empty;
        datagrid.Columns[3].Width = 20;
        datagrid.Columns[4].HeaderText = TextLookup.Get(-690351498);
        datagrid.Columns[4].Width = 75;

        datagrid.Columns[6].HeaderText = TextLookup.Get(-690351515);
        datagrid.Columns[6].Visible = false;
        datagrid.Columns[6].ReadOnly = true;
        datagrid.Columns[7].HeaderText = TextLookup.Get(-690252070);
        datagrid.Columns[7].ReadOnly = true;
        datagrid.Columns[8].HeaderText = TextLookup.Get(-690244778);
        datagrid.Columns[8].ReadOnly = true;
        datagrid.Columns[9].HeaderText = TextLookup.Get(-690250954);
        datagrid.Columns[9].ReadOnly = true;
        datagrid.Columns[5].HeaderText = TextLookup.Get(-690250094);
        datagrid.Columns[5].DefaultCellStyle.Format = TextLookup.Get(-690252031);
        datagrid.Columns[10].HeaderText = TextLookup.Get(-690310991);
        datagrid.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[10].Width = 65;
        datagrid.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[11].HeaderText = TextLookup.Get(-690249730);
        datagrid.Columns[11].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[11].Width = 65;
        datagrid.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[12].HeaderText = TextLookup.Get(-690249999);
        datagrid.Columns[12].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[12].Width = 65;
        datagrid.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[12].ReadOnly = true;
        datagrid.Columns[14].HeaderText = TextLookup.Get(-690296958);
        datagrid.Columns[14].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[14].Width = 65;
        datagrid.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[14].ReadOnly = true;
        datagrid.Columns[13].HeaderText = TextLookup.Get(-690351536);
        datagrid.Columns[13].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[13].Width = 60;
        datagrid.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[13].ReadOnly = true;
        datagrid.Columns[15].HeaderText = TextLookup.Get(-690250040);
        datagrid.Columns[15].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[15].Width = 100;
        datagrid.Columns[15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[15].ReadOnly = true;
        datagrid.Columns[16].HeaderText = TextLookup.Get(-690250040);
        datagrid.Columns[16].Visible = false;
        datagrid.Columns[17].HeaderText = TextLookup.Get(-690261414);
        datagrid.Columns[17].Visible = false;
        datagrid.Columns[19].Visible = false;
        datagrid.Columns[18].Visible = false;

        cn.Open();
        // Both query variants share the same head and tail and differ only in the joining texts
        // around filter, site id and lastOrderID.
        if (standardView)
        {
            cmd.CommandText = TextLookup.Get(-690286825)
            + maxrec
            + TextLookup.Get(-690351551) + filter
            + TextLookup.Get(-690351188) + currentSiteID
            + TextLookup.Get(-690351232) + lastOrderID
            + TextLookup.Get(-690351126);
            datagrid.Columns[6].Visible = false;
            orderMenuItem.Visible = false;
        }
        else
        {
            cmd.CommandText = TextLookup.Get(-690286825)
            + maxrec
            + TextLookup.Get(-690351155) + filter
            + TextLookup.Get(-690351773) + currentSiteID
            + TextLookup.Get(-690351698) + lastOrderID
            + TextLookup.Get(-690351126);
            datagrid.Columns[6].Visible = true;
            orderMenuItem.Visible = true;
        }
        DbDataReader dr = cmd.ExecuteReader();
        j = 0;
        while (dr.Read())
        {
            // Trace: the first record finds j = −1, inserts ten rows at index 0, sets j = 9 and
            // fills row 9. Records 2–10 fill rows 8..0. Record 11 inserts ten more on top, pushing
            // the earlier ones to rows 10–19.
            j--;
            if (j < 0)
            {
                datagrid.Rows.Insert(0, 10);
                j = 9;
            }
            count++;
            // Each row gets its own button cell whose text is the lookup value datagridCellClick
            // compares against.
            datagrid[3, j] = new DataGridViewButtonCell();
            datagrid[3, j].Value = TextLookup.Get(-690253701);
            // Updated on every record, so after the loop it holds the id of the last record read,
            // which the next More load continues from.
            lastOrderID = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690250061)]));
            datagrid[0, j].Value = lastOrderID;
            datagrid[1, j].Value = string.Concat(dr[TextLookup.Get(-690261497)]);
            datagrid[4, j].Value = string.Concat(dr[TextLookup.Get(-690249890)]);
            if (standardView)
            {
                datagrid[2, j].Value = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690351719)]));
            }
            else
            {
                datagrid[2, j].Value = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690257021)]));
                datagrid[6, j].Value = string.Concat(dr[TextLookup.Get(-690257189)]);
            }
            datagrid[7, j].Value = string.Concat(dr[TextLookup.Get(-690243853)]);
            datagrid[8, j].Value = string.Concat(dr[TextLookup.Get(-690243869)]);
            datagrid[9, j].Value = string.Concat(dr[TextLookup.Get(-690250954)]);
            overdue = false;
            // A date outside 2001–2048 or unparsable leaves column 5 empty and the row not
            // overdue; a valid date on or before today marks it overdue.
            if (DateTime.TryParse(string.Concat(dr[TextLookup.Get(-690249842)]), out dt) && dt.Year > 2000 && dt.Year < 2049)
            {
                if (dt <= DateTime.Today) overdue = true;
                datagrid[5, j].Value = dt;
            }
            oqty = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690249906)]));
            datagrid[10, j].Value = oqty;
            remText = string.Concat(dr[TextLookup.Get(-690249793)]);
            rem = (int)AppData.ToNumber(remText);
            good = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690249810)]));
            sub = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690250040)]));
            datagrid[11, j].Value = 0;
            // A good count of zero or less leaves column 13 as it was, which is empty in a newly
            // inserted row.
            if (good > 0) datagrid[13, j].Value = good;
            // Phase 1 locks the quantity and copies it to column 11. Phase 2 fills the in-progress
            // columns and also locks the name. Phase 3 makes the whole row read-only and gets no
            // status colour. Any other code keeps quantity and name editable. Cases 1, 2 and the
            // default colour the status cell red if overdue, otherwise green.
            switch (sub)
            {
                case 1:
                    datagrid[15, j].Value = TextLookup.Get(-690249730);
                    datagrid[10, j].ReadOnly = true;
                    datagrid[4, j].ReadOnly = false;
                    if (overdue) datagrid[15, j].Style.BackColor = Color.Tomato;
                    else datagrid[15, j].Style.BackColor = Color.MediumAquamarine;
                    datagrid[11, j].Value = datagrid[10, j].Value;
                    break;
                case 2:
                    datagrid[12, j].Value = oqty - rem - good;
                    datagrid[14, j].Value = rem;
                    datagrid[15, j].Value = TextLookup.Get(-690249999);
                    datagrid[10, j].ReadOnly = true;
                    datagrid[4, j].ReadOnly = true;
                    if (overdue) datagrid[15, j].Style.BackColor = Color.Tomato;
                    else datagrid[15, j].Style.BackColor = Color.MediumAquamarine;
                    break;
                case 3:
                    datagrid[12, j].Value = 0;
                    // Phase 3 example: ordered 100 with an empty remainder field gives column 14 =
                    // 100; a remainder of "40" gives 40.
                    if(remText==string.Empty) datagrid[14, j].Value = oqty;
                    else datagrid[14, j].Value = rem;
                    datagrid[15, j].Value = TextLookup.Get(-690245273);
                    datagrid.Rows[j].ReadOnly = true;
                    break;
                default:
                    datagrid[15, j].Value = string.Empty;
                    datagrid[10, j].ReadOnly = false;
                    datagrid[4, j].ReadOnly = false;
                    if (overdue) datagrid[15, j].Style.BackColor = Color.Tomato;
                    else datagrid[15, j].Style.BackColor = Color.MediumAquamarine;
                    break;
            }
            label = string.Concat(dr[TextLookup.Get(-690246922)]);
            if (label == string.Empty)
            {
                // The second field is the fallback only when the first converts to an empty
                // string.
                label = string.Concat(dr[TextLookup.Get(-690247156)]);
            }
            datagrid[17, j].Value = label;
            datagrid[16, j].Value = sub.ToString();
            // Cleared so freshly loaded rows are not written by the next save.
            datagrid[19, j].Value = string.Empty;
        }

        cn.Close();
        if (showAll && count < maxrec)
        {
            moreBttn.Visible = false;
        }
        else
        {
            moreBttn.Visible = true;
        }
        // After 13 records j is 7, so rows 0–6 of the top block are empty and are removed here; j
        // = 0 means the last block was filled exactly.
        for (; j > 0; j--)
        {
            datagrid.Rows.RemoveAt(0);
        }
        if (datagrid.Rows.Count > 0)
        {
            // The last row holds the first record read in this load.
            datagrid.CurrentCell = datagrid[4, datagrid.RowCount - 1];
        }
        AppData.SetWaitCursor(false);
        AppData.ShowProgress(this, 0);
        recCount.Text = datagrid.RowCount.ToString();
    }

    /// <summary>
    /// Checks only when the current cell is in column 10; it goes by CurrentCellAddress, not by
    /// e.ColumnIndex. It skips the check while AppData.IsLoadingLayout() is true and for rows whose
    /// column 3 text equals this lookup value. The text must parse as a whole number of at least 1:
    /// "0", "-2" or "abc" cancel the edit and keep the editor open, while "5" passes.
    /// </summary>
    private void datagridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        if (AppData.IsLoadingLayout()) return;
        if (string.Concat(datagrid[3, datagrid.CurrentRow.Index].Value) == TextLookup.Get(-690283883)) return;
        if (datagrid.CurrentCellAddress.X != 10) return;
        int quantity;
        if (!int.TryParse(e.FormattedValue.ToString(), out quantity) || quantity<1)
        {
            e.Cancel = true;
            MessageBox.Show(TextLookup.Get(-690351736));
        }
    }
    // Mono parses an edited quantity before CellValidating runs: a value that is no whole number ends here.
    private void datagridDataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        if (e.ColumnIndex == 10)
        {
            MessageBox.Show(TextLookup.Get(-690351736));
        }
    }
    /// <summary>
    /// Header clicks (index −1) are ignored. A cell whose text equals the button text first needs a
    /// quantity of at least 1. Pending edits are then saved, and the menu opens only if that save
    /// succeeded. The row is selected and the menu items are set from the phase code in column 16.
    /// A click in column 5 opens the date picker instead.
    /// </summary>
    private void datagridCellClick(object sender, DataGridViewCellEventArgs e)
    {
        int row = e.RowIndex;
        int column = e.ColumnIndex;
        if (row < 0 || column < 0)
        {
            return;
        }
        // The test is on the cell's text, not on its column index.
        if (string.Concat(datagrid[column, row].Value) == TextLookup.Get(-690253701))
        {
            if ((int)AppData.ToNumber(string.Concat(datagrid[10, row].Value)) < 1)
            {
                MessageBox.Show(TextLookup.Get(-690351675), TextLookup.Get(-690228607));
                return;
            }
            // A failed save leaves updateBttn enabled, so the second check stops before the menu
            // opens on unsaved data.
            if (updateBttn.Enabled) saveButtonClick(null,null);
            if (updateBttn.Enabled) return;
            datagrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            datagrid.Rows[row].Selected = true;
            contextMenu.Show(MousePosition.X + 15, MousePosition.Y + 15);
            // The menu handlers all act on the current row, so the phase is read from it too.
            row = datagrid.CurrentRow.Index;
            shortagesMenuItem.Enabled = false;
            int phase = (int)AppData.ToNumber(string.Concat(datagrid[16, row].Value));
            // Phases 0 and 1 share the breakdown text, and phases 2 and 3 share both texts; only
            // phase 1 enables the shortages item, which is disabled before the switch. Any other
            // code leaves the texts as they were.
            switch (phase)
            {
                case 0:
                    breakdownMenuItem.Text = TextLookup.Get(-690228358);
                    phaseMenuItem.Text = TextLookup.Get(-690350570);
                    break;
                case 1:
                    breakdownMenuItem.Text = TextLookup.Get(-690228358);
                    shortagesMenuItem.Enabled = true;
                    phaseMenuItem.Text = TextLookup.Get(-690228298);
                    break;
                case 2:
                    breakdownMenuItem.Text = TextLookup.Get(-690228324);
                    phaseMenuItem.Text = TextLookup.Get(-690228225);
                    break;
                case 3:
                    breakdownMenuItem.Text = TextLookup.Get(-690228324);
                    phaseMenuItem.Text = TextLookup.Get(-690228225);
                    break;
                default:
                    break;
            }
        }
        else if (column == 5)
        {
            datePicker.Location = this.PointToClient(MousePosition);
            datePicker.BringToFront();
            datePicker.Show();
            try
            {
                // An empty or unparsable cell makes Convert.ToDateTime throw, so the picker shows
                // today; if this changes the picker's value, ValueChanged marks the current row
                // changed.
                datePicker.Value = Convert.ToDateTime(string.Concat(datagrid[5, row].Value));
            }
            catch
            {
                datePicker.Value = DateTime.Today;
            }
            datePicker.Focus();
        }
        // Runs after either branch, and after plain cell clicks too, so users below level 2 always
        // see the second breakdown text and a disabled phase item.
        if (AppData.CurrentUser.Level < 2)
        {
            breakdownMenuItem.Text = TextLookup.Get(-690228324);
            phaseMenuItem.Enabled = false;
        }
    }

    /// <summary>
    /// Applies colours and a grid flag through GridExtensions, then starts the timer, so the first
    /// data load runs on its first tick after Load. The site combo is parked on the site button's
    /// spot, behind other controls and hidden; the site button shows only when multi-site is
    /// enabled.
    /// </summary>
    private void productionOrders_Load(object sender, EventArgs e)
    {
        BackColor = AppData.PanelBackColor;
        datagrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderBackColor;
        GridExtensions.SetNonPublicGridFlag(datagrid, true);
        timer.Enabled = true;
        siteCombo.Location = siteBttn.Location;
        siteCombo.SendToBack();
        siteCombo.Visible = false;
        if (AppData.MultiSiteEnabled)
        {
            siteBttn.Visible = true;
        }
        else
        {
            siteBttn.Visible=false;
        }
    }

    private void timer_Tick(object sender, EventArgs e)
    {
        // Disabling the timer first makes it fire once.
        timer.Enabled = false;
        AppData.SetSiteButtonText(siteBttn, AppData.CurrentSiteCode);
        refreshData();
        // Stored column widths are applied after the data load has set the default widths.
        AppData.LoadColumnWidths(this, datagrid);
    }

    private void dataGridColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        // Widths are stored under the column's header text; changes made while IsLoadingLayout()
        // is true are not stored.
        if (!AppData.IsLoadingLayout())
        {
            AppData.SaveColumnWidth(this, datagrid, e.Column.HeaderText, e.Column.Width);
        }
    }

    /// <summary>
    /// Wired to CurrentCellDirtyStateChanged and CellEndEdit and also called by the date picker
    /// with null arguments. It marks the current row, not the row given in any event arguments, and
    /// enables saving.
    /// </summary>
    private void datagridCurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
        int row = datagrid.CurrentRow.Index;
        datagrid[19,row].Value=TextLookup.Get(-690251374);
        updateBttn.Enabled=true;
    }

    /// <summary>
    /// Opens a breakdown view for the current row with its material id, order id and quantity. If a
    /// main window tab already has the same text (lookup prefix plus the name in column 4), only a
    /// message is shown. The new control fills this control's size, is anchored on all sides and is
    /// brought to the front.
    /// </summary>
    private void breakdownMenuItemClick(object sender, EventArgs e)
    {
        int row = datagrid.CurrentRow.Index;
        int matId = (int)AppData.ToNumber(string.Concat(datagrid[2, row].Value));
        int orderid = (int)AppData.ToNumber(string.Concat(datagrid[0, row].Value));
        int qty = (int)AppData.ToNumber(string.Concat(datagrid[10, row].Value));

        string name = TextLookup.Get(-690290132) + datagrid[4, row].Value;

        foreach (Label tab in AppData.MainWindow.TabLabels)
        {
            if (tab != null)
            {
                if (tab.Text == name)
                {
                    MessageBox.Show(TextLookup.Get(-690350467) + name + TextLookup.Get(-690350487));
                    return;
                }
            }
        }

        OrderGridControl orderGrid = new OrderGridControl();
        orderGrid.Size = this.Size;
        orderGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.Controls.Add(orderGrid);
        orderGrid.SetPartId(matId);
        orderGrid.SetJobId(orderid);
        orderGrid.SetJobQuantity(qty);
        orderGrid.BringToFront();
    }

    /// <summary>
    /// Lets callers set the phase code (column 16) and status text (column 15) of the current row;
    /// codes outside 0..3 change nothing.
    /// </summary>
    public void SetRowStatus(int phase)
    {
        string status = string.Empty;
        switch (phase)
        {
            case 0:
                status = string.Empty;
                break;
            case 1:
                status = TextLookup.Get(-690249730);
                break;
            case 2:
                status = TextLookup.Get(-690249999);
                break;
            case 3:
                status = TextLookup.Get(-690245273);
                break;
            default:
                return;
        }
        datagrid[16, datagrid.CurrentRow.Index].Value = phase.ToString();
        datagrid[15, datagrid.CurrentRow.Index].Value = status;
    }

    /// <summary>
    /// Refuses when a main window tab other than tab 0 already shows the part number from column 7.
    /// Otherwise it asks for confirmation and calls the AppData step chosen by phase and by the
    /// column 14 value. The row is then reloaded at once and material totals are updated. A "No"
    /// answer returns before anything changes; a phase outside 0..3 skips the switch but still
    /// reloads and updates totals.
    /// </summary>
    private void changePhase(object sender, EventArgs e)
    {
        // Nothing here sets it false, so UpdateBomTotals runs after every phase change that gets
        // past the confirmations.
        bool hlReleased = true;
        int i = datagrid.CurrentRow.Index;
        int matid = (int)AppData.ToNumber(string.Concat(datagrid[2, i].Value));
        int tabCount = mainForm.TabLabels.Length;
        int j;
        string partNumber = string.Concat(datagrid[7, i].Value);
        // search labels in mainform to check if already open
        for (j = 1; j < tabCount; j++)
        {
            if (mainForm.TabLabels[j].Text == partNumber)
            {
                MessageBox.Show(TextLookup.Get(-690272071) + partNumber + TextLookup.Get(-690227540));
                return;
            }
        }
        int orderid = (int)AppData.ToNumber(string.Concat(datagrid[0, i].Value));
        string jobLabel = string.Concat(datagrid[4, i].Value);
        int phase = (int)AppData.ToNumber(string.Concat(datagrid[16, i].Value));
        double good = AppData.ToNumber(string.Concat(datagrid[14, i].Value));
        switch (phase)
        {
            case 1:
                if (MessageBox.Show(TextLookup.Get(-690228248), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                AppData.CancelReservation(orderid);
                break;
            case 2:
                // Example: column 14 holding 30 puts 30 in the question and passes 30 to
                // StepBackBookings; 0 goes the ReverseIssue path instead.
                if (good > 0)
                {
                    if (MessageBox.Show(TextLookup.Get(-690229188) + good + TextLookup.Get(-690229236), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                    AppData.StepBackBookings(orderid, jobLabel, matid, good);
                }
                else
                {
                    if (MessageBox.Show(TextLookup.Get(-690350416), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                    AppData.ReverseIssue(orderid);
                }
                break;
            case 3:
                if (MessageBox.Show(TextLookup.Get(-690350244), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                AppData.StepBackBookings(orderid, jobLabel, matid, good);
                break;
            case 0:
                if (MessageBox.Show(TextLookup.Get(-690351075), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                AppData.DeleteOrder(orderid, matid);
                break;
        }

        // Queuing and draining at once reloads the row now and leaves pendingIds empty for
        // ActivateView.
        QueuePendingId(orderid);
        updatePendingRows();
        if (hlReleased)
        {
            AppData.UpdateBomTotals(matid);
        }
    }

    /// <summary>
    /// Copies the picked date into column 5 of the current row only if its year is 2001–2048; a
    /// pick in 2050 leaves the cell unchanged. The picker hides either way.
    /// </summary>
    private void datePicker_CloseUp(object sender, EventArgs e)
    {
        DateTime newDate = DateTime.Now;
        if (DateTime.TryParse(datePicker.Value.ToString(), out newDate) && newDate.Year > 2000 && newDate.Year < 2049)
        {
            datagrid[5, datagrid.CurrentRow.Index].Value = newDate;
        }
        datePicker.Visible = false;
    }

    private void datePicker_Leave(object sender, EventArgs e)
    {
        datePicker.Visible = false;
    }

    /// <summary>
    /// Any value change, including the one set when the picker opens, marks the current row changed
    /// and enables saving.
    /// </summary>
    private void datePicker_ValueChanged(object sender, EventArgs e)
    {
        datagridCurrentCellDirtyStateChanged(null, null);
    }

    /// <summary>
    /// The first click clears the grid and restarts from 999999999 without the filter. Later clicks
    /// keep the rows and lastOrderID, so refreshData continues from the last id read and inserts
    /// the new records above the existing ones.
    /// </summary>
    private void moreButtonClick(object sender, EventArgs e)
    {
        if (!showAll)
        {
            lastOrderID = 999999999;
            datagrid.Rows.Clear();
        }
        showAll = true;
        refreshData();
    }

    /// <summary>
    /// Reads the record id from column 1, not column 0. The tab name is a lookup prefix plus the
    /// trimmed column 6 text, or another prefix plus the id padded to four digits (42 becomes
    /// "0042"; 12345 stays as is). An existing tab with that name stops here; otherwise a record
    /// editor for that id opens over this control and the caption is set.
    /// </summary>
    private void internalOrderMenuClick(object sender, EventArgs e)
    {
        int orderId = (int)AppData.ToNumber(string.Concat(datagrid[1, datagrid.CurrentRow.Index].Value));
        string name = string.Concat(datagrid[6, datagrid.CurrentRow.Index].Value).Trim();
        if (name != string.Empty)
        {
            name = TextLookup.Get(-690273850) + name;
        }
        else
        {
            name = TextLookup.Get(-690250909) + orderId.ToString().PadLeft(4, '0');
        }
        foreach (Label tab in AppData.MainWindow.TabLabels)
        {
            if (tab != null)
            {
                if (tab.Text == name)
                {
                    MessageBox.Show(TextLookup.Get(-690273341) + AppData.FormatValue(orderId, TextLookup.Get(-690256583)) + TextLookup.Get(-690274271));
                    return;
                }
            }
        }

        RecordManagerControl editor = new RecordManagerControl(2);
        this.Controls.Add(editor);
        editor.BringToFront();
        editor.Size = this.Size;
        editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        editor.SetRecordId(orderId);
        editor.SetSubRecordId(0);
        AppData.SetCaption(name);
    }

    /// <summary>
    /// The button column is hidden during the export and shown again afterwards. Both export and
    /// mail buttons use this handler and are told apart by Name: only the mail button passes true
    /// as the last argument.
    /// </summary>
    private void exportButtonClick(object sender, EventArgs e)
    {
        ImageResources.Reset();
        datagrid.Columns[3].Visible = false;
        ExportForm dlg = new ExportForm();
        this.Controls.Add(dlg);
        dlg.Top = 0;
        dlg.Left = 0;
        dlg.Visible = false;
        if (((Button)sender).Name == mailBttn.Name)
        {
            dlg.Export(datagrid, TextLookup.Get(-690351003), string.Empty, true, true);
        }
        else
        {
            dlg.Export(datagrid, TextLookup.Get(-690351003), string.Empty, true, false);
        }
        datagrid.Columns[3].Visible = true;
    }

    private void siteButtonClick(object sender, EventArgs e)
    {
        showSiteList();
    }
    /// <summary>
    /// Refills the combo from AppData.SiteNames so its indexes match AppData.SiteIds, and drops it
    /// open only when there are at least two sites.
    /// </summary>
    private void showSiteList()
    {
        siteCombo.Items.Clear();
        int i;
        for (i = 0; i < AppData.SiteNames.Count; i++)
        {
            siteCombo.Items.Add(AppData.SiteNames[i]);
        }
        if (siteCombo.Items.Count > 1) siteCombo.DroppedDown = true;
    }

    /// <summary>
    /// Switching site clears the grid and resets lastOrderID so the reload starts over for the new
    /// site; showAll keeps its value.
    /// </summary>
    private void siteCombo_SelectionChangeCommitted(object sender, EventArgs e)
    {
        siteCombo.Visible = false;
        AppData.SetSiteButtonText(siteBttn, siteCombo.Text);
        currentSiteID = AppData.SiteIds[siteCombo.SelectedIndex];
        datagrid.Rows.Clear();
        lastOrderID = 999999999;
        refreshData();
    }

    private void siteCombo_Leave(object sender, EventArgs e)
    {
        siteCombo.Visible = false;
    }

    private void printBttn_Click(object sender, EventArgs e)
    {
        // The button column is left out of the printout and restored afterwards.
        datagrid.Columns[3].Visible = false;
        AppData.PrintGrid(datagrid, string.Empty, string.Empty);
        datagrid.Columns[3].Visible = true;
    }

    /// <summary>
    /// Opens a records view for the current row's order id (column 0) and the current site, sized
    /// to cover this control.
    /// </summary>
    private void shortagesMenuItem_Click(object sender, EventArgs e)
    {
        int i = datagrid.CurrentRow.Index;
        int id = (int)AppData.ToNumber(string.Concat(datagrid[0, i].Value));
        RecordsView dlg = new RecordsView(id, currentSiteID);
        dlg.Top = 0;
        dlg.Left = 0;
        dlg.Size = this.Size;
        dlg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.Controls.Add(dlg);
        dlg.BringToFront();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and wires the child controls. CellEndEdit is routed to the same handler as
    /// CurrentCellDirtyStateChanged, so finishing an edit also marks the row, and updateBttn starts
    /// disabled until an edit enables it.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.datagrid = new System.Windows.Forms.DataGridView();
        this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.breakdownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.shortagesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.phaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.orderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.timer = new System.Windows.Forms.Timer(this.components);
        this.datePicker = new System.Windows.Forms.DateTimePicker();
        this.moreBttn = new System.Windows.Forms.Button();
        this.siteCombo = new System.Windows.Forms.ComboBox();
        this.recCount = new System.Windows.Forms.TextBox();
        this.toolbarPanel = new System.Windows.Forms.Panel();
        this.printBttn = new System.Windows.Forms.Button();
        this.updateBttn = new System.Windows.Forms.Button();
        this.mailBttn = new System.Windows.Forms.Button();
        this.exportBttn = new System.Windows.Forms.Button();
        this.siteBttn = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.datagrid)).BeginInit();
        this.contextMenu.SuspendLayout();
        this.toolbarPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // datagrid
        // 
        this.datagrid.AllowUserToAddRows = false;
        this.datagrid.AllowUserToDeleteRows = false;
        this.datagrid.AllowUserToResizeRows = false;
        this.datagrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.datagrid.EnableHeadersVisualStyles = false;
        this.datagrid.Location = new System.Drawing.Point(10, 10);
        this.datagrid.Name = TextLookup.Get(-690235625);
        this.datagrid.RowHeadersVisible = false;
        this.datagrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        this.datagrid.Size = new System.Drawing.Size(547, 275);
        this.datagrid.TabIndex = 6;
        this.datagrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagridCellClick);
        this.datagrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.datagridCellValidating);
        this.datagrid.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridColumnWidthChanged);
        this.datagrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.datagridCurrentCellDirtyStateChanged);
        this.datagrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagridCurrentCellDirtyStateChanged);
        this.datagrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.datagridDataError);
        // 
        // contextMenu
        // 
        this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.breakdownMenuItem,
            this.shortagesMenuItem,
            this.toolStripSeparator2,
            this.phaseMenuItem,
            this.toolStripSeparator1,
            this.orderMenuItem});
        this.contextMenu.Name = TextLookup.Get(-690253271);
        this.contextMenu.Size = new System.Drawing.Size(304, 104);
        // 
        // breakdownMenuItem
        // 
        this.breakdownMenuItem.Name = TextLookup.Get(-690235645);
        this.breakdownMenuItem.Size = new System.Drawing.Size(303, 22);
        this.breakdownMenuItem.Text = TextLookup.Get(-690351020);
        this.breakdownMenuItem.Click += new System.EventHandler(this.breakdownMenuItemClick);
        // 
        // shortagesMenuItem
        // 
        this.shortagesMenuItem.Name = TextLookup.Get(-690235584);
        this.shortagesMenuItem.Size = new System.Drawing.Size(303, 22);
        this.shortagesMenuItem.Text = TextLookup.Get(-690284671);
        this.shortagesMenuItem.Click += new System.EventHandler(this.shortagesMenuItem_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = TextLookup.Get(-690253140);
        this.toolStripSeparator2.Size = new System.Drawing.Size(300, 6);
        // 
        // phaseMenuItem
        // 
        this.phaseMenuItem.Name = TextLookup.Get(-690235508);
        this.phaseMenuItem.Size = new System.Drawing.Size(303, 22);
        this.phaseMenuItem.Text = TextLookup.Get(-690350941);
        this.phaseMenuItem.Click += new System.EventHandler(this.changePhase);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = TextLookup.Get(-690234462);
        this.toolStripSeparator1.Size = new System.Drawing.Size(300, 6);
        // 
        // orderMenuItem
        // 
        this.orderMenuItem.Name = TextLookup.Get(-690350971);
        this.orderMenuItem.Size = new System.Drawing.Size(303, 22);
        this.orderMenuItem.Text = TextLookup.Get(-690350866);
        this.orderMenuItem.Click += new System.EventHandler(this.internalOrderMenuClick);
        // 
        // timer
        // 
        this.timer.Tick += new System.EventHandler(this.timer_Tick);
        // 
        // datePicker
        // 
        this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.datePicker.Location = new System.Drawing.Point(16, 154);
        this.datePicker.Name = TextLookup.Get(-690235431);
        this.datePicker.Size = new System.Drawing.Size(118, 20);
        this.datePicker.TabIndex = 21;
        this.datePicker.Visible = false;
        this.datePicker.CloseUp += new System.EventHandler(this.datePicker_CloseUp);
        this.datePicker.ValueChanged += new System.EventHandler(this.datePicker_ValueChanged);
        this.datePicker.Leave += new System.EventHandler(this.datePicker_Leave);
        // 
        // moreBttn
        // 
        this.moreBttn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.moreBttn.Location = new System.Drawing.Point(561, 247);
        this.moreBttn.Name = TextLookup.Get(-690350896);
        this.moreBttn.Size = new System.Drawing.Size(42, 38);
        this.moreBttn.TabIndex = 28;
        this.moreBttn.Text = TextLookup.Get(-690262627);
        this.moreBttn.UseVisualStyleBackColor = true;
        this.moreBttn.Click += new System.EventHandler(this.moreButtonClick);
        // 
        // siteCombo
        // 
        this.siteCombo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.siteCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.siteCombo.Font = new System.Drawing.Font(TextLookup.Get(-690244811), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.siteCombo.FormattingEnabled = true;
        this.siteCombo.Location = new System.Drawing.Point(110, 286);
        this.siteCombo.Name = TextLookup.Get(-690266375);
        this.siteCombo.Size = new System.Drawing.Size(125, 24);
        this.siteCombo.TabIndex = 122;
        this.siteCombo.Visible = false;
        this.siteCombo.SelectionChangeCommitted += new System.EventHandler(this.siteCombo_SelectionChangeCommitted);
        this.siteCombo.Leave += new System.EventHandler(this.siteCombo_Leave);
        // 
        // recCount
        // 
        this.recCount.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.recCount.BackColor = System.Drawing.Color.White;
        this.recCount.Enabled = false;
        this.recCount.Location = new System.Drawing.Point(561, 288);
        this.recCount.Name = TextLookup.Get(-690266394);
        this.recCount.Size = new System.Drawing.Size(42, 20);
        this.recCount.TabIndex = 125;
        this.recCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // toolbarPanel
        // 
        this.toolbarPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.toolbarPanel.Controls.Add(this.printBttn);
        this.toolbarPanel.Controls.Add(this.updateBttn);
        this.toolbarPanel.Controls.Add(this.mailBttn);
        this.toolbarPanel.Controls.Add(this.exportBttn);
        this.toolbarPanel.Location = new System.Drawing.Point(559, 10);
        this.toolbarPanel.Name = TextLookup.Get(-690248252);
        this.toolbarPanel.Size = new System.Drawing.Size(46, 190);
        this.toolbarPanel.TabIndex = 126;
        // 
        // printBttn
        // 
        this.printBttn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.printBttn.BackColor = System.Drawing.Color.White;
        this.printBttn.Image = ImageResources.PrintImage();
        this.printBttn.Location = new System.Drawing.Point(2, 1);
        this.printBttn.Name = TextLookup.Get(-690253036);
        this.printBttn.Size = new System.Drawing.Size(44, 44);
        this.printBttn.TabIndex = 65;
        this.printBttn.UseVisualStyleBackColor = false;
        this.printBttn.Click += new System.EventHandler(this.printBttn_Click);
        // 
        // updateBttn
        // 
        this.updateBttn.BackColor = System.Drawing.Color.White;
        this.updateBttn.Enabled = false;
        this.updateBttn.Image = ImageResources.SaveImage();
        this.updateBttn.Location = new System.Drawing.Point(2, 48);
        this.updateBttn.Name = TextLookup.Get(-690245767);
        this.updateBttn.Size = new System.Drawing.Size(44, 44);
        this.updateBttn.TabIndex = 20;
        this.updateBttn.UseVisualStyleBackColor = false;
        this.updateBttn.Click += new System.EventHandler(this.saveButtonClick);
        // 
        // mailBttn
        // 
        this.mailBttn.BackColor = System.Drawing.Color.White;
        this.mailBttn.Image = ImageResources.ListImage();
        this.mailBttn.Location = new System.Drawing.Point(2, 143);
        this.mailBttn.Name = TextLookup.Get(-690235257);
        this.mailBttn.Size = new System.Drawing.Size(44, 44);
        this.mailBttn.TabIndex = 64;
        this.mailBttn.UseVisualStyleBackColor = false;
        this.mailBttn.Click += new System.EventHandler(this.exportButtonClick);
        // 
        // exportBttn
        // 
        this.exportBttn.BackColor = System.Drawing.Color.White;
        this.exportBttn.Image = ImageResources.PrintImage();
        this.exportBttn.Location = new System.Drawing.Point(2, 96);
        this.exportBttn.Name = TextLookup.Get(-690235222);
        this.exportBttn.Size = new System.Drawing.Size(44, 44);
        this.exportBttn.TabIndex = 63;
        this.exportBttn.UseVisualStyleBackColor = false;
        this.exportBttn.Click += new System.EventHandler(this.exportButtonClick);
        // 
        // siteBttn
        // 
        this.siteBttn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.siteBttn.AutoSize = true;
        this.siteBttn.BackColor = System.Drawing.Color.White;
        this.siteBttn.Image = ImageResources.SiteImage();
        this.siteBttn.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
        this.siteBttn.Location = new System.Drawing.Point(16, 283);
        this.siteBttn.Name = TextLookup.Get(-690243997);
        this.siteBttn.Size = new System.Drawing.Size(88, 31);
        this.siteBttn.TabIndex = 119;
        this.siteBttn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.siteBttn.UseVisualStyleBackColor = false;
        this.siteBttn.Click += new System.EventHandler(this.siteButtonClick);
        // 
        // OrderListControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.Controls.Add(this.toolbarPanel);
        this.Controls.Add(this.siteBttn);
        this.Controls.Add(this.datePicker);
        this.Controls.Add(this.datagrid);
        this.Controls.Add(this.siteCombo);
        this.Controls.Add(this.moreBttn);
        this.Controls.Add(this.recCount);
        this.Name = TextLookup.Get(-690230788);
        this.Size = new System.Drawing.Size(605, 311);
        this.Load += new System.EventHandler(this.productionOrders_Load);
        ((System.ComponentModel.ISupportInitialize)(this.datagrid)).EndInit();
        this.contextMenu.ResumeLayout(false);
        this.toolbarPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
