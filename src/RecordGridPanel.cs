/*
 * Lists drawing records in a DataGridView with 34 fixed columns, reading and writing the database
 * through AppData connections with SQL text built for the current site. Load starts a timer whose
 * tick either fills lavender parent rows for view modes 2, 3 and 4, which the user drills into, or
 * runs a flat search for the location view. Markers in cells drive behaviour: '+' and '-' in
 * columns 0, 1 and 13 decide whether a click drills, collapses, expands subparts or opens the row
 * menu, and column 2 holds the drawing id that the row actions read. Other screens queue drawing
 * ids that RefreshAndActivate applies on return, and cell edits are saved only after the lock
 * button unlocks the grid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;

public sealed partial class RecordGridPanel : UserControl {
    /// <summary>
    /// Level filter chosen from the configure menu. 0 shows every class, while -1 and -2 make
    /// SearchAndFill exclude drawings of that class. The menus read it back to set their check
    /// marks each time they open.
    /// </summary>
    private int levelFilter;
    /// <summary>
    /// Set when a planning-mode row has a three-part attachment value. The coverage and usage
    /// column checkboxes can only be checked while it is true.
    /// </summary>
    private bool hasAttachmentUrls;
    /// <summary>
    /// Column last sorted ascending in the flat view. It becomes -1 after a descending sort, so the
    /// next click on the same header sorts ascending again.
    /// </summary>
    private int lastSortColumn;
    /// <summary>
    /// Number of rows whose subparts are currently expanded below them; CollapseAllSubparts stops
    /// once it reaches zero.
    /// </summary>
    private int expandedCount;
    /// <summary>
    /// Master drawing id of the order-line parent being drilled in view mode 4, appended to the
    /// child search; it is 0 in other modes.
    /// </summary>
    private int orderLineMaster;
    /// <summary>
    /// Set by the editing-control key handler once a key is accepted, and consumed by
    /// GridCellEndEdit, so an edit ended without typing writes nothing.
    /// </summary>
    private bool cellEdited;
    /// <summary>
    /// Column passed to RowComparer when the grid shows parent rows.
    /// </summary>
    private int sortColumn;
    /// <summary>
    /// True when either search box had text at the last Go. It switches SearchAndFill between the
    /// LIKE filter and the unfiltered condition.
    /// </summary>
    private bool hasSearchText;
    /// <summary>
    /// Production mode picks different quantity columns, shows extra row menu items and hides
    /// planning-only columns.
    /// </summary>
    private bool isProductionMode;
    /// <summary>
    /// Navigation button captured at construction and clicked by RefreshAndActivate after the panel
    /// is brought to the front.
    /// </summary>
    private Button refreshButton;
    private MainForm mainForm;
    /// <summary>
    /// When true, clicking a row's '-' button opens the split panel at the mouse instead of the row
    /// menu.
    /// </summary>
    public bool isSelectMode;
    /// <summary>
    /// At most one quantity popup and one attachment panel are kept; each new cell click disposes
    /// the previous ones first.
    /// </summary>
    private RecordPopup recordPopup;
    private AttachmentPanel attachmentPanel;
    /// <summary>
    /// Site whose records are listed and written. It starts at the current site and changes when a
    /// site is picked in the combo box.
    /// </summary>
    int companyId = AppData.CurrentSiteId;
    /// <summary>
    /// Cell text captured at edit start and used to restore the cell when an edit is refused or
    /// fails to save.
    /// </summary>
    string valueBeforeEdit = string.Empty;
    string valueAfterEdit = string.Empty;
    /// <summary>
    /// Custom column headers. 'X-Select' stays when the Settings table has no row and marks that
    /// custom column as unset, which forces its checkbox off and keeps the checkbox's default
    /// label.
    /// </summary>
    string customColumn1Header = "X-Select";
    string customColumn2Header = "X-Select";
    string customColumn3Header = "X-Select";
    string customColumn4Header = "X-Select";
    string customColumn5Header = "X-Select";
    /// <summary>
    /// The grid starts read-only. The lock button flips this, and every full search sets it back to
    /// true.
    /// </summary>
    bool isLocked = true;
    /// <summary>
    /// Key text of the parent being drilled, used in the view mode 2 and 3 child filters.
    /// </summary>
    private string drillValue = string.Empty;
    /// <summary>
    /// Filters supplied by the opening screen through the accessors below. codeFilter and
    /// nameFilter are copied into the two search boxes on the location view's load.
    /// </summary>
    private string codeFilter = String.Empty;
    private string nameFilter = String.Empty;
    /// <summary>
    /// When set and the view is not 2 or 3, a text search only keeps masters whose subParts contain
    /// this drawing.
    /// </summary>
    private string remarkFilter = String.Empty;
    private string customerFilter = String.Empty;
    private string subjectFilter = String.Empty;
    private int viewMode; //1=location,2=partnumber,3=requested fg, 4=so orderline
    /// <summary>
    /// Drawing ids queued by other screens and applied in RefreshAndActivate. Refresh ids update
    /// rows already shown, and insert ids become new rows.
    /// </summary>
    List<int> pendingRefreshIds = new List<int>();
    List<int> pendingInsertIds = new List<int>();
    public string GetCodeFilter() {
        return codeFilter;
    }
    public void SetCodeFilter(string value) {
        codeFilter = value;
    }
    public string GetNameFilter() {
        return nameFilter;
    }
    public void SetNameFilter(string value) {
        nameFilter = value;
    }
    public string GetRemarkFilter() {
        return remarkFilter;
    }
    public void SetRemarkFilter(string value) {
        remarkFilter = value;
    }
    public string GetCustomerFilter() {
        return customerFilter;
    }
    public void SetCustomerFilter(string value) {
        customerFilter = value;
    }
    public string GetSubjectFilter() {
        return subjectFilter;
    }
    public void SetSubjectFilter(string value) {
        subjectFilter = value;
    }
    public int GetViewMode() {
        return viewMode;
    }
    /// <summary>
    /// Read by LoadTimerTick and SetupColumns, so it must be set before the load timer fires to
    /// choose between the flat list and the parent list.
    /// </summary>
    public void SetViewMode(int value) {
        viewMode = value;
    }
    /// <summary>
    /// Duplicates are ignored, so RefreshPendingRows re-reads each listed drawing once.
    /// </summary>
    public void AddPendingRefresh(int drawingId) {
        //Add requested drawing
        if (pendingRefreshIds.IndexOf(drawingId) < 0) {
            pendingRefreshIds.Add(drawingId);
        }
    }
    /// <summary>
    /// Unlike refresh ids, insert ids are not deduplicated, so queuing the same id twice adds two
    /// rows.
    /// </summary>
    public void AddPendingInsert(int drawingId) {

        //Add requested drawing
        pendingInsertIds.Add(drawingId);

    }

    /// <summary>
    /// Reads the first Settings row and stores its five custom header texts. Header 1 comes from
    /// CustomColumnPartnumber, header 2 from CustomColumnLocation, header 3 from CustomColumnName,
    /// then RequestedFg and RequestedIssue. With no row the 'X-Select' defaults remain.
    /// </summary>
    private void LoadCustomColumnNames() {
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);

        //Search and replace column headers
        connection.Open();
        command.CommandText = "SELECT CustomColumnName,CustomColumnLocation,CustomColumnPartnumber,CustomColumnRequestedFg,CustomColumnRequestedIssue FROM Settings";
        DbDataReader reader = command.ExecuteReader();
        if (reader.Read()) {
            customColumn1Header = reader["CustomColumnPartnumber"].ToString();
            customColumn2Header = reader["CustomColumnLocation"].ToString();
            customColumn3Header = reader["CustomColumnName"].ToString();
            customColumn4Header = reader["CustomColumnRequestedFg"].ToString();
            customColumn5Header = reader["CustomColumnRequestedIssue"].ToString();
        }
        connection.Close();
    }

    /// <summary>
    /// For each queued id, finds the first row whose hidden column 2 holds that id and reloads it
    /// from the database. Ids with no matching row are dropped when the list is cleared.
    /// </summary>
    private void RefreshPendingRows() {
        int drawingId = 0;
        for (int index = 0; index < pendingRefreshIds.Count; index++) {
            drawingId = pendingRefreshIds[index];
            for (int row = 0; row < grid.RowCount; row++) {
                // Column 2 is parsed through its text, so int values and text both compare. The
                // break stops at the first match, so a drawing shown twice only refreshes its
                // first row.
                if ((int)(AppData.ToNumber(string.Concat(grid[2, row].Value))) == drawingId) {
                    RefreshRow(row, drawingId);
                    break;
                }
            }
        }
        pendingRefreshIds.Clear();
    }
    /// <summary>
    /// Re-reads one drawing, with its subParts rows for the current site aggregated by GROUP BY,
    /// and rewrites the row's cells in place. If the drawing is gone, the row is hidden rather than
    /// removed, which keeps later row indices stable.
    /// </summary>
    void RefreshRow(int rowIndex, int drawingId) {
        //Refresh row #rowIndex that has drawing drawingId
        bool hasDifferences = false;
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        string sumColumns = string.Empty;
        if (isProductionMode) {
            sumColumns = "sum(itm_qtyScrapped),sum(itm_qtyScrappedIssue),sum(itm_qtyScrappedRetracted),sum(itm_qtyOnFG),sum(itm_quantityCovered),sum(itm_remaining),sum(itm_remainingIssue)";
        } else {
            sumColumns = "sum(itm_quantityCovered),sum(itm_quantityCoveredRetracted),sum(itm_quantityCoveredIssue),sum(itm_quantityOnProperStock),sum(itm_qtyScrapped),sum(itm_qtyScrappedIssue),sum(itm_qtyScrappedRetracted),sum(itm_qtyOnFG),sum(itm_quantityCovered),sum(itm_remaining),sum(itm_remainingIssue)";
        }
        string attachment = string.Empty;
        connection.Open();
        // Quantity at home is summed from boxrecords for this site. Open quantities are summed
        // from job lines of jobs that are neither archived nor deleted, and the retracted pair
        // only from retracted jobs not for delivery.
        command.CommandText = "SELECT drw_id,drw_number,drw_name,drw_oldRevision,drw_notApprovedQty,drw_class,drw_reqProdFgPartnumber,drw_reqProdFgRevision,drw_reqProdFgApprovedQty,MAX(itm_location) AS itm_location,MAX(itm_revision) AS itm_revision,MAX(itm_attachmentUrl) AS itm_attachmentUrl,MAX(itm_specialTerm) AS itm_specialTerm,COALESCE(MAX(itm_notStarted),0) AS notStarted,COALESCE((SELECT SUM(qty) FROM boxrecords WHERE boxDrawing=drw_id AND company=" + companyId + "),0) AS itm_quantityAtHome,COALESCE(SUM(itm_quantityOnProperStock),0) AS approvedQty,COALESCE(SUM(itm_quantityCovered),0) AS itm_quantityCovered,COALESCE(SUM(itm_quantityCoveredIssue),0) AS notApprovedQty,COALESCE(SUM(itm_remaining),0) AS itm_remaining,COALESCE(SUM(itm_remainingIssue),0) AS itm_remainingIssue,COALESCE(SUM(itm_remainingIssue),0) AS remaining,COALESCE(SUM(itm_qtyOnFG),0) AS itm_qtyOnFG,(SELECT COALESCE(SUM(plq_qtyRequired),0) FROM jobLineQuantities JOIN jobs ON plq_job=job_id WHERE plq_drawing=drw_id AND job_archived=0 AND job_deleted=0 AND plq_company=" + companyId + ") AS openQty,(SELECT COALESCE(SUM(plq_qtyRequired),0) FROM jobLineQuantities JOIN jobs ON plq_job=job_id WHERE plq_drawing=drw_id AND job_archived=0 AND job_deleted=0 AND plq_company=" + companyId + ") AS openQtyIssue,(SELECT COALESCE(SUM(plq_qtyRequired),0) FROM jobLineQuantities JOIN jobs ON plq_job=job_id WHERE plq_drawing=drw_id AND job_archived=0 AND job_deleted=0 AND job_retracted=1 AND job_forDelivery=0 AND plq_company=" + companyId + ") AS openQtyRetracted,(SELECT COALESCE(SUM(plq_qtyRequired),0) FROM jobLineQuantities JOIN jobs ON plq_job=job_id WHERE plq_drawing=drw_id AND job_archived=0 AND job_deleted=0 AND job_retracted=1 AND job_forDelivery=0 AND plq_company=" + companyId + ") AS openQtyRetractedIssue FROM drawings LEFT JOIN subParts ON (drw_id=itm_drawing AND itm_master=" + companyId + ") WHERE drw_id=" + drawingId + " GROUP BY drw_id";
        DbDataReader reader = command.ExecuteReader();
        if (reader.Read()) {
            string fgPartnumber = string.Empty;
            int row = rowIndex;
            grid[2, row].Value = (int)(AppData.ToNumber(reader["drw_id"].ToString()));
            grid[5, row].Value = reader["drw_number"].ToString();
            grid[6, row].Value = reader["drw_name"].ToString();
            grid[8, row].Value = reader["itm_location"].ToString();
            grid[7, row].Value = reader["itm_revision"].ToString();
            grid[10, row].Value = AppData.ClassLabel(reader["drw_class"].ToString());
            grid[11, row].Value = reader["drw_name"].ToString();
            grid[15, row].Value = reader["drw_oldRevision"].ToString();
            double quantityAtHome = AppData.ToNumber(reader["itm_quantityAtHome"].ToString());
            grid[16, row].Value = quantityAtHome;
            // A mismatch between a stored total and its counterpart flags the row. In the location
            // view the flag shows a '+' in column 13 to expand subparts.
            if (AppData.ToNumber(reader["approvedQty"].ToString()) != quantityAtHome) {
                hasDifferences = true;
            }
            grid[12, row].Value = reader["drw_notApprovedQty"].ToString();
            // Zero coverage leaves the cell null, so it shows blank instead of 0. Column 18 still
            // gets home minus covered: 10 at home and 4 covered gives 6.
            double covered = AppData.ToNumber(reader["itm_quantityCovered"].ToString());
            if (covered != 0) {
                grid[17, row].Value = covered;
            } else {
                grid[17, row].Value = null;
            }
            if (AppData.ToNumber(reader["notApprovedQty"].ToString()) != covered) {
                hasDifferences = true;
            }
            grid[18, row].Value = quantityAtHome - covered;
            // Production mode shows itm_remaining and planning shows itm_remainingIssue. Each is
            // compared against another total for the difference flag.
            if (isProductionMode) {
                double remaining = AppData.ToNumber(reader["itm_remaining"].ToString());
                if (remaining != 0) {
                    grid[19, row].Value = remaining;
                } else {
                    grid[19, row].Value = null;
                }
                if (AppData.ToNumber(reader["remaining"].ToString()) != remaining) {
                    hasDifferences = true;
                }
            } else {
                double remaining = AppData.ToNumber(reader["itm_remainingIssue"].ToString());
                if (remaining != 0) {
                    grid[19, row].Value = remaining;
                } else {
                    grid[19, row].Value = null;
                }
                if (AppData.ToNumber(reader["itm_remaining"].ToString()) != remaining) {
                    hasDifferences = true;
                }
            }
            // Rows without a requested FG partnumber fall back to the drawing name.
            fgPartnumber = reader["drw_reqProdFgPartnumber"].ToString();
            if (fgPartnumber != string.Empty) {
                grid[20, row].Value = fgPartnumber;
            } else {
                grid[20, row].Value = reader["drw_name"].ToString();
            }
            if (isProductionMode) {
                grid[22, row].Value = AppData.ToNumber(reader["itm_qtyOnFG"].ToString());
            } else {
                // Planning mode shows quantity on FG per approved FG unit. The divisor is raised
                // to at least 1, so 12 on FG with 4 approved gives 3, and 12 with 0 approved gives
                // 12.
                quantityAtHome = AppData.ToNumber(reader["drw_reqProdFgApprovedQty"].ToString());
                if (quantityAtHome < 1) {
                    quantityAtHome = 1;
                }
                quantityAtHome = AppData.ToNumber(reader["itm_qtyOnFG"].ToString()) / quantityAtHome;
                grid[21, row].Value = quantityAtHome;
            }
            grid[23, row].Value = reader["drw_reqProdFgRevision"].ToString();
            // The attachment value is split on commas. Only a three-part value fills columns 24
            // and 25 with its second and third parts ('a,b,c' gives b and c); any other shape
            // blanks both.
            attachment = reader["itm_attachmentUrl"].ToString().Trim();
            string[] attachmentParts = attachment.Split(new Char[] { ',' });
            if (attachmentParts.Length == 3) {
                grid[24, row].Value = attachmentParts[1];
                grid[25, row].Value = attachmentParts[2];
            } else {
                grid[24, row].Value = string.Empty;
                grid[25, row].Value = string.Empty;
            }
            grid[26, row].Value = reader["itm_specialTerm"].ToString();
            grid[27, row].Value = reader["openQty"].ToString();
            grid[28, row].Value = reader["openQtyIssue"].ToString();
            grid[29, row].Value = reader["openQtyRetracted"].ToString();
            grid[30, row].Value = reader["openQtyRetractedIssue"].ToString();
            grid[32, row].Value = companyId;
            grid[31, row].Value = AppData.ToNumber(reader["notStarted"].ToString());
            if (viewMode == 1) {
                //Refresh rows with rows beneath
                if (hasDifferences) {
                    // The cell is replaced by a button cell before '+' is set, and the column is
                    // made visible because SetupColumns hides it.
                    grid.Rows[row].Cells[13] = new DataGridViewButtonCell();
                    AppData.RemoveShiftedCell(grid.Rows[row], 13);
                    grid[13, row].Value = "+";
                    grid.Columns[13].Visible = true;
                }
            }
        } else {
            grid.Rows[rowIndex].Visible = false;
        }
        connection.Close();
    }
    /// <summary>
    /// Appends one row per queued insert id at the bottom, marks it with a '-' action button and
    /// fills it through RefreshRow. It then selects the last row if RefreshRow left it visible.
    /// </summary>
    private void AddPendingRows() {
        //Now add pending lines
        if (pendingInsertIds.Count < 1) {
            return;
        }
        int drawingId = 0;
        int row = 0;
        for (int index = 0; index < pendingInsertIds.Count; index++) {
            drawingId = pendingInsertIds[index];
            grid.Rows.Add();
            row = grid.Rows.Count - 1;
            grid.Rows[row].Cells[1] = new DataGridViewButtonCell();
            grid[1, row].Value = "-";
            grid[2, row].Value = drawingId;
            RefreshRow(row, drawingId);
        }
        pendingInsertIds.Clear();
        // Guards the selection below against an empty grid.
        if (grid.RowCount < 1) {
            return;
        }
        grid.ClearSelection();
        if (grid.Rows[row].Visible) {
            grid.CurrentCell = grid[5, grid.RowCount - 1];
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Rows[grid.RowCount - 1].Selected = true;
            // The displayed count is parsed from its current text and raised by one after the
            // batch.
            rowCountTextBox.Text = ((int)AppData.ToNumber(rowCountTextBox.Text) + 1).ToString();
        }
    }

    /// <summary>
    /// Rebuilds the 34-column layout from scratch, clearing rows first, so every full load must
    /// call it before adding rows. Fixed indices carry meaning: 0 holds the drill '+'/'-' button, 1
    /// the row action '-', 2 the hidden drawing id, 3 the parent key, 4 a hidden group label, 13
    /// the subparts toggle, 32 an id passed on as master id, and 33 the 'BL' marker. All other code
    /// addresses cells by these numbers.
    /// </summary>
    private void SetupColumns() {
        //clear all non-visible data
        grid.Rows.Clear();
        grid.Columns.Clear();
        grid.ColumnCount = 34;
        grid.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
        for (int column = 0; column < 34; column++) {
            grid.Columns[column].Width = 50;
        }
        grid.Columns[0].HeaderText = string.Empty;
        grid.Columns[0].Width = 20;
        grid.Columns[0].Visible = false;
        grid.Columns[1].HeaderText = string.Empty;
        grid.Columns[1].Width = 20;
        grid.Columns[2].HeaderText = "DrwAssyId";
        grid.Columns[2].Visible = false;
        // Column 3's header follows the view mode, and the column is hidden in the location view,
        // which has no parent rows.
        grid.Columns[3].HeaderText = "Level";
        if (viewMode == 3) {
            grid.Columns[3].HeaderText = "Requested FG";
        }
        if (viewMode == 2) {
            grid.Columns[3].HeaderText = "Partnumber";
        }
        grid.Columns[4].Visible = false;
        if (viewMode == 1) {
            grid.Columns[3].Visible = false;
        }
        grid.Columns[5].HeaderText = "Number";
        grid.Columns[6].HeaderText = "Rev";
        grid.Columns[6].Width = 30;
        grid.Columns[7].HeaderText = customColumn1Header;
        grid.Columns[8].HeaderText = "Name";
        grid.Columns[8].Width = 200;
        grid.Columns[9].Width = 30;
        grid.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        grid.Columns[9].Visible = false;
        grid.Columns[10].HeaderText = "Class";
        grid.Columns[11].HeaderText = "Partnumber";
        grid.Columns[13].HeaderText = string.Empty;
        grid.Columns[13].Width = 20;
        grid.Columns[13].Visible = false;
        grid.Columns[14].HeaderText = "Old Rev";
        grid.Columns[14].Visible = false;
        grid.Columns[15].HeaderText = "Old Revision";
        grid.Columns[16].HeaderText = "Qty at home";
        grid.Columns[16].DefaultCellStyle.Format = "###0.#####";
        grid.Columns[16].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        grid.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        // Production and planning show different quantity columns. Planning also starts with the
        // attachment file and URL columns hidden, until the column settings show them.
        if (isProductionMode) {
            //Master production
            grid.Columns[12].Visible = false;
            grid.Columns[18].Visible = false;
            grid.Columns[20].Visible = false;
            grid.Columns[21].Visible = false;
            grid.Columns[23].Visible = false;
            grid.Columns[22].HeaderText = "Qty";
            grid.Columns[22].DefaultCellStyle.Format = AppData.CurrencyFormat;
            grid.Columns[22].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[22].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        } else {
            //Master planning
            grid.Columns[12].HeaderText = "Not approved";
            grid.Columns[18].HeaderText = "Not Covered";
            grid.Columns[18].DefaultCellStyle.Format = "###0.#####";
            grid.Columns[18].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[20].HeaderText = "FG partnumber";
            grid.Columns[21].HeaderText = "Qty on FG";
            grid.Columns[21].DefaultCellStyle.Format = AppData.CurrencyFormat;
            grid.Columns[21].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[21].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[23].HeaderText = "FG revision";
            grid.Columns[22].Visible = false;
            grid.Columns[24].HeaderText = "File";
            grid.Columns[24].Visible = false;
            grid.Columns[25].HeaderText = "Url";
            grid.Columns[25].Visible = false;
        }
        grid.Columns[17].HeaderText = "Covered";
        grid.Columns[17].DefaultCellStyle.Format = "###0.#####";
        grid.Columns[17].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        grid.Columns[17].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        grid.Columns[19].HeaderText = "Remaining";
        grid.Columns[19].DefaultCellStyle.Format = "###0.#####";
        grid.Columns[19].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        grid.Columns[19].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        grid.Columns[26].HeaderText = "Special Terms";
        grid.Columns[7].HeaderText = customColumn1Header;
        grid.Columns[27].HeaderText = customColumn2Header;
        grid.Columns[28].HeaderText = customColumn3Header;
        grid.Columns[29].HeaderText = customColumn4Header;
        grid.Columns[30].HeaderText = customColumn5Header;
        grid.Columns[31].HeaderText = "Qty Not Started";
        grid.Columns[31].DefaultCellStyle.Format = AppData.CurrencyFormat;
        grid.Columns[31].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        grid.Columns[31].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        grid.Columns[31].Width = 50;
        grid.Columns[31].Visible = false;
        // User mode 1 hides the quantity, FG and special terms columns.
        if (AppData.GetUserMode() == 1) {
            //Hide some columns
            grid.Columns[16].Visible = false;
            grid.Columns[12].Visible = false;
            grid.Columns[17].Visible = false;
            grid.Columns[18].Visible = false;
            grid.Columns[19].Visible = false;
            grid.Columns[20].Visible = false;
            grid.Columns[23].Visible = false;
            grid.Columns[26].Visible = false;
        }
        grid.Columns[32].Visible = false;
        grid.Columns[33].Visible = false;
        // Stored widths and order are applied after the headers are set. GridColumnWidthChanged
        // skips saving while AppData reports layout loading.
        AppData.LoadColumnWidths(this, grid);
        AppData.LoadColumnOrder(this.Name, grid);

        if (isLocked) {
            grid.ReadOnly = true;
        }
        // Built-in header sorting is turned off because GridColumnHeaderMouseClick sorts
        // explicitly.
        AppData.SetColumnsSortable(grid, false);
    }
    /// <summary>
    /// Fills the grid with lavender parent rows for view modes 2, 3 and 4, one per grouped query
    /// row. Each has a '+' drill button in column 0 and its key in column 3. Children are added
    /// later by DrillDown, and any other mode returns before a query runs.
    /// </summary>
    private void LoadParents() {
        //Drill down search
        lockButton.Enabled = false;
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        string quantityCondition = string.Empty;
        // The quantity condition only enters the view mode 2 query.
        if (isProductionMode) {
            quantityCondition = " drw_reqProdCurrentQty>0 ";
        } else {
            quantityCondition = " (drw_quantityInputRequired>0 OR drw_exceptionalQty>0)";
        }
        string keyColumn = string.Empty;
        switch (viewMode) {
        case 2:
            //Partnumber
            lockButton.Enabled = true;
            // Only this mode re-enables the lock button. GridCellEndEdit treats column 3 edits in
            // this mode as partnumber remaps.
            command.CommandText = "SELECT drw_pmStdMasterId,drw_number,drw_name,avlCustCode AS customerCode,drw_revision AS dataRevision,drw_class FROM drawings LEFT JOIN pmStudies ON drw_pmStdMasterId=pms_masterDrawing WHERE " + quantityCondition + " and drw_class<>'PA' Group By drw_pmStdMasterId,drw_number,drw_name,avlCustCode,drw_revision,drw_class ORDER BY drw_number";
            keyColumn = "drw_number";
            break;
        case 3:
            //Requested drawing
            command.CommandText = "SELECT drw_pmStdMasterId,avlCustCode AS customerCode,drw_number,drw_name,drw_revision AS dataRevision,drw_class FROM drawings,pmStudies WHERE drw_class<>'PA' AND drw_id=pms_masterDrawing GROUP BY drw_pmStdMasterId,avlCustCode,drw_number,drw_name,drw_revision,drw_class ORDER BY drw_number";
            keyColumn = "drw_name";
            break;
        case 4:
            //Orderline
            command.CommandText = "SELECT pms_masterDrawing,avlCustCode AS customerCode,drw_reqProdFgPartnumber,drw_number,drw_name FROM drawings,pmStudies WHERE drw_class<>'PA' AND drw_id=pms_masterDrawing GROUP BY pms_masterDrawing,avlCustCode,drw_reqProdFgPartnumber,drw_number,drw_name ORDER BY drw_number";
            keyColumn = "drw_reqProdFgPartnumber";
            break;
        default:
            return;
        }
        DbDataReader reader = command.ExecuteReader();
        //Proceed!
        int row = 0;
        // SetupColumns runs after the query starts but before any row is added, clearing the
        // previous contents.
        SetupColumns();
        while (reader.Read()) {
            grid.Rows.Add();
            grid.Rows[row].Cells[0] = new DataGridViewButtonCell();
            // Column 1 gets a plain text cell, so parent rows carry no '-' action. DrillUp uses
            // that to find where a parent's children end, and the column is hidden.
            grid.Rows[row].Cells[1] = new DataGridViewTextBoxCell();
            grid.Columns[1].Visible = false;
            grid[0, row].Value = "+";
            grid[0, row].ToolTipText = "Drill down";
            grid[3, row].Value = string.Concat(reader[keyColumn]);
            // Column 4 holds a '<key> kit(s) of' label that RowComparer sorts on first.
            grid[4, row].Value = grid[3, row].Value + " kit(s) of";
            grid[8, row].Value = "<<<--Requested, Assembly for program " + reader["customerCode"] + ">>>";
            if (viewMode == 4) {
                // In the order-line view the master drawing id is kept in column 32, so DrillDown
                // can restrict children to it.
                grid[32, row].Value = (int)AppData.ToNumber(reader["pms_masterDrawing"].ToString());
            }
            //Color the search line parents
            grid.Rows[row].DefaultCellStyle.BackColor = Color.Lavender;
            row++;
        }
        grid.Columns[0].Visible = true;
        connection.Close();
        // Parent partnumbers become editable in view mode 2, though only once the grid is
        // unlocked.
        if (viewMode == 2) {
            //Parents found in masters, we can enable edit
            grid.Columns[3].ReadOnly = false;
        }
    }
    /// <summary>
    /// Full reload. SearchAndFill with no insertion point rebuilds the columns, so the saved column
    /// visibility is applied again afterwards.
    /// </summary>
    private void RunSearch() {
        SearchAndFill(0);
        LoadColumnSettings();
    }
    /// <summary>
    /// Queries drawings joined with subParts and pmStudies and writes one row per result. With
    /// insertAt 0 the grid is rebuilt and rows appended. Otherwise rows are inserted from insertAt
    /// onward under the parent at insertAt - 1; for example, a parent at row 4 gets children at
    /// rows 5, 6 and so on in query order. The grid ends locked, and the count box shows all rows.
    /// </summary>
    void SearchAndFill(int insertAt) {
        //If insertAt is not 0 use current partnumber as search criteria
        string parentPartnumber = string.Empty;
        if (insertAt > 0) {
            parentPartnumber = string.Concat(grid[3, insertAt - 1].Value);
        }
        AppData.ShowProgress(this, 5, addLineButton.Location);
        // DoEvents lets the progress indicator paint before the query blocks the UI thread.
        Application.DoEvents();
        string classText = string.Empty;
        double ratio;
        double quantityAtHome = 0;
        double covered = 0;
        double remaining = 0;
        bool hasDifferences = false;
        bool anyDifferences = false;
        bool anyAttachment = false;
        string fgPartnumber = string.Empty;
        string searchFilter = string.Empty;
        string joinFilter = " AND drw_id=itm_drawing";
        // A '*' typed by the user becomes the SQL '%' wildcard, and a trailing '%' is appended, so
        // 'AB*7' matches numbers starting with AB, then anything, then 7, then anything.
        string beginsText = beginsTextBox.Text.Replace('*', '%');
        string upToText = upToTextBox.Text.Replace('*', '%');
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        // If the connection cannot be opened, the method returns with the grid unchanged.
        if (!AppData.OpenConnection(connection)) {
            return;
        }
        if (hasSearchText) {
            searchFilter = "drw_number LIKE '" + AppData.EscapeSql(beginsText) + "%' AND drw_name LIKE '" + AppData.EscapeSql(upToText) + "%'";
            if (isProductionMode) {
                searchFilter += " AND drw_reqProdFgApprovedDate IS NOT NULL ";
            }
            // In view modes 2 and 3 the children are limited to masters related to the drilled
            // parent key. Otherwise a remark filter, when set, limits them to masters containing
            // that drawing.
            if (viewMode == 2 || viewMode == 3) {
                if (viewMode == 2) {
                    searchFilter = searchFilter + " AND pms_masterDrawing IN (SELECT itm_master FROM subParts WHERE itm_drawing='" + AppData.EscapeSql(drillValue) + "')";
                }
                if (viewMode == 3) {
                    searchFilter = searchFilter + " AND pms_masterDrawing IN (SELECT pms_masterDrawing FROM pmStudies WHERE drw_reqProdFgPartnumber='" + AppData.EscapeSql(drillValue) + "')";
                }

            } else if (remarkFilter != string.Empty) {
                //We are on a wo detail screen
                searchFilter = searchFilter + " AND pms_masterDrawing IN (SELECT itm_master FROM subParts WHERE itm_drawing='" + AppData.EscapeSql(remarkFilter) + "')";
            }
        } else {
            if (isProductionMode) {
                searchFilter = "drw_reqProdFgApprovedDate IS NOT NULL";
            } else {
                searchFilter = "1=1";
            }
            if (viewMode == 2) {
                searchFilter = searchFilter + " AND pms_masterDrawing IN (SELECT itm_master FROM subParts WHERE itm_drawing='" + AppData.EscapeSql(drillValue) + "')";
            }
            if (viewMode == 3) {
                searchFilter = searchFilter + " AND pms_masterDrawing IN (SELECT pms_masterDrawing FROM pmStudies WHERE drw_reqProdFgPartnumber='" + AppData.EscapeSql(drillValue) + "')";
                joinFilter = string.Empty;
            }
        }
        // Order-line children are limited to the parent's master drawing captured by DrillDown.
        if (viewMode == 4 && insertAt > 0) {
            searchFilter = searchFilter + " AND pms_masterDrawing=" + orderLineMaster;
        }
        searchFilter = searchFilter.Replace("'%','%'", "'%'");
        // The default level condition excludes rows whose ospol_Id is a production line that has
        // jobs. A negative levelFilter replaces it with a class exclusion; -1 gives 'AND NOT
        // drw_class = -1'. Either is only used when companyId is positive.
        string levelCondition = " AND ospol_Id NOT IN (SELECT pol_Id FROM jobs JOIN productionLines ON jobs.job_productionLine=productionLines.pol_Id)";
        if (levelFilter < 0) {
            levelCondition = " AND NOT drw_class = " + levelFilter;
        }
        // With a positive site id, the site filters both drawings and subParts masters. Otherwise
        // pmStudies rows are filtered by the current site.
        string companyCondition = "(pms_company=" + AppData.CurrentSiteId + ")";
        if (companyId > 0) {
            companyCondition = "(drw_masterCompany=" + companyId + " AND itm_master=" + companyId + levelCondition + ")";
        }
        command.CommandText = "SELECT drw_id,drw_number,drw_name,drw_revision AS dataRevision,drw_oldRevision,avlCustCode,pms_blankLocation,drw_reqProdFgApprovedQty,COALESCE(itm_remainingRetracted,0) AS itm_remainingRetracted,itm_location,itm_revision AS localRevision,drw_class,drw_notApprovedQty,drw_approvedQty,drw_reqProdFgPartnumber,drw_reqProdFgRevision,itm_digitalCopies,itm_attachmentUrl,itm_specialTerm,COALESCE(itm_quantityCovered,0) as itm_quantityCovered,COALESCE(itm_quantityCoveredRetracted,0) AS itm_quantityCoveredRetracted,COALESCE(itm_quantityCoveredIssue,0) AS itm_quantityCoveredIssue,COALESCE(itm_remaining,0) AS itm_remaining,COALESCE(itm_remainingIssue,0) AS itm_remainingIssue,COALESCE(itm_qtyScrapped,0) AS itm_qtyScrapped,COALESCE(itm_qtyScrappedIssue,0) AS itm_qtyScrappedIssue,COALESCE(itm_qtyScrappedRetracted,0) AS itm_qtyScrappedRetracted,COALESCE(itm_qtyOnFg,0) AS itm_qtyOnFG,COALESCE((SELECT Sum(qty) AS itm_quantityAtHome FROM boxrecords WHERE drw_id=boxDrawing AND company=itm_master),0) AS itm_quantityAtHome,COALESCE(itm_quantityOnProperStock,0) AS itm_quantityOnProperStock,itm_notStarted AS notStarted,(SELECT COALESCE(sum(plq_qtyRequired),0) FROM jobLineQuantities LEFT JOIN jobs ON jobLineQuantities.plq_job=jobs.job_id WHERE plq_drawing=drw_id AND job_archived=0 AND plq_company=pms_company and job_deleted=0) as openQty,(SELECT COALESCE(sum(plq_qtyRequired),0) FROM jobLineQuantities LEFT JOIN jobs ON jobLineQuantities.plq_job=jobs.job_id WHERE plq_drawing=drw_id AND job_archived=0 AND plq_company=pms_company and job_deleted=0) as openQtyIssue,(SELECT COALESCE(sum(plq_qtyRequired),0) FROM jobLineQuantities LEFT JOIN jobs ON (jobLineQuantities.plq_job=jobs.job_id AND jobs.job_productionLine=jobLineQuantities.plq_productionLine) WHERE plq_drawing=drw_id AND job_archived=0 AND plq_company=pms_company AND job_deleted=0 AND job_retracted=1 AND job_forDelivery=0) as openQtyRetracted,(SELECT COALESCE(sum(plq_qtyRequired),0) FROM jobLineQuantities LEFT JOIN jobs ON (jobLineQuantities.plq_job=jobs.job_id AND jobs.job_productionLine=jobLineQuantities.plq_productionLine) WHERE plq_drawing=drw_id AND job_archived=0 AND plq_company=pms_company AND job_deleted=0 AND job_retracted=1 AND job_forDelivery=0) as openQtyRetractedIssue FROM drawings,subparts,pmStudies WHERE " + companyCondition + " AND drw_id=pms_masterDrawing" + joinFilter + " AND " + searchFilter + " ORDER BY drw_number";
        DbDataReader reader = command.ExecuteReader();

        int row = 0;
        string partnumber = string.Empty;
        string fgRevision = string.Empty;
        string attachment = string.Empty;

        // Only a full load resets the columns. An insertion keeps existing rows and starts writing
        // at insertAt.
        if (insertAt == 0) {
            SetupColumns();
        } else {
            row = insertAt;
        }
        while (reader.Read()) {
            hasDifferences = false;
            if (insertAt == 0) {
                grid.Rows.Add();
            } else {
                // Insert shifts the rows below down by one, and row is incremented after each
                // result, so results keep query order.
                grid.Rows.Insert(row, 1);
            }
            grid[3, row].ReadOnly = true;
            // Every result row gets a '-' action button in column 1; DrillUp and GridRowPostPaint
            // rely on that marker.
            grid.Rows[row].Cells[1] = new DataGridViewButtonCell();
            grid[1, row].Value = "-";
            grid[1, row].ToolTipText = "You can drag this line to add it to another structure";
            grid[2, row].Value = (int)(AppData.ToNumber(reader["drw_id"].ToString()));
            grid[5, row].Value = reader["drw_number"].ToString();
            grid[6, row].Value = reader["drw_name"].ToString();
            grid[7, row].Value = reader["localRevision"].ToString();
            grid[8, row].Value = reader["itm_location"].ToString();
            // Any non-empty attachment puts an image cell in column 9 and makes that column
            // visible at the end.
            if (reader["itm_attachmentUrl"].ToString() != string.Empty) {
                grid.Rows[row].Cells[9] = new DataGridViewImageCell();
                grid.Rows[row].Cells[9].Value = ImageResources.AttachmentCellImage();
                anyAttachment = true;
            }
            partnumber = reader["drw_name"].ToString();
            grid[11, row].Value = partnumber;
            // The class column shows avlCustCode, or a label derived from the drawing name when
            // that is blank.
            classText = reader["avlCustCode"].ToString();
            if (classText.Trim() == string.Empty) {
                classText = AppData.ClassLabel(partnumber);
            }
            grid[10, row].Value = classText;
            grid[15, row].Value = reader["drw_oldRevision"].ToString();
            quantityAtHome = AppData.ToNumber(reader["itm_quantityAtHome"].ToString());
            grid[16, row].Value = quantityAtHome;
            // The difference flag compares each shown total with a counterpart column. Any
            // mismatch gives the row a '+' in column 13 for expanding its subparts.
            if (quantityAtHome != AppData.ToNumber(reader["itm_quantityOnProperStock"].ToString())) {
                hasDifferences = true;
            }
            if (isProductionMode) {
                covered = AppData.ToNumber(reader["itm_quantityCovered"].ToString());
                if (covered != 0) {
                    grid[17, row].Value = covered;
                }
                if (covered != AppData.ToNumber(reader["itm_quantityCoveredIssue"].ToString())) {
                    hasDifferences = true;
                }
                remaining = AppData.ToNumber(reader["itm_remaining"].ToString());
                if (remaining != 0) {
                    grid[19, row].Value = remaining;
                }
                if (remaining != AppData.ToNumber(reader["itm_remainingIssue"].ToString())) {
                    hasDifferences = true;
                }
                grid[22, row].Value = AppData.ToNumber(reader["itm_qtyOnFG"].ToString());
            } else {
                grid[12, row].Value = reader["drw_notApprovedQty"].ToString();
                covered = AppData.ToNumber(reader["itm_quantityCovered"].ToString());
                if (covered != 0) {
                    grid[17, row].Value = covered;
                }
                if (covered != AppData.ToNumber(reader["itm_quantityCoveredIssue"].ToString())) {
                    hasDifferences = true;
                }
                remaining = AppData.ToNumber(reader["itm_remaining"].ToString());
                if (remaining != 0) {
                    grid[19, row].Value = remaining;
                }
                if (remaining != AppData.ToNumber(reader["itm_remainingRetracted"].ToString())) {
                    hasDifferences = true;
                }
                grid[18, row].Value = quantityAtHome - covered;
                fgPartnumber = reader["drw_reqProdFgPartnumber"].ToString();
                if (fgPartnumber != string.Empty) {
                    grid[20, row].Value = fgPartnumber;
                } else {
                    grid[20, row].Value = reader["drw_name"].ToString();
                }
                fgRevision = reader["drw_reqProdFgRevision"].ToString().Trim();
                if (fgRevision != string.Empty) {
                    // A revision is appended to the FG partnumber text, giving for example 'P1 rev
                    // B [x]'.
                    grid[20, row].Value = string.Concat(grid[20, row].Value, " rev ", fgRevision, " [x]");
                }
                // Same per-unit quantity as RefreshRow, but only a zero divisor is replaced by 1,
                // so 0.5 approved divides by 0.5.
                ratio = AppData.ToNumber(reader["drw_reqProdFgApprovedQty"].ToString());
                if (ratio == 0) {
                    ratio = 1;
                }
                ratio = AppData.ToNumber(reader["itm_qtyOnFG"].ToString()) / ratio;
                grid[21, row].Value = ratio;
                grid[23, row].Value = reader["drw_reqProdFgRevision"].ToString();
                attachment = reader["itm_attachmentUrl"].ToString().Trim();
                string[] attachmentParts = attachment.Split(new Char[] { ',' });
                if (attachmentParts.Length == 3) {
                    grid[24, row].Value = attachmentParts[1];
                    grid[25, row].Value = attachmentParts[2];
                    hasAttachmentUrls = true;
                }
            }
            grid[26, row].Value = reader["itm_specialTerm"].ToString();
            // The column 4 group label depends on the view: the row's own name for modes 2 and 3,
            // and the drilled parent key for mode 4.
            if (viewMode == 2) {
                grid[4, row].Value = grid[11, row].Value + " kit(s) of";
            }
            if (viewMode == 3) {
                grid[4, row].Value = reader["drw_name"] + " kit(s) of";
            }
            if (viewMode == 4) {
                grid[4, row].Value = parentPartnumber + " kit(s) of";
            }
            grid[27, row].Value = reader["openQty"].ToString();
            grid[28, row].Value = reader["openQtyIssue"].ToString();
            grid[29, row].Value = reader["openQtyRetracted"].ToString();
            grid[30, row].Value = reader["openQtyRetractedIssue"].ToString();
            grid[31, row].Value = AppData.ToNumber(reader["notStarted"].ToString());
            if (hasDifferences) {
                grid.Rows[row].Cells[13] = new DataGridViewButtonCell();
                AppData.RemoveShiftedCell(grid.Rows[row], 13);
                grid[13, row].Value = "+";
                anyDifferences = true;
            }
            grid[32, row].Value = companyId;
            // 'BL' in column 33 marks blank-location rows; the row menu reads it when deciding
            // access.
            if (reader["pms_blankLocation"].ToString() == "Y") {
                grid[33, row].Value = "BL";
            }
            row++;
        }
        connection.Close();
        if (row > 0) {
            grid.Columns[1].Visible = true;
        }
        // The subparts toggle column is only shown when some row differs and multiple sites are
        // enabled.
        if (anyDifferences && AppData.MultiSiteEnabled) {
            grid.Columns[13].Visible = true;
        }
        if (anyAttachment) {
            grid.Columns[9].Visible = true;
        }
        // Any search ends locked, so editing must be unlocked again after reloading.
        isLocked = true;
        lockButton.Image = ImageResources.LockedImage();
        grid.ReadOnly = true;
        rowCountTextBox.Text = grid.RowCount.ToString();
        AppData.ShowProgress(this, 0);
    }
    /// <summary>
    /// Counts rows with an empty column 3, which excludes parent rows because those carry their key
    /// there. Two parents with three children each show 6. In the location view every row counts.
    /// </summary>
    private void UpdateRowCount() {
        //Count the lines that are not drill-down parents
        int count = 0;
        for (int row = 0; row < grid.RowCount; row++) {
            if (string.Concat(grid[3, row].Value) == string.Empty) {
                count++;
            }
        }
        rowCountTextBox.Text = count.ToString();
    }

    /// <summary>
    /// In the location view one row is appended and filled from the database. In the partnumber
    /// view all expanded parents are collapsed and the queued inserts dropped. Other views do
    /// nothing.
    /// </summary>
    private void AddRequestedDrawing(int drawingId) {
        //Add requested drawing
        int row = 0;
        switch (viewMode) {
        case 1:
            //Location
            grid.Rows.Add();
            row = grid.Rows.Count - 1;
            grid.Rows[row].Cells[1] = new DataGridViewButtonCell();
            grid[1, row].Value = "-";
            grid[2, row].Value = drawingId;
            RefreshRow(row, drawingId);
            break;
        case 2:
            //Partnumber
            DrillUpAll();
            pendingInsertIds.Clear();
            break;
        }
    }
    /// <summary>
    /// Adds a visible text column with the given name, header and width to any grid.
    /// </summary>
    private void AddTextColumn(DataGridView targetGrid, string name, string headerText, int width) {
        DataGridViewColumn column = new DataGridViewColumn();
        DataGridViewCell cellTemplate = new DataGridViewTextBoxCell();
        column.CellTemplate = cellTemplate;
        column.HeaderText = headerText;
        column.Name = name;
        column.Visible = true;
        column.Width = width;
        targetGrid.Columns.Add(column);
    }
    /// <summary>
    /// Applies colours and site controls, then starts loadTimer, so data loading runs on its first
    /// tick after Load returns.
    /// </summary>
    private void RecordGridPanel_Load(object sender, EventArgs e) {
        this.BringToFront();
        GridExtensions.SetNonPublicGridFlag(grid, true);
        this.BackColor = AppData.BackgroundColor;
        grid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
        loadTimer.Enabled = true;
        // The site combo sits hidden behind the site button, at the same spot.
        siteComboBox.Location = siteButton.Location;
        siteComboBox.SendToBack();
        siteComboBox.Visible = false;
        if (AppData.MultiSiteEnabled) {
            siteButton.Visible = true;
        } else {
            siteButton.Visible = false;
        }
    }
    /// <summary>
    /// Main load path, also called directly to reload after adding a line or changing site. The
    /// timer disables itself, so it runs once per start. Parent views clear the search boxes and
    /// load parents. The location view copies the code and name filters into the boxes, searches,
    /// and discards queued ids because the full search already includes them.
    /// </summary>
    private void LoadTimerTick(object sender, EventArgs e) {
        loadTimer.Enabled = false;
        AppData.SetWaitCursor(true);
        LoadCustomColumnNames();
        //Favorite? Load and do search
        if (siteButton.Text == string.Empty) {
            // The site button text is only set while still blank.
            AppData.SetSiteButtonText(siteButton, AppData.CurrentSiteCode);
        }
        siteButton.Visible = AppData.MultiSiteEnabled;
        if (isProductionMode) {
            splitLineMenuItem.Visible = true;
            addAvlMenuItem.Visible = true;
            tempRequirementMenuItem.Visible = true;
            openAvlMenuItem.Visible = true;
        }
        if (viewMode == 2 || viewMode == 4 || viewMode == 3) {
            includeLevel2MenuItem.Visible = false;
            includeAllLevelsMenuItem.Visible = false;
            beginsTextBox.Text = string.Empty;
            upToTextBox.Text = string.Empty;
            LoadParents();
            AppData.SetColumnsSortable(grid, false);
            AppData.SetWaitCursor(false);
        } else {
            //Location search
            beginsTextBox.Text = codeFilter;
            upToTextBox.Text = nameFilter;
            RunSearch();
            pendingRefreshIds.Clear();
            pendingInsertIds.Clear();
            AppData.SetWaitCursor(false);
        }
    }
    /// <summary>
    /// Expands the parent at row by inserting its children directly below via SearchAndFill(row +
    /// 1), using column 3 as the drill key. Column 0 then shows '-', so the next click collapses.
    /// </summary>
    private void DrillDown(int row) {
        //Search and insert
        if (viewMode == 4) {
            orderLineMaster = (int)AppData.ToNumber(string.Concat(grid[32, row].Value));
        } else {
            orderLineMaster = 0;
        }
        grid[0, row].ToolTipText = "Remove children";
        drillValue = string.Concat(grid[3, row].Value);
        SearchAndFill(row + 1);
        grid[0, row].Value = "-";
        UpdateRowCount();
    }
    /// <summary>
    /// Removes the block of rows after the parent whose column 1 is '-', stopping at the first row
    /// without it. For example, a parent at row 2 with children at 3, 4 and 5 and another parent at
    /// 6 gives a count of 3. Rows 5, 4 and 3 are removed from the bottom up, so indices stay valid.
    /// </summary>
    private void DrillUp(int row) {
        //Drill to top
        int childCount = 0;
        for (int index = row + 1; index < grid.RowCount; index++) {
            if (string.Concat(grid[1, index].Value) != "-") {
                break;
            }
            childCount++;
        }
        for (int index = row + childCount; index > row; index--) {
            grid.Rows.RemoveAt(index);
        }
        grid[0, row].Value = "+";
        grid[0, row].ToolTipText = "Drill down";
        UpdateRowCount();
    }
    /// <summary>
    /// Callback from the quantity popup that opens a full-size child control over this panel by
    /// kind. Kinds 2 and 3 open an order grid, 1 a detail overlay and 0 a record manager; any other
    /// kind opens nothing.
    /// </summary>
    private void OpenRecord(int kind, int recordId, int masterId) {
        //Search structure by type
        if (kind == 2 || kind == 3) {
            //Partnumber or requested drawing
            OrderGridControl orderGrid = new OrderGridControl(companyId);
            orderGrid.Size = this.Size;
            orderGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(orderGrid);
            orderGrid.SetPartId(masterId);
            orderGrid.SetJobId(recordId);
            orderGrid.BringToFront();
            return;
        }
        if (kind == 1) {
            //Location
            DetailOverlay overlay = new DetailOverlay(3);
            overlay.Size = this.Size;
            overlay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(overlay);
            overlay.ShowDocument(recordId);
            overlay.BringToFront();
            return;
        }
        if (kind == 0) {
            //General
            RecordManagerControl manager = new RecordManagerControl(2);
            manager.Size = this.Size;
            manager.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(manager);
            manager.SetRecordId(recordId);
            manager.BringToFront();
        }
    }
    /// <summary>
    /// Routes clicks by column and marker. Positive covered or remaining values open a quantity
    /// popup, and an attachment cell opens the attachment panel. The '-' action opens the row menu,
    /// while '+' or '-' expands or collapses (column 13 for subparts, otherwise drilling). Any
    /// other cell starts editing, and exceptions are swallowed.
    /// </summary>
    private void GridCellClick(object sender, DataGridViewCellEventArgs e) {
        try {
            if (recordPopup != null) {
                recordPopup.Dispose();
            }
            if (attachmentPanel != null) {
                attachmentPanel.Dispose();
            }
            Point mousePosition;
            int row = e.RowIndex;
            int column = e.ColumnIndex;
            int masterId = (int)AppData.ToNumber(string.Concat(grid[32, row].Value));
            if (row < 0 || column < 0) {
                return;
            }
            int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
            string number = string.Concat(grid[5, row].Value);
            if (column == 17 || column == 19) {
                // Zero, negative or blank quantities open nothing.
                if (AppData.ToNumber(string.Concat(grid[column, row].Value)) <= 0) {
                    return;
                }
                if (column == 17) {
                    recordPopup = new RecordPopup(drawingId, masterId, number, AmountKind.Covered);
                } else if (column == 19) {
                    recordPopup = new RecordPopup(drawingId, masterId, number, AmountKind.Remaining);
                }
                recordPopup.Visible = false;
                // The popup opens left of the mouse. At client x 400 with a 200-wide popup its
                // left edge is 400 - 230 = 170, and its top is 15 pixels below the mouse.
                recordPopup.Location = this.PointToClient(Control.MousePosition);
                recordPopup.Left -= recordPopup.Width + 30;
                recordPopup.Top += 15;
                this.Controls.Add(recordPopup);
                recordPopup.BringToFront();
                recordPopup.AddCellChosenHandler(new RecordPopup.CellChosenHandler(OpenRecord));
            } else if (column == 9 && string.Concat(grid.Rows[row].Cells[9].Value) != string.Empty) {
                //Attachment
                attachmentPanel = new AttachmentPanel(drawingId, true);
                attachmentPanel.Location = this.PointToClient(Control.MousePosition);
                attachmentPanel.Left -= attachmentPanel.Width + 30;
                attachmentPanel.Top += 15;
                // The attachment panel is kept inside the control: at least 5 from the left, and
                // moved up so its bottom stays 10 above the control's bottom, but never above 5.
                if (attachmentPanel.Left < 10) {
                    attachmentPanel.Left = 5;
                }
                if (attachmentPanel.Bottom > this.Height) {
                    attachmentPanel.Top = this.Height - (attachmentPanel.Height + 10);
                    if (attachmentPanel.Top < 5) {
                        attachmentPanel.Top = 5;
                    }
                }
                this.Controls.Add(attachmentPanel);
                attachmentPanel.BringToFront();
            } else {
                string cellText = string.Concat(grid[e.ColumnIndex, row].Value);
                if (cellText == "-" && e.ColumnIndex == 1) {
                    // Subparts expanded under this row are collapsed first.
                    if (string.Concat(grid[13, row].Value) == "-") {
                        CollapseSubparts(row);
                    }
                    grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    grid.Rows[row].Selected = true;
                    if (isSelectMode) {
                        mousePosition = Control.MousePosition;
                        Point splitLocation = new Point(mousePosition.X + 15, Control.MousePosition.Y + 15);
                        ShowSplitPanel(this.PointToClient(splitLocation));
                        return;
                    }
                    // Access is denied whenever the user level is below 2, whether or not the row
                    // carries the 'BL' marker. A denial disables the structure item and the row
                    // actions below.
                    bool blankLocation = string.Concat(grid[33, grid.CurrentRow.Index].Value) == "BL";
                    bool allowed = true;
                    openStructureMenuItem.Text = "Open Structure";
                    openStructureMenuItem.Enabled = true;
                    if (blankLocation && AppData.CurrentUser.Level < 2 || !blankLocation && AppData.CurrentUser.Level < 2) {
                        allowed = false;
                        openStructureMenuItem.Text = "Open Structure - Access denied";
                        openStructureMenuItem.Enabled = false;
                    }
                    peggingMenuItem.Enabled = allowed;
                    tempRequirementMenuItem.Enabled = allowed;
                    openAvlMenuItem.Enabled = allowed;
                    removeMenuItem.Enabled = allowed;
                    parentLevel2MenuItem.Enabled = allowed;
                    level2AsLevel1MenuItem.Enabled = allowed;

                    if (AppData.CurrentUser.Level < 2) {
                        splitLineMenuItem.Enabled = false;
                    }
                    rowContextMenu.Show(Control.MousePosition.X + 15, Control.MousePosition.Y + 15);
                } else if (cellText == "+") {
                    if (e.ColumnIndex == 13) {
                        InsertSubparts((int)AppData.ToNumber(string.Concat(grid[2, row].Value)), row);
                    } else {
                        DrillDown(row);
                    }
                } else if (cellText == "-") {
                    if (e.ColumnIndex == 13) {
                        CollapseSubparts(row);
                    } else {
                        DrillUp(row);
                    }
                } else {
                    // Any other cell switches to cell selection and starts editing; BeginEdit does
                    // not open an editor on read-only cells, which covers the locked grid.
                    grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    grid.BeginEdit(true);
                }

            }

        } catch {
        }
    }

    /// <summary>
    /// Removes following rows while both column 0 and column 1 are empty. That matches the rows
    /// InsertSubparts adds and stops at the next result or parent row. It then restores '+' and
    /// lowers expandedCount.
    /// </summary>
    private void CollapseSubparts(int row) {
        while (grid.RowCount > row + 1 && (string.Concat(grid[1, row + 1].Value) == string.Empty && string.Concat(grid[0, row + 1].Value) == string.Empty)) {
            //Remove rows
            grid.Rows.RemoveAt(row + 1);
        }
        grid[13, row].Value = "+";
        expandedCount -= 1;
    }
    /// <summary>
    /// Inserts one beige row per subParts record of the given master below row, skipping records
    /// whose drawing equals the site id. Each row shows location and term, quantity, covered,
    /// quantity minus covered and remaining, and column 32 gets the record's drawing id. Marks
    /// column 13 with '-' and raises expandedCount.
    /// </summary>
    private void InsertSubparts(int masterId, int row) {
        //Insert subparts
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        int insertRow = row;
        double quantity = 0;
        double covered = 0;
        double remaining = 0;
        string term = string.Empty;
        connection.Open();
        command.CommandText = "SELECT * FROM subParts WHERE itm_master=" + masterId + " AND itm_drawing<>" + companyId;
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read()) {
            insertRow += 1;
            grid.Rows.Insert(insertRow, 1);
            term = reader["itm_specialTerm"].ToString();
            if (term.Trim() == string.Empty) {
                // Blank special terms show a placeholder with the record id.
                term = "<<<No description in structure - " + reader["itm_id"];
            }
            grid[15, insertRow].Value = reader["itm_location"] + " - " + term + " [x]";
            grid[15, insertRow].Style.BackColor = Color.Beige;
            quantity = AppData.ToNumber(reader["itm_quantityOnProperStock"].ToString());
            grid[16, insertRow].Value = quantity;
            grid[16, insertRow].Style.BackColor = Color.Beige;
            covered = AppData.ToNumber(reader["itm_quantityCovered"].ToString());
            if (covered != 0) {
                grid[17, insertRow].Value = covered;
            }
            grid[17, insertRow].Style.BackColor = Color.Beige;
            grid[18, insertRow].Value = quantity - covered;
            grid[18, insertRow].Style.BackColor = Color.Beige;
            if (isProductionMode) {
                remaining = AppData.ToNumber(reader["itm_remaining"].ToString());
            } else {
                remaining = AppData.ToNumber(reader["itm_remainingIssue"].ToString());
            }
            if (remaining != 0) {
                grid[19, insertRow].Value = remaining;
            }
            grid[19, insertRow].Style.BackColor = Color.Beige;
            grid[32, insertRow].Value = (int)(AppData.ToNumber(reader["itm_drawing"].ToString()));

        }
        connection.Close();
        //Mark drops
        grid[13, row].Value = "-";
        expandedCount += 1;

    }
    /// <summary>
    /// Opens the drawing's ledger panel over this one, unless a tab titled 'Engineer of
    /// &lt;number&gt;' is already open.
    /// </summary>
    private void OpenStructureClick(object sender, EventArgs e) {
        int row = grid.CurrentRow.Index;
        int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
        string title = "Engineer of " + grid[5, row].Value;
        foreach (Label tab in AppData.MainWindow.TabLabels) {
            if (tab != null && tab.Text == title) {
                MessageBox.Show("You are already working with " + title + " in another window.");
                return;
            }
        }
        LedgerPanel ledger = new LedgerPanel(drawingId, companyId);
        this.Controls.Add(ledger);
        ledger.BringToFront();
        ledger.Size = this.Size;
        ledger.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        AppData.SetCaption(title);

    }

    /// <summary>
    /// Widths are saved per header text, but not while AppData reports layout loading, so applying
    /// stored widths does not write them back.
    /// </summary>
    private void GridColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
        if (!AppData.IsLoadingLayout()) {
            AppData.SaveColumnWidth(this, grid, e.Column.HeaderText, e.Column.Width);
        }
    }
    /// <summary>
    /// Adding a line reloads the whole panel through the load path.
    /// </summary>
    private void AddLineClick(object sender, EventArgs e) {
        LoadTimerTick(null, null);
    }

    /// <summary>
    /// Users below level 2 get an access notice. Unlocking leaves every column not listed below
    /// editable, including 7, 15, 16 and 31, which GridCellEndEdit saves. Locking makes all cells
    /// read-only again.
    /// </summary>
    private void LockButtonClick(object sender, EventArgs e) {
        //Protect/unprotect site
        if (AppData.CurrentUser.Level < 2) {
            AppData.ShowAccessNotice(((System.Windows.Forms.Button)sender).Parent, 2, (((System.Windows.Forms.Button)sender).Location));
            return;
        }
        if (isLocked) {
            lockButton.Image = ImageResources.UnlockedImage();
            grid.ReadOnly = false;
            grid.Columns[3].ReadOnly = true;
            grid.Columns[5].ReadOnly = true;
            grid.Columns[6].ReadOnly = true;
            grid.Columns[8].ReadOnly = true;
            grid.Columns[9].ReadOnly = true;
            grid.Columns[10].ReadOnly = true;
            grid.Columns[11].ReadOnly = true;
            grid.Columns[12].ReadOnly = true;
            grid.Columns[17].ReadOnly = true;
            grid.Columns[18].ReadOnly = true;
            grid.Columns[19].ReadOnly = true;
            grid.Columns[20].ReadOnly = true;
            grid.Columns[21].ReadOnly = true;
            grid.Columns[22].ReadOnly = true;
            grid.Columns[23].ReadOnly = true;
            grid.Columns[24].ReadOnly = true;
            grid.Columns[25].ReadOnly = true;
            grid.Columns[26].ReadOnly = true;
            grid.Columns[22].ReadOnly = true;
            // In view mode 2, column 3 is editable only on rows whose drill button shows '+'.
            if (viewMode == 2) {
                //Partnumber edit
                grid.Columns[3].ReadOnly = false;
                for (int row = 0; row < grid.RowCount; row++) {
                    if (string.Concat(grid[0, row].Value) == "+") {
                        grid[3, row].ReadOnly = false;
                    } else {
                        grid[3, row].ReadOnly = true;
                    }
                }

            }
            isLocked = false;
        } else {
            lockButton.Image = ImageResources.LockedImage();
            grid.ReadOnly = true;
            isLocked = true;
        }
    }

    /// <summary>
    /// Enter (char 13) in either search box runs Go and is marked handled.
    /// </summary>
    private void SearchBoxKeyPress(object sender, KeyPressEventArgs e) {
        //Enter handling
        if (e.KeyChar == (char)13) {
            e.Handled = true;
            GoButtonClick(goButton, null);
        }
    }

    /// <summary>
    /// Hides columns 1 and 3 for the export through AppData.PrintGrid, then restores their previous
    /// visibility.
    /// </summary>
    private void SpreadoutClick(object sender, EventArgs e) {
        if (grid.RowCount < 1) {
            MessageBox.Show("Empty sheet");
            return;
        }
        AppData.ShowProgress(this, 1, spreadoutButton.Location);
        bool column3Visible = grid.Columns[3].Visible;
        bool column1Visible = grid.Columns[1].Visible;
        grid.Columns[3].Visible = false;
        grid.Columns[1].Visible = false;
        AppData.PrintGrid(grid, string.Empty, string.Empty);
        grid.Columns[3].Visible = column3Visible;
        grid.Columns[1].Visible = column1Visible;
        AppData.ShowProgress(this, 1, spreadoutButton.Location);
    }

    /// <summary>
    /// Opens an order grid for the drawing over this panel, with the same already-open tab check as
    /// the ledger.
    /// </summary>
    private void AddAvlClick(object sender, EventArgs e) {
        int row = grid.CurrentRow.Index;
        int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
        string title = "Engineer of " + grid[5, row].Value;
        foreach (Label tab in AppData.MainWindow.TabLabels) {
            if (tab != null && tab.Text == title) {
                MessageBox.Show("You are already working with " + title + " in another window.");
                return;
            }
        }
        OrderGridControl orderGrid = new OrderGridControl(companyId);
        orderGrid.SetPartId(drawingId);
        this.Controls.Add(orderGrid);
        orderGrid.Size = this.Size;
        orderGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        orderGrid.BringToFront();

        AppData.SetCaption(title);
    }

    /// <summary>
    /// Opens the subject editor for the drawing over this panel, after the same already-open tab
    /// check.
    /// </summary>
    private void TempRequirementClick(object sender, EventArgs e) {
        int row = grid.CurrentRow.Index;
        int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
        string title = "Engineer of " + grid[5, row].Value;
        foreach (Label tab in AppData.MainWindow.TabLabels) {
            if (tab != null && tab.Text == title) {
                MessageBox.Show("You are already working with " + title + " in another window.");
                return;
            }
        }
        SubjectEditor editor = new SubjectEditor(drawingId, companyId);
        this.Controls.Add(editor);
        editor.Size = this.Size;
        editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        editor.BringToFront();
        AppData.SetCaption(title);

    }

    /// <summary>
    /// Saves an edited cell, and nothing is written unless a key was accepted during the edit. In
    /// view mode 2, a column 3 edit remaps parents after confirmation. Otherwise column 16 saves
    /// the site quantity with a history row, column 15 saves the location, and any other column
    /// saves the column 7 revision and column 31 not-started value together. The quantity and
    /// location saves insert a subParts row for this site when the update changed none.
    /// </summary>
    private void GridCellEndEdit(object sender, DataGridViewCellEventArgs e) {
        valueAfterEdit = string.Concat(grid[e.ColumnIndex, e.RowIndex].Value);
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        if (!cellEdited) {
            return;
        }
        cellEdited = false;
        int row = e.RowIndex;
        if (e.ColumnIndex == 3 && viewMode == 2) {
            //Edit partnumber
            string oldPartnumber = valueBeforeEdit.Trim();
            string newPartnumber = valueAfterEdit.Trim();
            // A blank or all-space value is refused and the old text restored.
            if (newPartnumber == string.Empty) {
                MessageBox.Show("Do not put spaces");
                grid[3, row].Value = oldPartnumber;
                return;
            }
            if (MessageBox.Show("Confirm that you want to remap " + oldPartnumber + " parents to " + newPartnumber + ".\n\nThis will update parent references for partnumber " + oldPartnumber + " and they will be mapped to " + newPartnumber + ".\n\nThis operation cannot be reversed, so please, review carefully", string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) {
                grid[3, row].Value = oldPartnumber;
                return;
            }
            connection.Open();
            // Every subParts row pointing at a drawing numbered with the old value gets the new
            // term, and the count of changed rows is reported.
            command.CommandText = "UPDATE subParts SET itm_specialTerm='" + AppData.EscapeSql(newPartnumber) + "' WHERE itm_drawing IN (SELECT drw_id FROM drawings WHERE drw_number='" + AppData.EscapeSql(oldPartnumber) + "')";
            int updated = command.ExecuteNonQuery();
            connection.Close();
            grid[4, row].Value = newPartnumber + " kit(s) of";
            if (updated > 0) {
                MessageBox.Show(updated + " assembly parents have been remapped to the new partnumber " + newPartnumber);
            }
            return;
        }
        int itemId = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
        double quantity = AppData.ToNumber(string.Concat(grid[16, row].Value));
        double previousQuantity = 0;
        string location = string.Concat(grid[15, row].Value);
        try {
            connection.Open();
            if (e.ColumnIndex == 16) {
                //Edit local quantity
                grid[16, row].Value = AppData.ToNumber(AppData.FormatValue(grid[16, row].Value, "###0.#####"));
                command.CommandText = "SELECT * FROM subparts WHERE itm_drawing=" + itemId + " AND itm_master=" + companyId;
                DbDataReader reader = command.ExecuteReader();
                if (reader.Read()) {
                    previousQuantity = AppData.ToNumber(reader["itm_quantityOnProperStock"].ToString());
                }
                reader.Close();
                command.CommandText = "UPDATE subParts SET itm_quantityOnProperStock=" + AppData.FormatNumber(quantity) + " WHERE itm_drawing=" + itemId + " AND itm_master=" + companyId;
                if (command.ExecuteNonQuery() < 1) {
                    //Insert
                    command.CommandText = "INSERT INTO subparts(itm_drawing,itm_master,itm_location,itm_quantityOnProperStock,itm_quantityCovered,itm_remaining) VALUES (" + itemId + "," + companyId + ",''," + AppData.FormatNumber(quantity) + ",0,0)";
                    command.ExecuteNonQuery();
                }
                // The history row records the change: with 10 stored before and 14 entered, it
                // writes 4 as itm_remaining and 10 as itm_quantityCovered.
                command.CommandText = "INSERT INTO subPartsHistory(itm_id,itm_lastUpdateDate,itm_remaining,itm_quantityCovered,itm_master) VALUES (" + itemId + "," + AppData.FormatSqlDate(DateTime.Now) + "," + AppData.FormatNumber(quantity - previousQuantity) + "," + AppData.FormatNumber(previousQuantity) + "," + companyId + ")";
                command.ExecuteNonQuery();
                AppData.UpdateRecordTotals(command, itemId);
            } else if (e.ColumnIndex == 15) {
                //Edit location
                command.CommandText = "UPDATE subParts SET itm_location='" + AppData.EscapeSql(location) + "' WHERE itm_drawing=" + itemId + " AND itm_master=" + companyId;
                if (command.ExecuteNonQuery() < 1) {
                    //Insert
                    command.CommandText = "INSERT INTO subparts(itm_drawing,itm_master,itm_location,itm_quantityOnProperStock,itm_quantityCovered,itm_remaining) VALUES (" + itemId + "," + companyId + ",'" + AppData.EscapeSql(location) + "'," + AppData.FormatNumber(quantity) + ",0,0)";
                    command.ExecuteNonQuery();
                }
            } else {
                command.CommandText = "UPDATE subParts SET itm_revision='" + AppData.EscapeSql(string.Concat(grid[7, row].Value)) + "',itm_notStarted=" + AppData.EscapeNumber(string.Concat(grid[31, row].Value)) + " WHERE itm_drawing=" + itemId + " AND itm_master=" + companyId;
                command.ExecuteNonQuery();
            }

        } catch (Exception err) {
            // On failure the old value goes back, as a number for column 16 so its format applies.
            grid[e.ColumnIndex, row].Value = e.ColumnIndex == 16 ? (object)AppData.ToNumber(valueBeforeEdit) : valueBeforeEdit;
            MessageBox.Show("The change could not be saved: " + err.Message);
        }
        // Closes only when the try managed to open the connection.
        if (connection.State == ConnectionState.Open) {
            connection.Close();
        }
    }

    /// <summary>
    /// Opens the split panel at the row menu's screen position, converted to client coordinates.
    /// </summary>
    private void SplitLineClick(object sender, EventArgs e) {
        //Split the line
        Point menuLocation = default(Point);
        menuLocation.Y = rowContextMenu.Top;
        menuLocation.X = rowContextMenu.Left;
        ShowSplitPanel(this.PointToClient(menuLocation));
    }

    /// <summary>
    /// Disposes any child control named 'bf', then places a transaction panel for the current row's
    /// drawing at location. The panel is moved up when it would overflow the bottom: a 200-high
    /// panel at top 400 in a 482-high control moves to 282.
    /// </summary>
    private void ShowSplitPanel(Point location) {
        int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, grid.CurrentRow.Index].Value));
        //Delete existing one
        foreach (Control control in this.Controls) {
            if (control.Name == "bf") {
                control.Dispose();
            }
        }
        TransactionPanel panel = new TransactionPanel(drawingId, companyId);
        this.Controls.Add(panel);
        panel.Location = location;
        if (panel.Bottom > this.Height) {
            panel.Top = this.Height - panel.Height;
        }
        panel.BringToFront();
    }

    /// <summary>
    /// Empty boxes clear the text filter. Parent views rerun each expanded parent's child search in
    /// place by collapsing and re-expanding it, and other views reload fully.
    /// </summary>
    private void GoButtonClick(object sender, EventArgs e) {
        //Search
        if (beginsTextBox.Text.Trim() == string.Empty && upToTextBox.Text.Trim() == string.Empty) {
            hasSearchText = false;
        } else {
            hasSearchText = true;
        }
        if (viewMode == 2 || viewMode == 3) {
            for (int row = 0; row < grid.RowCount; row++) {
                if (string.Concat(grid[0, row].Value) == "-") {
                    //Remove children
                    DrillUp(row);
                    DrillDown(row);
                }
            }

        } else {
            //Main master
            RunSearch();
        }
    }
    /// <summary>
    /// The grid reuses its editing control, so the handler is removed before being added to keep a
    /// single subscription.
    /// </summary>
    private void GridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
        //Catch numeric columns
        e.Control.KeyPress -= new KeyPressEventHandler(EditingControlKeyPress);
        e.Control.KeyPress += new KeyPressEventHandler(EditingControlKeyPress);
    }
    /// <summary>
    /// Column 16 accepts only digits, the decimal separator and backspace. Other keys are replaced
    /// by char 0 and do not mark the cell as edited. The cast expects a text box editing control.
    /// </summary>
    private void EditingControlKeyPress(object sender, KeyPressEventArgs e) {
        //Only numbers for certain columns
        int column = ((DataGridViewTextBoxEditingControl)sender).EditingControlDataGridView.CurrentCell.ColumnIndex;
        if (column == 16 && (!char.IsNumber(e.KeyChar) && e.KeyChar != AppData.DecimalSeparator && e.KeyChar != (char)8)) {
            e.KeyChar = (char)0;
            return;
        }
        cellEdited = true;
    }
    /// <summary>
    /// Refuses when a tab already shows this number. With shared parts and multiple sites enabled
    /// and the drawing present at the current site, the delete panel asks whether to delete only
    /// this level or everything. Otherwise everything is deleted.
    /// </summary>
    private void RemoveClick(object sender, EventArgs e) {
        int tabCount = mainForm.TabCount;
        int row = grid.CurrentRow.Index;
        int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
        int index = 0;
        string number = string.Concat(grid[5, row].Value);
        //Detect already opened structures
        for (index = 1; index < tabCount + 1; index++) {
            if (mainForm.TabLabels[index].Text == number) {
                MessageBox.Show("Master assembly structure " + number + " has already been opened, please select one of them (click on its tab)");
                return;
            }
        }
        //Search drawing if already in a plant
        index = 0;
        if (AppData.SharedPartsEnabled && AppData.MultiSiteEnabled) {
            DbConnection connection = AppData.CreateConnection();
            connection.Open();
            DbCommand command = AppData.CreateCommand(connection);
            command.CommandText = "SELECT Count(*) FROM subparts WHERE itm_drawing=" + drawingId + " AND itm_master=" + AppData.CurrentSiteId;
            index = (int)AppData.ToNumber(string.Concat(command.ExecuteScalar()));
            command.Dispose();
            connection.Close();
            connection.Dispose();
        }
        if (index > 0) {
            deletePanel.Visible = true;
        } else {
            DeleteDrawing(true);
        }
    }
    /// <summary>
    /// First looks for references, limited to this site unless deleteEverything: an active product
    /// mix analysis, sales order lines, requesting analyses, and purchase or manufacturing
    /// proposals. Any reference blocks the delete with a message. Otherwise, after confirmation,
    /// the deletes run in one transaction. The current row is removed on commit, and a rollback
    /// reports the error.
    /// </summary>
    private void DeleteDrawing(bool deleteEverything) {
        //Find drawings for selected one
        int tabCount = mainForm.TabCount;
        int row = grid.CurrentRow.Index;
        string number = string.Concat(grid[5, row].Value);
        for (int index = 1; index < tabCount + 1; index++) {
            if (mainForm.TabLabels[index].Text == number) {
                MessageBox.Show("Master assembly structure " + number + " has already been opened, please select one of them (click on its tab)");
                return;
            }
        }
        AppData.ShowProgress(this, 5, addLineButton.Location);
        //Search this plant
        int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
        string references = string.Empty;
        string message = string.Empty;
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        DbDataReader reader;
        string plantFilter = string.Empty;
        if (!deleteEverything) {
            //This plant only
            plantFilter = " AND pms_company=" + companyId;
        }
        command.CommandText = "SELECT drw_id FROM drawings,pmStudies WHERE drw_id=pms_masterDrawing AND drw_id=" + drawingId + " AND pms_activated='Y'" + plantFilter;
        // ExecuteScalar returns the first id found; a value above zero counts as a reference.
        if ((int)AppData.ToNumber(string.Concat(command.ExecuteScalar())) > 0) {
            references += "<<<You have an active product mix analysis for it>>>";
        }
        plantFilter = string.Empty;
        if (!deleteEverything) {
            //This plant only
            plantFilter = " AND so_masterCompany=" + companyId;
        }
        command.CommandText = "SELECT soi_id FROM soitems,soheaders WHERE soi_drawing=" + drawingId + " AND soi_orderId=so_id" + plantFilter;
        if ((int)AppData.ToNumber(string.Concat(command.ExecuteScalar())) > 0) {
            references += "<<<The partnumber is requested by a sales order>>>";
        }
        plantFilter = string.Empty;
        if (!deleteEverything) {
            //This plant only
            plantFilter = " AND pms_company = " + companyId;
        }
        command.CommandText = "SELECT so_id FROM soheaders,pmStudies WHERE so_id=ospol_orderId AND pms_masterDrawing=" + drawingId + plantFilter;
        if ((int)AppData.ToNumber(string.Concat(command.ExecuteScalar())) > 0) {
            references += "<<<The assembly has product mix analyses where it is requested>>>";
        }
        plantFilter = string.Empty;
        if (!deleteEverything) {
            //This plant only
            plantFilter = " AND pms_company=" + companyId;
        }
        command.CommandText = "SELECT pf_id FROM pmProposals LEFT JOIN pmStudies ON (pmProposals.pf_pm =pmStudies.pms_Id) WHERE pms_masterDrawing=" + drawingId + plantFilter;
        if ((int)AppData.ToNumber(string.Concat(command.ExecuteScalar())) > 0) {
            references += "<<<You have purchase planning proposals for it>>>";
        }
        plantFilter = string.Empty;
        if (!deleteEverything) {
            //This plant only
            plantFilter = " AND pms_company = " + companyId;
        }
        command.CommandText = "SELECT pfp_id FROM pmProposalParts LEFT JOIN pmStudies ON (pmProposalParts.pfp_po =pmStudies.pms_Id) WHERE pms_masterDrawing=" + drawingId + plantFilter;
        if ((int)AppData.ToNumber(string.Concat(command.ExecuteScalar())) > 0) {
            references += "<<<You have manufacturing planning proposals for it>>>";
        }
        if (references != string.Empty) {
            message = "Sorry, there are inter-references and it cannot be deleted:\n\n" + references;
        } else {
            // The connection is closed while the confirmation dialog is shown and reopened for the
            // transaction.
            connection.Close();
            AppData.ShowProgress(this, 0);
            message = number + "?";
            if (!deleteEverything) {
                message = " from " + siteButton.Text + " only and from any intermediate level of any other product structures?";
            }
            if (MessageBox.Show("Confirm that you want to delete " + message, string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) {
                return;
            }
            message = string.Empty;
            AppData.ShowProgress(this, 5, addLineButton.Location);
            List<int> itemIds;
            itemIds = new List<int>();
            connection.Open();
            command.Transaction = connection.BeginTransaction();
            try {
                // Deleting everything removes all subParts rows using the drawing. A one-site
                // delete removes this site's box records for the drawing and each of its subParts
                // rows there.
                if (deleteEverything) {
                    //Delete everything
                    command.CommandText = "DELETE FROM subparts WHERE itm_drawing=" + drawingId;
                    command.ExecuteNonQuery();
                } else {
                    //NS drawing
                    command.CommandText = "SELECT itm_id FROM subparts WHERE itm_drawing=" + drawingId + " AND itm_master=" + companyId;
                    reader = command.ExecuteReader();
                    itemIds.Clear();
                    while (reader.Read()) {
                        itemIds.Add((int)(AppData.ToNumber(reader["itm_id"].ToString())));
                    }
                    reader.Close();
                    foreach (int itemId in itemIds) {
                        command.CommandText = "DELETE FROM boxRecords WHERE boxDrawing=" + drawingId + " AND company=" + companyId;
                        command.ExecuteNonQuery();
                        command.CommandText = "DELETE FROM subparts WHERE itm_id=" + itemId;
                        command.ExecuteNonQuery();
                    }
                }
                // Rows whose master is this drawing go next: all of them, or only those not
                // pointing at the site id.
                if (deleteEverything) {
                    //Parents
                    command.CommandText = "DELETE FROM subparts WHERE itm_master=" + drawingId;
                    command.ExecuteNonQuery();
                } else {
                    command.CommandText = "SELECT itm_id FROM subparts WHERE itm_master=" + drawingId + " AND itm_drawing<>" + companyId;
                    reader = command.ExecuteReader();
                    itemIds.Clear();
                    while (reader.Read()) {
                        itemIds.Add((int)(AppData.ToNumber(reader["itm_id"].ToString())));
                    }
                    reader.Close();
                    foreach (int itemId in itemIds) {
                        command.CommandText = "DELETE FROM subparts WHERE itm_id=" + itemId;
                        command.ExecuteNonQuery();
                    }
                }
                if (deleteEverything) {
                    //AVL Global
                    command.CommandText = "DELETE FROM avls WHERE avl_gDrawing1=" + drawingId;
                    command.ExecuteNonQuery();
                }
                if (deleteEverything) {
                    //AVL
                    command.CommandText = "DELETE FROM avls WHERE avl_drawing1=" + drawingId;
                    command.ExecuteNonQuery();
                }
                plantFilter = string.Empty;
                if (!deleteEverything) {
                    //This plant only
                    plantFilter = " AND pms_company = " + companyId;
                }
                command.CommandText = "DELETE `history` FROM `history`,pmStudies WHERE his_table='PMSTUDIES' AND his_itemId=pms_id AND pms_masterDrawing=" + drawingId + plantFilter;
                command.ExecuteNonQuery();
                plantFilter = string.Empty;
                if (!deleteEverything) {
                    //This plant only
                    plantFilter = " AND pms_company=" + companyId;
                }
                command.CommandText = "DELETE FROM pmStudies WHERE pms_masterDrawing=" + drawingId + plantFilter;
                command.ExecuteNonQuery();
                // Full deletion also clears FG references of drawings whose requesting analysis is
                // gone and resets sales order links that no longer exist. It also removes work
                // order details and analyses pointing at the drawing.
                if (deleteEverything) {
                    //It was main drawing of product mix
                    command.CommandText = "DELETE FROM pmStudies WHERE pms_masterDrawing=" + drawingId;
                    command.ExecuteNonQuery();
                    //Drawings requested by that PM
                    command.CommandText = "UPDATE drawings SET drw_reqProdFgPartnumber=NULL,drw_reqProdFgRevision=NULL WHERE drw_reqProdPm>0 AND drw_reqProdPm NOT IN (SELECT pms_id FROM pmStudies) AND drw_id<>" + drawingId;
                    command.ExecuteNonQuery();
                    //Sales order items requested by that product mix, no more on PM
                    command.CommandText = "UPDATE pmstudies SET pms_soi=0 WHERE pms_soi NOT IN (SELECT soi_id FROM soitems) AND pms_masterDrawing<>" + drawingId;
                    command.ExecuteNonQuery();
                    command.CommandText = "DELETE FROM workOrderDetails WHERE wod_drawing=" + drawingId;
                    command.ExecuteNonQuery();
                    command.CommandText = "DELETE FROM pmStudies WHERE pms_drawing=" + drawingId;
                    command.ExecuteNonQuery();

                } else {
                    command.CommandText = "DELETE FROM pmStudies WHERE pms_drawing=" + drawingId + " AND pms_masterDrawing=" + companyId;
                    command.ExecuteNonQuery();
                }
                // The half-second pause after commit runs before the row is removed from the grid.
                command.Transaction.Commit();
                AppData.Wait(500);
                grid.Rows.Remove(grid.CurrentRow);
                message = string.Empty;

            } catch (Exception err) {
                //Rollback
                command.Transaction.Rollback();
                message = "Operation aborted, no errors have been found but records have been rolled back: " + err.Message;
            }
        }
        // After a one-site delete, the drawing's totals are recalculated through AppData.
        if (!deleteEverything) {
            AppData.UpdateRecordTotals(command, drawingId);
        }
        connection.Close();
        AppData.Wait(500);
        AppData.ShowProgress(this, 0);
        if (message != string.Empty) {
            MessageBox.Show(message, "Sorry!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    private void OpenAvlClick(object sender, EventArgs e) {
        int row = grid.CurrentRow.Index;
        int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
        string title = "Engineer of " + grid[5, row].Value;
        foreach (Label tab in AppData.MainWindow.TabLabels) {
            if (tab != null && tab.Text == title) {
                MessageBox.Show("You are already working with " + title + " in another window.");
                return;
            }
        }

        DetailPanel2 panel = new DetailPanel2(drawingId);
        this.Controls.Add(panel);
        panel.Size = this.Size;
        panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        panel.BringToFront();
        AppData.SetCaption(title);
    }

    /// <summary>
    /// Called when returning to this panel. It re-reads queued rows and adds queued inserts,
    /// through a full reload when column 3 is visible and appended rows otherwise. It then moves
    /// this control to the front of its parent's z-order and clicks the navigation button captured
    /// at construction.
    /// </summary>
    public void RefreshAndActivate() {
        //Refresh info from children
        if (pendingRefreshIds.Count > 0) {
            RefreshPendingRows();
        }
        if (pendingInsertIds.Count > 0) {
            //Include them
            if (grid.Columns[3].Visible) {
                //Partnumber
                AddLineClick(null, null);
            } else {
                AddPendingRows();
            }
            pendingInsertIds.Clear();
        }
        //Show this instance
        this.Parent.Controls.SetChildIndex(this, 0);
        refreshButton.PerformClick();
    }

    /// <summary>
    /// Sorting first collapses all expanded subparts, which would otherwise be sorted away from
    /// their owner row. Without the column 3 key column, clicks toggle: the first click on a column
    /// sorts ascending, the next descending, then ascending again. With column 3 shown, rows sort
    /// ascending by the column 4 group label and then by the clicked column.
    /// </summary>
    private void GridColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
        //Column mouse click
        AppData.SetWaitCursor(true);
        CollapseAllSubparts();
        //Inner
        if (!grid.Columns[3].Visible) {
            //Save order for us
            if (lastSortColumn != e.ColumnIndex) {
                grid.Sort(grid.Columns[e.ColumnIndex], ListSortDirection.Ascending);
                lastSortColumn = e.ColumnIndex;
            } else {
                grid.Sort(grid.Columns[e.ColumnIndex], ListSortDirection.Descending);
                lastSortColumn = -1;
            }
        } else {
            //Outer
            sortColumn = e.ColumnIndex;
            grid.Sort(new RowComparer(SortOrder.Ascending, sortColumn));
        }
        AppData.SetWaitCursor(false);

    }

    private void ClearSearchClick(object sender, EventArgs e) {
        //Clean search boxes
        beginsTextBox.Text = string.Empty;
        upToTextBox.Text = string.Empty;
    }

    /// <summary>
    /// Opens the pegging editor at a fixed spot with the row's drawing, the site and the column 16
    /// quantity.
    /// </summary>
    private void PeggingClick(object sender, EventArgs e) {
        //Go to pegging
        int row = grid.CurrentRow.Index;
        int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
        double quantity = AppData.ToNumber(string.Concat(grid[16, row].Value));
        AmountEditor editor = new AmountEditor(drawingId, companyId, quantity);
        editor.Left = 50;
        editor.Top = 100;
        this.Controls.Add(editor);
        editor.BringToFront();
    }

    /// <summary>
    /// Walks up from the last row, collapsing each row with '-' in column 13 until expandedCount is
    /// zero. Going upward keeps the indices above the removed rows valid, and running out of rows
    /// ends the loop.
    /// </summary>
    private void CollapseAllSubparts() {
        //Drop objects
        int row = grid.RowCount;
        while (expandedCount > 0) {
            row--;
            if (row < 0) {
                return;
            }
            if (string.Concat(grid[13, row].Value) == "-") {
                CollapseSubparts(row);
            }
        }
    }

    /// <summary>
    /// Rows with '-' in column 0 are collapsed; the loop bound is re-read after each removal.
    /// </summary>
    private void DrillUpAll() {
        //Drill up all
        for (int row = 0; row < grid.Rows.Count; row++) {
            if (string.Concat(grid[0, row].Value) == "-") {
                //Remove children
                DrillUp(row);
            }
        }
    }

    private void GridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
        //Save values
        valueBeforeEdit = string.Concat(grid[e.ColumnIndex, e.RowIndex].Value);
    }

    /// <summary>
    /// Rows without a column 1 marker (parents and subpart rows) are set read-only, except mode 2
    /// parents showing '+', whose key stays editable. Other rows get a marker image in the covered
    /// and remaining cells when nonzero. GetCellDisplayRectangle gives an empty rectangle for cells
    /// not on screen, and the Y &gt; 0 test skips those.
    /// </summary>
    private void GridRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
        //Paint traffic lights
        RectangleF cellRectangle;
        int row = e.RowIndex;
        if (row < 0) {
            return;
        }
        if (string.Concat(grid[1, row].Value) == string.Empty) {
            if (viewMode == 2 && string.Concat(grid[0, row].Value) == "+") {
                //Parent
                return;
            } else {
                grid.Rows[row].ReadOnly = true;
                return;
            }
        }
        if (AppData.ToNumber(string.Concat(grid[17, row].Value)) != 0) {
            //Covered
            cellRectangle = (RectangleF)grid.GetCellDisplayRectangle(17, row, true);
            if (cellRectangle.Y > 0) {
                cellRectangle.Y += 3;
                // The image is offset 5 right and 3 down from the cell's top-left corner.
                cellRectangle.X += 5;
                e.Graphics.DrawImage(ImageResources.QuantityMarkerImage(), cellRectangle.Location);
            }
        }
        if (AppData.ToNumber(string.Concat(grid[19, row].Value)) != 0) {
            //Issued
            cellRectangle = (RectangleF)grid.GetCellDisplayRectangle(19, row, false);
            if (cellRectangle.Y > 0) {
                cellRectangle.Y += 3;
                cellRectangle.X += 5;
                e.Graphics.DrawImage(ImageResources.QuantityMarkerImage(), cellRectangle.Location);
            }
        }
    }

    private void SiteButtonClick(object sender, EventArgs e) {
        if (recordPopup != null) {
            recordPopup.Dispose();
        }
        PopulateSites();
    }

    /// <summary>
    /// The list only drops open when there is more than one site.
    /// </summary>
    private void PopulateSites() {
        //Populate list of sites
        siteComboBox.Items.Clear();
        for (int index = 0; index < AppData.SiteNames.Count; index++) {
            siteComboBox.Items.Add(AppData.SiteNames[index]);
        }
        if (siteComboBox.Items.Count > 1) {
            siteComboBox.DroppedDown = true;
        }

    }

    /// <summary>
    /// SelectedIndex indexes AppData.SiteIds in parallel with SiteNames, and the panel then reloads
    /// for the chosen site.
    /// </summary>
    private void SiteComboSelectionCommitted(object sender, EventArgs e) {
        siteComboBox.Visible = false;
        AppData.SetSiteButtonText(siteButton, siteComboBox.Text);
        companyId = AppData.SiteIds[siteComboBox.SelectedIndex];
        LoadTimerTick(null, null);
    }

    /// <summary>
    /// Also resets the choice to 'this level only' for the next delete.
    /// </summary>
    private void DeleteCancelClick(object sender, EventArgs e) {
        deletePanel.Visible = false;
        deleteLevelRadioButton.Checked = true;
        deleteAllRadioButton.Checked = false;
    }

    /// <summary>
    /// The 'all' radio button picks full deletion; the panel then closes and resets.
    /// </summary>
    private void DeleteContinueClick(object sender, EventArgs e) {
        DeleteDrawing(deleteAllRadioButton.Checked);
        DeleteCancelClick(null, null);
    }

    /// <summary>
    /// Builds the 20-character visibility string saved as 'AssemblyColumnsVisible'. Position n is
    /// 'N' when its checkbox is cleared and 'Y' otherwise, with position 19 always 'Y'. The
    /// positions match those read by LoadColumnSettings.
    /// </summary>
    private void ColumnsOkClick(object sender, EventArgs e) {
        char[] flags = new char[20];
        flags[0] = 'Y';
        flags[1] = 'Y';
        flags[2] = 'Y';
        flags[3] = 'Y';
        flags[4] = 'Y';
        flags[5] = 'Y';
        flags[6] = 'Y';
        flags[7] = 'Y';
        flags[8] = 'Y';
        flags[9] = 'Y';
        flags[10] = 'Y';
        flags[11] = 'Y';
        flags[12] = 'Y';
        flags[13] = 'Y';
        flags[14] = 'Y';
        flags[15] = 'Y';
        flags[16] = 'Y';
        flags[17] = 'Y';
        flags[18] = 'Y';
        flags[19] = 'Y';
        if (!partnumberCheckBox.Checked) {
            flags[0] = 'N';
        }
        if (!locationCheckBox.Checked) {
            flags[1] = 'N';
        }
        if (!fgPartnumberCheckBox.Checked) {
            flags[2] = 'N';
        }
        if (!notApprovedCheckBox.Checked) {
            flags[3] = 'N';
        }
        if (!fgDescriptionCheckBox.Checked) {
            flags[4] = 'N';
        }
        if (!fgRevisionCheckBox.Checked) {
            flags[5] = 'N';
        }
        if (!approvedFgQtyCheckBox.Checked) {
            flags[6] = 'N';
        }
        if (!newFgQtyCheckBox.Checked) {
            flags[7] = 'N';
        }
        if (!requestedFgQtyCheckBox.Checked) {
            flags[8] = 'N';
        }
        if (!requestedRevisionCheckBox.Checked) {
            flags[9] = 'N';
        }
        if (!qtyOnRequestedCheckBox.Checked) {
            flags[10] = 'N';
        }
        if (!notStartedCheckBox.Checked) {
            flags[11] = 'N';
        }
        if (!engineerCheckBox.Checked) {
            flags[12] = 'N';
        }
        if (!classCheckBox.Checked) {
            flags[13] = 'N';
        }
        if (!speed1CheckBox.Checked) {
            flags[14] = 'N';
        }
        if (!speed2CheckBox.Checked) {
            flags[15] = 'N';
        }
        if (!coverageCheckBox.Checked) {
            flags[16] = 'N';
        }
        if (!usageCheckBox.Checked) {
            flags[17] = 'N';
        }
        if (!leadCheckBox.Checked) {
            flags[18] = 'N';
        }

        AppData.SaveSetting("AssemblyColumnsVisible", new string(flags), string.Empty);
        ApplyColumnVisibility();
        columnsPanel.Visible = false;
    }

    /// <summary>
    /// Loads the saved string and pads it to 20 with 'Y', so a stored 'YN' reads as Y, N and
    /// eighteen more Y. Custom-column boxes are forced off while their header is 'X-Select', and
    /// the coverage and usage boxes also need hasAttachmentUrls.
    /// </summary>
    private void LoadColumnSettings() {
        //Configure visible columns
        string settings = string.Empty;
        string extra = string.Empty;
        AppData.LoadSetting("AssemblyColumnsVisible", out settings, out extra);
        settings = settings.PadRight(20, 'Y');
        partnumberCheckBox.Checked = settings.Substring(0, 1) == "Y";
        if (customColumn1Header == "X-Select") {
            locationCheckBox.Checked = false;
        } else {
            locationCheckBox.Checked = settings.Substring(1, 1) == "Y";
        }
        fgPartnumberCheckBox.Checked = settings.Substring(2, 1) == "Y";
        notApprovedCheckBox.Checked = settings.Substring(3, 1) == "Y";
        fgDescriptionCheckBox.Checked = settings.Substring(4, 1) == "Y";
        fgRevisionCheckBox.Checked = settings.Substring(5, 1) == "Y";
        approvedFgQtyCheckBox.Checked = settings.Substring(6, 1) == "Y";
        newFgQtyCheckBox.Checked = settings.Substring(7, 1) == "Y";
        requestedFgQtyCheckBox.Checked = settings.Substring(8, 1) == "Y";
        requestedRevisionCheckBox.Checked = settings.Substring(9, 1) == "Y";
        qtyOnRequestedCheckBox.Checked = settings.Substring(10, 1) == "Y";
        notStartedCheckBox.Checked = settings.Substring(11, 1) == "Y";
        if (customColumn2Header == "X-Select") {
            engineerCheckBox.Checked = false;
        } else {
            engineerCheckBox.Checked = settings.Substring(12, 1) == "Y";
        }
        if (customColumn3Header == "X-Select") {
            classCheckBox.Checked = false;
        } else {
            classCheckBox.Checked = settings.Substring(13, 1) == "Y";
        }
        if (customColumn4Header == "X-Select") {
            speed1CheckBox.Checked = false;
        } else {
            speed1CheckBox.Checked = settings.Substring(14, 1) == "Y";
        }
        if (customColumn5Header == "X-Select") {
            speed2CheckBox.Checked = false;
        } else {
            speed2CheckBox.Checked = settings.Substring(15, 1) == "Y";
        }
        coverageCheckBox.Checked = (hasAttachmentUrls && settings.Substring(16, 1) == "Y");
        usageCheckBox.Checked = (hasAttachmentUrls && settings.Substring(17, 1) == "Y");
        leadCheckBox.Checked = settings.Substring(18, 1) == "Y";
        ApplyColumnVisibility();
    }

    /// <summary>
    /// Maps each checkbox to a fixed grid column; go by this mapping rather than the names. For
    /// example, partnumberCheckBox controls column 6 and fgRevisionCheckBox column 16.
    /// </summary>
    private void ApplyColumnVisibility() {
        grid.Columns[6].Visible = partnumberCheckBox.Checked;
        grid.Columns[7].Visible = locationCheckBox.Checked;
        grid.Columns[11].Visible = fgPartnumberCheckBox.Checked;
        grid.Columns[12].Visible = notApprovedCheckBox.Checked;
        grid.Columns[15].Visible = fgDescriptionCheckBox.Checked;
        grid.Columns[16].Visible = fgRevisionCheckBox.Checked;
        // Hiding column 16 also hides the subparts toggle column.
        if (!grid.Columns[16].Visible) {
            grid.Columns[13].Visible = false;
        }
        grid.Columns[17].Visible = approvedFgQtyCheckBox.Checked;
        grid.Columns[18].Visible = newFgQtyCheckBox.Checked;
        grid.Columns[19].Visible = requestedFgQtyCheckBox.Checked;
        grid.Columns[20].Visible = requestedRevisionCheckBox.Checked;
        grid.Columns[23].Visible = qtyOnRequestedCheckBox.Checked;
        grid.Columns[21].Visible = notStartedCheckBox.Checked;
        grid.Columns[24].Visible = coverageCheckBox.Checked;
        grid.Columns[25].Visible = usageCheckBox.Checked;
        grid.Columns[27].Visible = engineerCheckBox.Checked;
        grid.Columns[28].Visible = classCheckBox.Checked;
        grid.Columns[29].Visible = speed1CheckBox.Checked;
        grid.Columns[30].Visible = speed2CheckBox.Checked;
        grid.Columns[31].Visible = leadCheckBox.Checked;
        // Production mode hides planning columns whatever the checkboxes say.
        if (isProductionMode) {
            //Hide some columns
            grid.Columns[12].Visible = false;
            grid.Columns[18].Visible = false;
            grid.Columns[20].Visible = false;
            grid.Columns[21].Visible = false;
            grid.Columns[23].Visible = false;
            grid.Columns[24].Visible = false;
            grid.Columns[25].Visible = false;
        }
    }
    private void ColumnsCancelClick(object sender, EventArgs e) {
        columnsPanel.Visible = false;
    }

    /// <summary>
    /// The menu opens 200 pixels left of the mouse and 15 below it.
    /// </summary>
    private void ConfigureButtonClick(object sender, EventArgs e) {
        configureMenu.Show(Control.MousePosition.X - 200, Control.MousePosition.Y + 15);
    }

    /// <summary>
    /// Relabels the custom-column checkboxes with their configured headers. It then shows the panel
    /// 100 pixels in from the right edge: a 955-wide control and a 225-wide panel give left 630.
    /// </summary>
    private void CustomizeColumnsClick(object sender, EventArgs e) {
        //Custom columns
        if (customColumn1Header != "X-Select") {
            locationCheckBox.Text = customColumn1Header;
        }
        if (customColumn2Header != "X-Select") {
            engineerCheckBox.Text = customColumn2Header;
        }
        if (customColumn3Header != "X-Select") {
            classCheckBox.Text = customColumn3Header;
        }
        if (customColumn4Header != "X-Select") {
            speed1CheckBox.Text = customColumn4Header;
        }
        if (customColumn5Header != "X-Select") {
            speed2CheckBox.Text = customColumn5Header;
        }
        columnsPanel.Left = this.Width - columnsPanel.Width - 100;
        columnsPanel.Visible = true;
    }
    /// <summary>
    /// Menu check states come from levelFilter when the menu opens. The current class is -2 when
    /// the parent item is checked, -1 when this item is checked, else 0. This item moves the
    /// drawing to class 0 when checked and to -1 otherwise, and the row is then hidden.
    /// </summary>
    private void Level2AsLevel1Click(object sender, EventArgs e) {
        //Make parent's parent a 1
        int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, grid.CurrentRow.Index].Value));
        int currentClass = 0;
        if (parentLevel2MenuItem.Checked) {
            //First parent
            currentClass = -2;
        } else if (level2AsLevel1MenuItem.Checked) {
            //Second parent
            currentClass = -1;
        }
        if (level2AsLevel1MenuItem.Checked) {
            ChangeDrawingClass(drawingId, currentClass, 0);
        } else {
            ChangeDrawingClass(drawingId, currentClass, -1);
        }
        grid.Rows[grid.CurrentRow.Index].Visible = false;
    }

    /// <summary>
    /// Mirrors the previous handler: when checked it moves the drawing to class 0, otherwise to -2.
    /// </summary>
    private void ParentLevel2Click(object sender, EventArgs e) {
        //Make parent a 1
        int drawingId = (int)AppData.ToNumber(string.Concat(grid[2, grid.CurrentRow.Index].Value));
        int currentClass = 0;
        if (parentLevel2MenuItem.Checked) {
            //First parent
            currentClass = -2;
        } else if (level2AsLevel1MenuItem.Checked) {
            //Second parent
            currentClass = -1;
        }
        if (parentLevel2MenuItem.Checked) {
            ChangeDrawingClass(drawingId, currentClass, 0);
        } else {
            ChangeDrawingClass(drawingId, currentClass, -2);
        }
        grid.Rows[grid.CurrentRow.Index].Visible = false;
    }
    /// <summary>
    /// Sets drw_class on the drawing, limited to the current site's drawings unless either class is
    /// -2. Returns false when the update throws.
    /// </summary>
    private bool ChangeDrawingClass(int drawingId, int currentClass, int newClass) {
        //Change from level to list
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        string companyCondition = " AND drw_masterCompany=" + companyId;
        if (newClass == -2 || currentClass == -2) {
            //No company
            companyCondition = string.Empty;
        }
        bool succeeded;
        try {
            connection.Open();
            command.CommandText = "UPDATE drawings SET drw_class=" + newClass + " WHERE drw_id=" + drawingId + companyCondition;
            command.ExecuteNonQuery();
            connection.Close();
            connection.Dispose();
            succeeded = true;
        } catch {
            connection.Close();
            succeeded = false;
        }
        return succeeded;
    }
    /// <summary>
    /// These items do not check on click, so Checked is the state set when the menu opened. A
    /// checked item turns its filter off (0), an unchecked one sets -2, and the grid then reloads.
    /// </summary>
    private void IncludeAllLevelsClick(object sender, EventArgs e) {
        //All levels
        if (includeAllLevelsMenuItem.Checked) {
            levelFilter = 0;
        } else {
            levelFilter = -2;
        }
        RunSearch();
    }

    /// <summary>
    /// Same toggle as the all-levels item, using -1.
    /// </summary>
    private void IncludeLevel2Click(object sender, EventArgs e) {
        //Level 2 only
        if (includeLevel2MenuItem.Checked) {
            levelFilter = 0;
        } else {
            levelFilter = -1;
        }
        RunSearch();
    }

    /// <summary>
    /// Marks whichever level filter is active.
    /// </summary>
    private void ConfigureMenuOpened(object sender, EventArgs e) {
        includeLevel2MenuItem.Checked = (levelFilter == -1);
        includeAllLevelsMenuItem.Checked = (levelFilter == -2);
    }

    /// <summary>
    /// Sets the row menu texts and check marks from levelFilter each time the menu opens.
    /// </summary>
    private void RowMenuOpened(object sender, EventArgs e) {
        level2AsLevel1MenuItem.Text = "Include level 1 as level 2";
        if (levelFilter == -1) {
            level2AsLevel1MenuItem.Text = "Include level 2";
        } else {
            level2AsLevel1MenuItem.Text = "Include level 1 as level 2";
        }
        //Read flags again
        level2AsLevel1MenuItem.Checked = levelFilter == -1;
        parentLevel2MenuItem.Checked = levelFilter == -2;
    }

    /// <summary>
    /// Shows a message only; no columns are selected.
    /// </summary>
    private void SelectAllClick(object sender, EventArgs e) {
        MessageBox.Show("Not yet developed, it will take few years and will allow you to select the columns you want to see by drag and dropping.", "Customize columns");
    }

    private void RowMenuOpening(object sender, CancelEventArgs e) {

    }

    /// <summary>
    /// Column moves enable a one-second timer. Enabling it while already running does not restart
    /// it, so moves made before the next tick are saved together.
    /// </summary>
    private void GridColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
        columnOrderTimer.Enabled = true;
    }

    /// <summary>
    /// Disables itself first, so the save happens once per enable.
    /// </summary>
    private void ColumnOrderTimerTick(object sender, EventArgs e) {
        columnOrderTimer.Enabled = false;
        AppData.SaveColumnOrder(this.Name, grid);
    }

    /// <summary>
    /// Orders rows by the column 4 group label, then by the chosen column, comparing cell text as
    /// strings.
    /// </summary>
    private sealed class RowComparer : IComparer {
        private int columnIndex;
        /// <summary>
        /// SortOrder.None leaves the direction unchanged.
        /// </summary>
        public RowComparer(SortOrder order, int column) {
            columnIndex = column;
            if (order == SortOrder.Descending) {
                direction = -1;
            } else if (order == SortOrder.Ascending) {
                direction = 1;
            }
        }
        /// <summary>
        /// The multiplier is static, so every comparer shares it and it holds the value set by the
        /// latest construction.
        /// </summary>
        private static int direction = 1;
        public int Compare(object x, object y) {
            DataGridViewRow first = (DataGridViewRow)x;
            DataGridViewRow second = (DataGridViewRow)y;
            // string.Compare compares text, so numeric cells sort as text: '10' comes before '9'.
            int result = string.Compare(string.Concat(first.Cells[4].Value), string.Concat(second.Cells[4].Value));
            if (result == 0) {
                result = string.Compare(string.Concat(first.Cells[columnIndex].Value), string.Concat(second.Cells[columnIndex].Value));
            }
            return result * direction;
        }
    }
}
