/*
 * Shows one of several database reports in a single DataGridView. The category set through
 * SetCategory decides which side panel of report links LoadTimer_Tick reveals once after loading.
 * Each link handler hides the side panel and then either records a sub-report number and runs it
 * through RunReport_Click or calls a Load method directly. Each Load method rebuilds gv's columns,
 * opens a connection from AppData and runs one query whose text is built from TextLookup strings,
 * dates and the current site id. It then fills rows, converts amounts with customer or supplier
 * rates where they apply and writes a total into summaryTextBox. In the stock requirements report,
 * rows can be marked in columns 19 and 20 and written back by SaveButton_Click, and Back_Click
 * clears the grid and returns to the link panel.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// One grid, gv, is reused by every report. Each Load method resets ColumnCount, headers, widths
/// and visibility before filling rows, so a column index means something different in each report.
/// Code that reads gv by index (marks, popups, grouping, save) therefore depends on which report
/// was loaded last.
/// </summary>
public sealed class ReportPanel : UserControl {
    private bool allHaveCheck;
    /// <summary>
    /// Which sales report RunReport_Click reloads under category 2: 0 LoadOpenSalesOrders, 1
    /// LoadSalesDespatch, 2 LoadCustomerSales, 3 LoadSalesOrderValues. It is set only by the
    /// matching link handlers and is 0 until one of them runs.
    /// </summary>
    private int salesReport;
    /// <summary>
    /// Holds 0 to 3. SalesRequirements_Click sets 0 or 3 and WhRequirements_Click sets 1 or 2.
    /// LoadStockRequirements uses it to choose the part filter, visible columns, headers and
    /// balance formula, and SaveButton_Click uses it to choose its mark constant.
    /// </summary>
    private int stockReport;
    /// <summary>
    /// Which finance report RunReport_Click reloads under category 3: 0 LoadInvoices, 1
    /// LoadDocuments, 2 LoadDueDates, 3 LoadReferencedDocuments.
    /// </summary>
    private int financeReport;
    /// <summary>
    /// Holds 0 to 4 and changes only through SetCategory. LoadTimer_Tick reads it once to pick the
    /// side panel, while RunReport_Click and Gv_CellClick read it on every call.
    /// </summary>
    private int category;
    /// <summary>
    /// Captured in the constructor from AppData.CurrentNavButton, so ShowAndRefresh replays the
    /// navigation button that was current when this panel was built, not whichever one is current
    /// later.
    /// </summary>
    private Button triggerButton;
    /// <summary>
    /// Remembers the last bulk action on the mark column header: false means the next header click
    /// marks every markable row, true means it unmarks them.
    /// </summary>
    private bool allMarked;
    /// <summary>
    /// Container that owns loadTimer and both context menus; Dispose releases it.
    /// </summary>
    private IContainer components;
    private DataGridView gv;
    private Button mailButton;
    private Button exportButton;
    private Button printButton;
    /// <summary>
    /// Enabled in ReportPanel_Load. Its first Tick switches it off again, so LoadTimer_Tick runs
    /// once after loading and arranges the side panels.
    /// </summary>
    private Timer loadTimer;
    /// <summary>
    /// Holds the five filter panels of report links. It is hidden as soon as a report is chosen and
    /// shown again by Back_Click.
    /// </summary>
    private Panel pnlSide;
    private Panel pnlWhRequirements;
    private Label lnkDespatchedHistory;
    private Label lnkAllOpenOrders;
    private Label lblRemainingHistory;
    private Label lnkRemainingByDate;
    private Label lnkRemainingOrders;
    private Label lblRemainingTitle;
    private Panel pnlSalesOrderFilter;
    private Label lnkSalesDespatch;
    private Label lnkOpenSalesOrders;
    private Label lblSalesHistory;
    private Label lnkCustomerSales;
    private Panel pnlM4Select;
    private Label lnkWhRequirements;
    private Label lblStockTitle;
    private Label lnkSalesRequirements;
    private Label lblSideTitle;
    private Panel pnlFromDate;
    private Label fromLbl;
    private DateTimePicker fromDt;
    private Panel pnlThruDate;
    private Label thruLbl;
    private DateTimePicker thruDt;
    private Button runReport;
    /// <summary>
    /// Starts checked. Every change, including ones made in code by the requirements handlers,
    /// reruns the current report through GridCheck_CheckedChanged, and LoadStockRequirements reads
    /// it to decide whether claimed quantities count.
    /// </summary>
    private CheckBox gridCheck;
    /// <summary>
    /// Receives each report's row count and total. Several reports append notes for negative stock
    /// or converted currency.
    /// </summary>
    private TextBox summaryTextBox;
    private Button gridToggle;
    /// <summary>
    /// Its Visible flag doubles as the pending-save state: HasPendingSave returns it, mark toggles
    /// set it, and SaveButton_Click and LoadStockRequirements clear it.
    /// </summary>
    private Button saveButton;
    /// <summary>
    /// Its VisibleChanged handler enables or disables export, mail and print, so those tools follow
    /// its visibility.
    /// </summary>
    private Button backButton;
    private Label lnkSalesOrderValues;
    private Label lblSalesTitle;
    private Label totalLbl;
    private Button menuButton;
    private ContextMenuStrip contextMenu;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem exportMenuItem;
    private ToolStripMenuItem mailMenuItem;
    private Panel pnlHistoricalShowBy;
    private Label lnkShowHeaderA;
    private Label lblHistoricalTitle;
    private Label lnkShowHeaderB;
    private Panel pnlSalesOrderDisplayBy;
    private Label lnkDueDates;
    private Label lnkInvoices;
    private Label lblFinanceTitle;
    private Label lnkDocuments;
    private Label lnkReferencedDocuments;
    /// <summary>
    /// Holds the back, menu, date, run, checkbox, title and group toggle controls. It starts hidden
    /// and is shown once a report has loaded.
    /// </summary>
    private Panel pnlHeader;
    /// <summary>
    /// Holds print, export, mail and save. It starts hidden and is shown by the link handlers.
    /// </summary>
    private Panel pnlTools;
    private Button siteButton;
    private Label lnkInternalSalesRequirements;
    private Label lnkInternalWhRequirements;
    private Label lblInternal;
    private Label lblTrade;
    private Label lnkRecords;
    private ContextMenuStrip ContextMenu4;
    private ToolStripMenuItem gridToCsv;

    /// <summary>
    /// InitializeComponent must run before anything touches the child controls.
    /// AppData.CurrentNavButton is read after it, at construction time.
    /// </summary>
    public ReportPanel() {
      InitializeComponent();
      triggerButton = AppData.CurrentNavButton;
    }

    #region "PLAIN ACTIONS"

    /// <summary>
    /// Returns the category set through SetCategory, or 0 if it was never set.
    /// </summary>
    public int GetCategory() {
      return category;
    }

    /// <summary>
    /// Accepts 0 to 4 only; any other value is ignored and the previous category stays, e.g.
    /// SetCategory(5) after SetCategory(2) leaves 2. The side panel shown depends on the category
    /// in effect at the first timer tick.
    /// </summary>
    public void SetCategory(int value) {
      if (value > -1 && value < 5) {
        category = value;
      }
    }

    /// <summary>
    /// Needs a parent. Setting child index 0 moves this control to the top of the parent's z-order
    /// before the stored navigation button is clicked, so whatever that click triggers runs with
    /// this panel in front.
    /// </summary>
    public void ShowAndRefresh() {
      this.Parent.Controls.SetChildIndex(this, 0);
      triggerButton.PerformClick();
    }

    /// <summary>
    /// True while saveButton is shown. It is shown when category 0 is laid out and after any mark
    /// toggle, and hidden again by a save or a stock requirements reload.
    /// </summary>
    public bool HasPendingSave() {
      return saveButton.Visible;
    }

    #endregion

    #region "SECONDARY ACTIONS"

    /// <summary>
    /// Runs when the control loads. It applies the shared background colour to the panel and grid
    /// header, starts loadTimer for the deferred panel layout, sets a grid flag through
    /// GridExtensions and decides whether the site button appears.
    /// </summary>
    private void ReportPanel_Load(object sender, EventArgs e) {
      this.BackColor = AppData.BackgroundColor;
      gv.ColumnHeadersDefaultCellStyle.BackColor = this.BackColor;
      // Panel layout happens later in LoadTimer_Tick rather than here, after this handler has
      // returned.
      loadTimer.Enabled = true;
      GridExtensions.SetNonPublicGridFlag(gv, true);

      // Both header controls are pinned at x 10 whatever their designer positions are.
      gridCheck.Left = 10;
      gridToggle.Left = 10;

      // With multiple sites, the site button is filled and shown by ShowSiteName; otherwise it
      // stays hidden.
      if (AppData.MultiSiteEnabled) {
        ShowSiteName();
      } else {
        siteButton.Visible = false;
      }
    }

    /// <summary>
    /// Opens its own connection, reads the first row of a query keyed by AppData.CurrentSiteId and
    /// puts that row's trimmed code on siteButton. If no row comes back, the button keeps its
    /// current text and visibility.
    /// </summary>
    private void ShowSiteName() {
      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);
      oConn.Open();

      oCmd.CommandText = TextLookup.Get(-690294139) + AppData.CurrentSiteId;
      DbDataReader r = oCmd.ExecuteReader();

      if (r.Read()) {
        // string.Concat turns a DBNull or null field into an empty string, so a missing code
        // becomes empty text instead of throwing.
        string siteCode = string.Concat(r[TextLookup.Get(-690246922)]).Trim();
        AppData.SetSiteButtonText(siteButton, siteCode);
        siteButton.Visible = true;
      }

      oConn.Close();
    }

    /// <summary>
    /// Runs once, because disabling the timer first stops further ticks. It stacks all five filter
    /// panels at the same x inside pnlSide, sizes pnlSide to one panel, then shows the one panel
    /// and header controls that fit the category.
    /// </summary>
    private void LoadTimer_Tick(object sender, EventArgs e) {
      loadTimer.Enabled = false;
      pnlM4Select.Left = 3;
      pnlWhRequirements.Left = 3;
      pnlSalesOrderFilter.Left = 3;
      pnlSalesOrderDisplayBy.Left = 3;
      pnlHistoricalShowBy.Left = 3;

      // The side panel is sized to one filter panel plus 8 pixels, e.g. 248 + 8 = 256 with the
      // designer width, since only one filter panel is visible at a time.
      pnlSide.Width = pnlSalesOrderFilter.Width + 8;

      // Every case hides the date pickers and the run button; the report links show them again
      // when a report needs them. Category 0 also shows saveButton and leaves gridCheck visible,
      // while categories 1 to 4 hide gridCheck.
      switch (category) {
        case 0:
          gridToggle.Visible = false;
          pnlFromDate.Visible = false;
          pnlThruDate.Visible = false;
          pnlM4Select.Visible = true;
          saveButton.Visible = true;
          runReport.Visible = false;
          break;
        case 1:
          pnlFromDate.Visible = false;
          pnlThruDate.Visible = false;
          runReport.Visible = false;
          gridCheck.Visible = false;
          pnlWhRequirements.Visible = true;
          break;
        case 2:
          gridToggle.Visible = false;
          pnlFromDate.Visible = false;
          pnlThruDate.Visible = false;
          runReport.Visible = false;
          gridCheck.Visible = false;
          pnlSalesOrderFilter.Visible = true;
          break;
        case 3:
          gridToggle.Visible = false;
          pnlFromDate.Visible = false;
          pnlThruDate.Visible = false;
          runReport.Visible = false;
          gridCheck.Visible = false;
          pnlSalesOrderDisplayBy.Visible = true;
          break;
        case 4:
          gridToggle.Visible = false;
          pnlFromDate.Visible = false;
          pnlThruDate.Visible = false;
          runReport.Visible = false;
          gridCheck.Visible = false;
          pnlHistoricalShowBy.Visible = true;
          break;
      }
      AppData.DoEvents();
    }

    #endregion

    #region "REPORTS"

    /// <summary>
    /// Builds two columns, a text field and a whole-number amount per returned row, for the
    /// from/thru window and, with multiple sites, only the current site. It writes no total, so the
    /// summary box is cleared.
    /// </summary>
    private void LoadCustomerSales() {
      AppData.SetWaitCursor(true);
      gv.Rows.Clear();

      gv.ColumnCount = 2;

      gv.Columns[0].HeaderText = TextLookup.Get(-690248210);
      gv.Columns[0].Width = 150;
      gv.Columns[0].Visible = true;

      gv.Columns[1].HeaderText = TextLookup.Get(-690294073);
      gv.Columns[1].Width = 150;
      gv.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[1].Visible = true;

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);

      // The window passed to the query is widened by a day on each side, e.g. from day 10 and thru
      // day 20 become day 9 and day 21. A temporary DateTimePicker carries the shifted values into
      // AppData.FormatSqlDate and is disposed straight after.
      DateTimePicker dt = new DateTimePicker();
      dt.Value = fromDt.Value.AddDays(-1);
      string fromDtQ = AppData.FormatSqlDate(dt);
      dt.Value = thruDt.Value.AddDays(1);
      string thruDtQ = AppData.FormatSqlDate(dt);
      dt.Dispose();

      string extraWhere = string.Empty;
      // With multiple sites, a fragment containing AppData.CurrentSiteId is spliced into the query
      // text; otherwise the fragment is empty.
      if (AppData.MultiSiteEnabled) {
        extraWhere = TextLookup.Get(-690293962) + AppData.CurrentSiteId + TextLookup.Get(-690241044);
      }

      oConn.Open();
      oCmd.CommandText = TextLookup.Get(-690293989) + extraWhere + TextLookup.Get(-690294734) + fromDtQ +
                         TextLookup.Get(-690294601) + thruDtQ + TextLookup.Get(-690294640);

      DbDataReader r = oCmd.ExecuteReader();
      // Starts at -1 and is increased before Rows.Add, so it always equals the index of the row
      // just added.
      int row = -1;
      while (r.Read()) {
        row++;

        gv.Rows.Add();

        gv[0, row].Value = string.Concat(r[TextLookup.Get(-690247156)]);
        // The cast truncates toward zero, e.g. 12.7 becomes 12 and -3.9 becomes -3.
        gv[1, row].Value = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690294535)]));
      }

      totalLbl.Text = TextLookup.Get(-690294550);
      summaryTextBox.Text = string.Empty;

      // Runs after the columns are defined, so AppData's stored layout is applied to this report's
      // columns. Gv_ColumnWidthChanged does not save widths while AppData.IsLoadingLayout returns
      // true.
      AppData.LoadColumnWidths(this, gv);
      AppData.SetWaitCursor(false);

      oConn.Close();
    }

    /// <summary>
    /// Builds eleven columns: three validated dates, text fields, then price, quantity and a third
    /// number. Column 10 is a hidden marker that appears only if at least one row's price was
    /// converted with a customer rate.
    /// </summary>
    private void LoadSalesDespatch() {
      AppData.SetWaitCursor(true);
      gv.Rows.Clear();

      gv.ColumnCount = 11;

      gv.Columns[0].HeaderText = TextLookup.Get(-690294496);
      gv.Columns[0].Width = 80;

      gv.Columns[1].HeaderText = TextLookup.Get(-690248210);
      gv.Columns[1].Width = 150;

      gv.Columns[2].HeaderText = TextLookup.Get(-690294513);
      gv.Columns[2].Width = 100;
      gv.Columns[2].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[3].HeaderText = TextLookup.Get(-690294527);
      gv.Columns[3].Width = 100;
      gv.Columns[3].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[4].HeaderText = TextLookup.Get(-690294414);
      gv.Columns[4].Width = 100;
      gv.Columns[4].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[5].HeaderText = TextLookup.Get(-690232304);
      gv.Columns[5].Width = 100;

      gv.Columns[6].HeaderText = TextLookup.Get(-690244778);
      gv.Columns[6].Width = 250;

      gv.Columns[7].HeaderText = TextLookup.Get(-690251976);
      gv.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[7].DefaultCellStyle.Format = AppData.CurrencyFormat;
      gv.Columns[7].Width = 50;

      gv.Columns[8].HeaderText = TextLookup.Get(-690294430);
      gv.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[8].DefaultCellStyle.Format = TextLookup.Get(-690257793);
      gv.Columns[8].Width = 50;

      gv.Columns[9].HeaderText = TextLookup.Get(-690310079);
      gv.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[9].DefaultCellStyle.Format = TextLookup.Get(-690257793);
      gv.Columns[9].Width = 50;

      gv.Columns[10].Width = 15;
      gv.Columns[10].Visible = false;

      // One 12-point font in the panel's font family is shared by every marker cell in this load.
      Font markFont = new Font(this.Font.FontFamily, 12f);
      bool currencyConverted = false;
      double rate = 0;

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);

      // Same one-day widening of the picker range as in LoadCustomerSales.
      DateTimePicker dtp = new DateTimePicker();
      dtp.Value = fromDt.Value.AddDays(-1);
      string fromDtQ = AppData.FormatSqlDate(dtp);
      dtp.Value = thruDt.Value.AddDays(1);
      string thruDtQ = AppData.FormatSqlDate(dtp);
      dtp.Dispose();

      string extraWhere = string.Empty;
      if (AppData.MultiSiteEnabled) {
        extraWhere = TextLookup.Get(-690293962) + AppData.CurrentSiteId + TextLookup.Get(-690241044);
      }

      oConn.Open();
      oCmd.CommandText = TextLookup.Get(-690294448) + extraWhere + TextLookup.Get(-690293029) + fromDtQ +
                         TextLookup.Get(-690294601) + thruDtQ + TextLookup.Get(-690292896);

      DbDataReader r = oCmd.ExecuteReader();

      double total = 0;
      double quantity = 0;
      double price = 0;
      int customerId = 0;
      int row = 0;
      DateTime date;

      // row serves both as the loop counter and as the index of the row just added, so it must be
      // increased exactly once per record, at the bottom of the loop.
      while (r.Read()) {
        gv.Rows.Add();

        gv[0, row].Value = string.Concat(r[TextLookup.Get(-690238469)]);
        gv[1, row].Value = string.Concat(r[TextLookup.Get(-690247156)]);

        // A date is shown only if it parses and its year is 2001 to 2048. Anything else, such as a
        // year-1900 value or unparsable text, leaves the cell empty instead of failing.
        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690238187)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[2, row].Value = date;
        }
        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690238500)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[3, row].Value = date;
        }
        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690261135)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[4, row].Value = date;
        }

        gv[5, row].Value = string.Concat(r[TextLookup.Get(-690243853)]);
        gv[6, row].Value = string.Concat(r[TextLookup.Get(-690243869)]);

        // Price is read first and replaced by the converted value when conversion applies, so
        // column 7 and the running total use the same figure.
        price = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690287453)]));
        customerId = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690252945)]));
        // Conversion needs a non-blank value in one field and a customer id that indexes
        // AppData.CustomerRates (1 to Count - 1; id 0 is skipped). A rate of 0, below 0 or exactly
        // 1 leaves the price unchanged; otherwise the price is divided by it, e.g. 120 at rate 1.2
        // becomes 100.
        if (string.Concat(r[TextLookup.Get(-690287436)]).Trim() != string.Empty && customerId > 0 && customerId < AppData.CustomerRates.Count) {
          rate = AppData.CustomerRates[customerId];
          if (rate > 0 && rate != 1) {
            gv[10, row].Value = TextLookup.Get(-690292921);
            gv[10, row].Style.Font = markFont;
            price = price / rate;
            currencyConverted = true;
          }
        }
        gv[7, row].Value = price;

        quantity = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690238542)]));
        gv[8, row].Value = quantity;
        // The total sums quantity times the possibly converted price, e.g. 5 units at 100 add 500.
        total = total + quantity * price;

        gv[9, row].Value = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690238554)]));

        row++;
      }

      oConn.Close();

      // RowCount equals the number of records read, because no rows are removed afterwards.
      summaryTextBox.Text = TextLookup.Get(-690292801) + gv.RowCount + TextLookup.Get(-690292825) + AppData.FormatValue(total, TextLookup.Get(-690251844));

      // The marker column and the extra note are added only when some row was converted.
      if (currencyConverted) {
        gv.Columns[10].Visible = true;
        summaryTextBox.Text = summaryTextBox.Text + TextLookup.Get(-690292785);
      }
      AppData.LoadColumnWidths(this, gv);
      AppData.SetWaitCursor(false);

      // This report hides the site button, unlike the remaining-stock reports, which show it in
      // multi-site mode.
      siteButton.Visible = false;
    }

    /// <summary>
    /// Works like LoadSalesDespatch but with ten columns and no third date. Its query is bounded by
    /// the current date rather than the from/thru pickers, so those pickers have no effect here.
    /// </summary>
    private void LoadOpenSalesOrders() {
      AppData.SetWaitCursor(true);
      gv.Rows.Clear();

      gv.ColumnCount = 10;

      gv.Columns[0].HeaderText = TextLookup.Get(-690294496);
      gv.Columns[0].Width = 80;

      gv.Columns[1].HeaderText = TextLookup.Get(-690248210);
      gv.Columns[1].Width = 150;

      gv.Columns[2].HeaderText = TextLookup.Get(-690294513);
      gv.Columns[2].Width = 100;
      gv.Columns[2].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[3].HeaderText = TextLookup.Get(-690294527);
      gv.Columns[3].Width = 100;
      gv.Columns[3].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[4].HeaderText = TextLookup.Get(-690252070);
      gv.Columns[4].Width = 100;

      gv.Columns[5].HeaderText = TextLookup.Get(-690244778);
      gv.Columns[5].Width = 250;

      gv.Columns[6].HeaderText = TextLookup.Get(-690251976);
      gv.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[6].DefaultCellStyle.Format = AppData.CurrencyFormat;
      gv.Columns[6].Width = 50;

      gv.Columns[7].HeaderText = TextLookup.Get(-690251934);
      gv.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[7].DefaultCellStyle.Format = TextLookup.Get(-690257793);
      gv.Columns[7].Width = 50;

      gv.Columns[8].HeaderText = TextLookup.Get(-690237961);
      gv.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[8].DefaultCellStyle.Format = TextLookup.Get(-690257793);
      gv.Columns[8].Width = 55;

      gv.Columns[9].Width = 20;
      gv.Columns[9].Visible = false;

      Font markFont = new Font(this.Font.FontFamily, 12f);
      bool currencyConverted = false;
      double rate = 0;

      string extraWhere = string.Empty;
      if (AppData.MultiSiteEnabled) {
        extraWhere = TextLookup.Get(-690293962) + AppData.CurrentSiteId + TextLookup.Get(-690241044);
      }

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);
      oConn.Open();

      // FormatSqlDate is given DateTime.Now directly, so the bound moves with the clock each time
      // the report runs.
      oCmd.CommandText = TextLookup.Get(-690293733) + extraWhere + TextLookup.Get(-690293420) +
                         AppData.FormatSqlDate(DateTime.Now) + TextLookup.Get(-690293375);

      DbDataReader r = oCmd.ExecuteReader();

      double quantity = 0;
      double price = 0;
      double total = 0;
      int customerId = 0;
      int row = 0;
      DateTime date;

      while (r.Read()) {
        gv.Rows.Add();

        gv[0, row].Value = string.Concat(r[TextLookup.Get(-690238469)]);
        gv[1, row].Value = string.Concat(r[TextLookup.Get(-690247156)]);

        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690238187)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[2, row].Value = date;
        }
        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690238500)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[3, row].Value = date;
        }

        gv[4, row].Value = string.Concat(r[TextLookup.Get(-690243853)]);
        gv[5, row].Value = string.Concat(r[TextLookup.Get(-690243869)]);

        price = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690287453)]));
        customerId = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690252945)]));
        if (string.Concat(r[TextLookup.Get(-690287436)]).Trim() != string.Empty && customerId > 0 && customerId < AppData.CustomerRates.Count) {
          rate = AppData.CustomerRates[customerId];
          if (rate > 0 && rate != 1) {
            gv[9, row].Value = TextLookup.Get(-690292921);
            gv[9, row].Style.Font = markFont;
            price = price / rate;
            currencyConverted = true;
          }
        }
        gv[6, row].Value = price;

        quantity = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690238542)]));
        gv[7, row].Value = quantity;
        total = total + quantity * price;

        gv[8, row].Value = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690238554)]));
        row++;
      }

      summaryTextBox.Text = TextLookup.Get(-690293283) + gv.RowCount + TextLookup.Get(-690292825) + AppData.FormatValue(total, TextLookup.Get(-690251844));

      if (currencyConverted) {
        gv.Columns[9].Visible = true;
        summaryTextBox.Text = summaryTextBox.Text + TextLookup.Get(-690292785);
      }

      AppData.LoadColumnWidths(this, gv);
      AppData.SetWaitCursor(false);

      // totalLbl is set here, but OpenSalesOrders_Click overwrites it after this method returns.
      totalLbl.Text = TextLookup.Get(-690293311);
      oConn.Close();
    }

    /// <summary>
    /// Builds a grouped listing. Each change of group value inserts a beige header row with a
    /// button cell in column 0 and the group's subtotal in column 17, followed by the item rows.
    /// Item rows repeat the group in column 5 so ToggleGroup can find where a group ends, and
    /// negative stock rows are counted rather than valued.
    /// </summary>
    private void LoadRemainingByDate() {
      AppData.SetWaitCursor(true);
      gv.Rows.Clear();

      // The same 22-column layout is used by the other stock reports, so indices such as 16, 17
      // and 18 hold unit cost, line value and the currency marker in each of them.
      gv.ColumnCount = 22;

      gv.Columns[1].HeaderText = TextLookup.Get(-690248378);
      gv.Columns[1].Visible = false;

      gv.Columns[0].HeaderText = string.Empty;
      gv.Columns[0].Width = 20;
      gv.Columns[0].Visible = true;

      gv.Columns[2].HeaderText = TextLookup.Get(-690252070);
      gv.Columns[2].Width = 150;

      gv.Columns[3].HeaderText = TextLookup.Get(-690244778);
      gv.Columns[3].Width = 250;

      gv.Columns[5].HeaderText = TextLookup.Get(-690250954);
      gv.Columns[5].Width = 50;
      gv.Columns[5].Visible = false;

      gv.Columns[9].Visible = false;
      gv.Columns[11].Visible = false;
      gv.Columns[12].Visible = false;
      gv.Columns[14].Visible = false;
      gv.Columns[15].Visible = false;

      gv.Columns[6].HeaderText = TextLookup.Get(-690248210);
      gv.Columns[6].Width = 50;
      gv.Columns[6].Visible = false;

      gv.Columns[8].HeaderText = TextLookup.Get(-690285196);
      gv.Columns[8].Width = 50;

      gv.Columns[10].HeaderText = TextLookup.Get(-690251934);
      gv.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[10].DefaultCellStyle.Format = TextLookup.Get(-690257793);
      gv.Columns[10].Width = 50;

      gv.Columns[16].HeaderText = TextLookup.Get(-690285058);
      gv.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[16].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[16].DefaultCellStyle.Format = AppData.CurrencyFormat;
      gv.Columns[16].Width = 50;

      gv.Columns[17].HeaderText = TextLookup.Get(-690251911);
      gv.Columns[17].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[17].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[17].DefaultCellStyle.Format = TextLookup.Get(-690292201);
      gv.Columns[17].Width = 50;

      gv.Columns[18].HeaderText = string.Empty;
      gv.Columns[18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
      gv.Columns[18].Width = 20;
      gv.Columns[18].Visible = false;

      gv.Columns[19].Visible = false;
      gv.Columns[20].Visible = false;
      gv.Columns[21].Visible = false;

      Font markFont = new Font(this.Font.FontFamily, 12f);
      bool currencyConverted = false;

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);
      oConn.Open();

      oCmd.CommandText = TextLookup.Get(-690292216) + AppData.CurrentSiteId + TextLookup.Get(-690291778);
      DbDataReader r = oCmd.ExecuteReader();

      double stock = 0;
      double totalValue = 0;
      double subTotal = 0;
      double unitCost = 0;
      double rate = 0;
      int negativeCount = 0;
      int groupRow = 0;
      string lastGroup = string.Empty;
      string group = string.Empty;
      string revision = string.Empty;
      int row = 0;
      int supplierId = 0;

      while (r.Read()) {
        gv.Rows.Add();

        // The group key is the category field joined with a fixed suffix and compared as a string,
        // so any change in that text starts a new group.
        group = string.Concat(r[TextLookup.Get(-690250954)], TextLookup.Get(-690231713));
        // Order matters here. The previous group's subtotal is stored on its header row before
        // groupRow moves, and a second row is added so the current record lands below the new
        // header. For records A1, A2, B1: row 0 is header A, rows 1 and 2 are items, row 3 is
        // header B (row 0 gets A's subtotal), row 4 is B1, and row 3 gets B's subtotal after the
        // loop.
        if (group != lastGroup) {
          gv.Rows[row].Cells[0] = new DataGridViewButtonCell();
          // For the first group, groupRow is 0, which is the row being turned into the header, so
          // a 0 is written there and overwritten later.
          gv[17, groupRow].Value = subTotal;

          gv[0, row].Value = TextLookup.Get(-690257168);
          gv.Rows[row].DefaultCellStyle.BackColor = Color.Beige;
          gv[2, row].Value = group;
          gv[5, row].Value = group;

          subTotal = 0;
          groupRow = row;
          lastGroup = group;

          gv.Rows.Add();
          row++;
        }

        // Column 1 keeps the numeric id that other handlers read back.
        gv[1, row].Value = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690248378)]));
        gv[2, row].Value = string.Concat(r[TextLookup.Get(-690243853)]);

        revision = string.Concat(r[TextLookup.Get(-690251093)]).Trim();
        if (revision != string.Empty) {
          // A non-blank revision is appended to the part text between two looked-up strings; a
          // blank one leaves the text unchanged.
          gv[2, row].Value = string.Concat(gv[2, row].Value, TextLookup.Get(-690256946), revision, TextLookup.Get(-690242835));
        }

        gv[3, row].Value = string.Concat(r[TextLookup.Get(-690243869)]);
        gv[5, row].Value = group;
        gv[8, row].Value = string.Concat(r[TextLookup.Get(-690238067)]);

        stock = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690251103)]));
        gv[10, row].Value = stock;

        gv[9, row].Value = string.Concat(r[TextLookup.Get(-690284146)]);

        unitCost = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690284056)]));
        supplierId = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690284068)]));

        // Supplier conversion applies only when one field, upper-cased, equals a looked-up value
        // and the supplier id indexes AppData.SupplierRates (1 to Count - 1). The rate rules match
        // the sales reports, e.g. a cost of 50 at rate 2 becomes 25.
        if (string.Concat(r[TextLookup.Get(-690251923)]).ToUpper() == TextLookup.Get(-690251179) && supplierId > 0 && supplierId < AppData.SupplierRates.Count) {
          rate = AppData.SupplierRates[supplierId];
          if (rate > 0 && rate != 1) {
            gv[18, row].Value = TextLookup.Get(-690292921);
            gv[18, row].Style.Font = markFont;
            unitCost = unitCost / rate;
            currencyConverted = true;
          }
        }

        gv[16, row].Value = unitCost;
        // The row value is shown even for negative stock, e.g. -3 at 10 gives -30, but such rows
        // stay out of both totals below.
        gv[17, row].Value = unitCost * stock;

        // Negative stock rows are counted and reported in the summary instead of reducing the
        // totals.
        if (stock < 0) {
          negativeCount++;
        } else {
          totalValue = totalValue + unitCost * stock;
          subTotal = subTotal + unitCost * stock;
        }

        row++;
      }

      oConn.Close();

      // With no records, gv has no row 0 and this write throws; the empty catch turns that case
      // into a no-op. Otherwise it stores the last group's subtotal.
      try {
        gv[17, groupRow].Value = subTotal;
      } catch {
      }

      summaryTextBox.Text = TextLookup.Get(-690292801) + gv.RowCount + TextLookup.Get(-690292825) + AppData.FormatValue(totalValue, TextLookup.Get(-690251844));

      if (negativeCount > 0) {
        summaryTextBox.Text = summaryTextBox.Text + TextLookup.Get(-690292857) + negativeCount + TextLookup.Get(-690292746);
      }
      if (currencyConverted) {
        gv.Columns[18].Visible = true;
        summaryTextBox.Text = summaryTextBox.Text + TextLookup.Get(-690292785);
      }

      AppData.LoadColumnWidths(this, gv);
      AppData.SetWaitCursor(false);
      // A sort would move header rows away from their items, and ToggleGroup depends on item rows
      // sitting directly below their header, so sorting is switched off. RunReport_Click and
      // Back_Click switch it on again.
      AppData.SetColumnsSortable(gv, false);

      // In multi-site mode the site button is shown again after this report.
      if (AppData.MultiSiteEnabled) {
        siteButton.Visible = true;
      }
    }

    /// <summary>
    /// Lists records in the widened from/thru window for the current site, ordered by the two
    /// columns in the literal ORDER BY clause. Make type is normalised, only one make type gets
    /// supplier conversion, and rows with a negative quantity show no line value and are left out
    /// of the total.
    /// </summary>
    private void LoadDespatchedHistory() {
      AppData.SetWaitCursor(true);
      gv.Rows.Clear();

      gv.ColumnCount = 22;

      gv.Columns[1].Visible = false;
      gv.Columns[0].Visible = false;
      gv.Columns[11].Visible = false;
      gv.Columns[12].Visible = false;
      gv.Columns[14].Visible = false;
      gv.Columns[15].Visible = false;
      gv.Columns[6].Visible = false;
      gv.Columns[4].Visible = false;

      gv.Columns[2].HeaderText = TextLookup.Get(-690252070);
      gv.Columns[2].Width = 150;

      gv.Columns[3].HeaderText = TextLookup.Get(-690244778);
      gv.Columns[3].Width = 300;

      // Column 4 gets its header and width here but stays hidden because of the earlier Visible =
      // false; the normalised make type is still stored in it.
      gv.Columns[4].HeaderText = TextLookup.Get(-690252046);
      gv.Columns[4].Width = 50;

      gv.Columns[5].HeaderText = TextLookup.Get(-690250954);
      gv.Columns[5].Width = 80;

      gv.Columns[8].HeaderText = TextLookup.Get(-690285196);
      gv.Columns[8].Width = 80;

      gv.Columns[9].Visible = false;

      gv.Columns[10].HeaderText = TextLookup.Get(-690291828);
      gv.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[10].DefaultCellStyle.Format = TextLookup.Get(-690257793);
      gv.Columns[10].Width = 80;

      gv.Columns[16].HeaderText = TextLookup.Get(-690291719);
      gv.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[16].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[16].DefaultCellStyle.Format = AppData.CurrencyFormat;
      gv.Columns[16].Width = 80;

      gv.Columns[17].HeaderText = TextLookup.Get(-690291736);
      gv.Columns[17].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[17].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[17].DefaultCellStyle.Format = TextLookup.Get(-690292201);
      gv.Columns[17].Width = 80;

      gv.Columns[18].HeaderText = string.Empty;
      gv.Columns[18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
      gv.Columns[18].Width = 20;
      gv.Columns[18].Visible = false;

      gv.Columns[19].Visible = false;
      gv.Columns[20].Visible = false;
      gv.Columns[21].Visible = false;

      Font markFont = new Font(this.Font.FontFamily, 12f);
      bool currencyConverted = false;
      double rate = 0;

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);
      oConn.Open();

      DateTimePicker dtp = new DateTimePicker();
      dtp.Value = fromDt.Value.AddDays(-1);
      string fromDtQ = AppData.FormatSqlDate(dtp);
      dtp.Value = thruDt.Value.AddDays(1);
      string thruDtQ = AppData.FormatSqlDate(dtp);
      dtp.Dispose();

      // The site id and the ordering clause are appended to the query text after the date bounds.
      oCmd.CommandText = TextLookup.Get(-690291755) + fromDtQ + TextLookup.Get(-690292421) + thruDtQ + TextLookup.Get(-690292444) + AppData.CurrentSiteId + " ORDER BY drw_number, drw_revision";
      DbDataReader r = oCmd.ExecuteReader();

      double quantity = 0;
      double unitCost = 0;
      double totalValue = 0;
      string makeType = string.Empty;
      string partCategory = string.Empty;
      int supplierId = 0;
      int row = 0;
      string revision = string.Empty;

      while (r.Read()) {
        gv.Rows.Add();

        gv[1, row].Value = string.Concat(r[TextLookup.Get(-690248378)]);
        gv[2, row].Value = string.Concat(r[TextLookup.Get(-690243853)]);

        revision = string.Concat(r[TextLookup.Get(-690251093)]).Trim();
        if (revision != string.Empty) {
          gv[2, row].Value = string.Concat(gv[2, row].Value, TextLookup.Get(-690256946), revision, TextLookup.Get(-690242835));
        }

        gv[3, row].Value = string.Concat(r[TextLookup.Get(-690243869)]);

        partCategory = string.Concat(r[TextLookup.Get(-690250954)]);
        gv[5, row].Value = partCategory;

        makeType = string.Concat(r[TextLookup.Get(-690251157)]);
        // Any make type other than the three accepted values is replaced. One category value maps
        // to the first accepted value and every other category to the third, so column 4 holds
        // only those three.
        if (makeType != TextLookup.Get(-690251199) && makeType != TextLookup.Get(-690283903) && makeType != TextLookup.Get(-690251082)) {
          if (partCategory == TextLookup.Get(-690260530)) {
            makeType = TextLookup.Get(-690251199);
          } else {
            makeType = TextLookup.Get(-690251082);
          }
        }
        gv[4, row].Value = makeType;

        gv[8, row].Value = string.Concat(r[TextLookup.Get(-690261414)]);

        quantity = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690251934)]));
        gv[10, row].Value = quantity;

        unitCost = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690284056)]));
        supplierId = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690284068)]));
        // Only rows whose normalised make type is the third accepted value are converted.
        if (makeType == TextLookup.Get(-690251082) && supplierId > 0 && supplierId < AppData.SupplierRates.Count) {
          rate = AppData.SupplierRates[supplierId];
          if (rate > 0 && rate != 1) {
            gv[18, row].Value = TextLookup.Get(-690292921);
            gv[18, row].Style.Font = markFont;
            unitCost = unitCost / rate;
            currencyConverted = true;
          }
        }
        gv[16, row].Value = unitCost;

        // A negative quantity leaves the value cell empty and adds nothing to the total, e.g. -2
        // units at 10 contribute 0, while 3 units at 10 add 30.
        if (quantity >= 0) {
          gv[17, row].Value = unitCost * quantity;
          totalValue = totalValue + unitCost * quantity;
        }
        row++;
      }

      oConn.Close();

      summaryTextBox.Text = TextLookup.Get(-690292801) + gv.RowCount + TextLookup.Get(-690292298) + AppData.FormatValue(totalValue, TextLookup.Get(-690251844));

      if (currencyConverted) {
        gv.Columns[18].Visible = true;
        summaryTextBox.Text = summaryTextBox.Text + TextLookup.Get(-690292785);
      }

      totalLbl.Text = TextLookup.Get(-690292330);

      AppData.LoadColumnWidths(this, gv);
      AppData.SetWaitCursor(false);
    }

    /// <summary>
    /// Lists open records for the current site with no date filter. Unlike LoadDespatchedHistory,
    /// there is no make-type check, so any in-range supplier rate converts the cost.
    /// </summary>
    private void LoadAllOpenOrders() {
      AppData.SetWaitCursor(true);
      gv.Rows.Clear();

      gv.ColumnCount = 22;

      gv.Columns[1].Visible = false;
      gv.Columns[0].Visible = false;
      gv.Columns[11].Visible = false;
      gv.Columns[12].Visible = false;
      gv.Columns[14].Visible = false;
      gv.Columns[15].Visible = false;
      gv.Columns[6].Visible = false;
      gv.Columns[13].Visible = false;
      gv.Columns[0].Visible = false;

      gv.Columns[2].HeaderText = TextLookup.Get(-690252070);
      gv.Columns[2].Width = 150;

      gv.Columns[3].HeaderText = TextLookup.Get(-690244778);
      gv.Columns[3].Width = 300;

      gv.Columns[4].HeaderText = TextLookup.Get(-690252046);
      gv.Columns[4].Width = 50;
      gv.Columns[4].Visible = false;

      gv.Columns[5].HeaderText = TextLookup.Get(-690250954);
      gv.Columns[5].Width = 80;

      gv.Columns[8].HeaderText = TextLookup.Get(-690285196);
      gv.Columns[8].Width = 80;

      gv.Columns[9].HeaderText = TextLookup.Get(-690237665);
      gv.Columns[9].Width = 50;

      gv.Columns[10].HeaderText = TextLookup.Get(-690251934);
      gv.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[10].DefaultCellStyle.Format = TextLookup.Get(-690257793);
      gv.Columns[10].Width = 50;

      gv.Columns[16].HeaderText = TextLookup.Get(-690291719);
      gv.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[16].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[16].DefaultCellStyle.Format = AppData.CurrencyFormat;
      gv.Columns[16].Width = 80;

      gv.Columns[17].HeaderText = TextLookup.Get(-690291736);
      gv.Columns[17].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[17].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[17].DefaultCellStyle.Format = TextLookup.Get(-690292201);
      gv.Columns[17].Width = 80;

      gv.Columns[18].HeaderText = string.Empty;
      gv.Columns[18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
      gv.Columns[18].Width = 20;
      gv.Columns[18].Visible = false;

      gv.Columns[19].Visible = false;
      gv.Columns[20].Visible = false;
      gv.Columns[21].Visible = false;

      Font markFont = new Font(this.Font.FontFamily, 12f);
      bool currencyConverted = false;
      double rate = 0;

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);
      oConn.Open();

      oCmd.CommandText = TextLookup.Get(-690292239) + AppData.CurrentSiteId + " ORDER BY drw_number, drw_revision";
      DbDataReader r = oCmd.ExecuteReader();

      double quantity = 0;
      double unitCost = 0;
      double totalValue = 0;
      string revision = string.Empty;
      string partCategory = string.Empty;
      int row = 0;
      int supplierId = 0;

      while (r.Read()) {
        gv.Rows.Add();

        gv[1, row].Value = string.Concat(r[TextLookup.Get(-690248378)]);
        gv[2, row].Value = string.Concat(r[TextLookup.Get(-690243853)]);

        revision = string.Concat(r[TextLookup.Get(-690251093)]).Trim();
        if (revision != string.Empty) {
          gv[2, row].Value = string.Concat(gv[2, row].Value, TextLookup.Get(-690256946), revision, TextLookup.Get(-690242835));
        }

        gv[3, row].Value = string.Concat(r[TextLookup.Get(-690243869)]);

        partCategory = string.Concat(r[TextLookup.Get(-690250954)]);
        gv[5, row].Value = partCategory;

        gv[8, row].Value = string.Concat(r[TextLookup.Get(-690261414)]);
        gv[9, row].Value = string.Concat(r[TextLookup.Get(-690284146)]);

        quantity = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690251934)]));
        gv[10, row].Value = quantity;

        unitCost = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690284056)]));
        supplierId = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690284068)]));
        // Conversion depends only on the supplier id being in range and on the rate rules.
        if (supplierId > 0 && supplierId < AppData.SupplierRates.Count) {
          rate = AppData.SupplierRates[supplierId];
          if (rate > 0 && rate != 1) {
            gv[18, row].Value = TextLookup.Get(-690292921);
            gv[18, row].Style.Font = markFont;
            unitCost = unitCost / rate;
            currencyConverted = true;
          }
        }
        gv[16, row].Value = unitCost;

        if (quantity >= 0) {
          gv[17, row].Value = unitCost * quantity;
          totalValue = totalValue + unitCost * quantity;
        }
        row++;
      }

      oConn.Close();

      summaryTextBox.Text = TextLookup.Get(-690292801) + gv.RowCount + TextLookup.Get(-690292298) + AppData.FormatValue(totalValue, TextLookup.Get(-690251844));

      if (currencyConverted) {
        gv.Columns[18].Visible = true;
        summaryTextBox.Text = summaryTextBox.Text + TextLookup.Get(-690292785);
      }

      totalLbl.Text = TextLookup.Get(-690290912);

      AppData.LoadColumnWidths(this, gv);
      AppData.SetWaitCursor(false);

      siteButton.Visible = false;
    }

    /// <summary>
    /// Ungrouped remaining-stock listing with the same value and negative-stock handling as
    /// LoadRemainingByDate but no header rows. It adds a make type normalised from a different
    /// field than the one LoadDespatchedHistory uses.
    /// </summary>
    private void LoadRemainingOrders() {
      AppData.SetWaitCursor(true);
      gv.Rows.Clear();

      gv.ColumnCount = 22;

      gv.Columns[1].HeaderText = TextLookup.Get(-690248378);
      gv.Columns[1].Visible = false;

      gv.Columns[0].HeaderText = string.Empty;
      gv.Columns[0].Width = 20;
      gv.Columns[0].Visible = false;

      gv.Columns[2].HeaderText = TextLookup.Get(-690252070);
      gv.Columns[2].Width = 150;

      gv.Columns[3].HeaderText = TextLookup.Get(-690244778);
      gv.Columns[3].Width = 250;

      gv.Columns[4].HeaderText = TextLookup.Get(-690252046);
      gv.Columns[4].Width = 50;

      gv.Columns[5].HeaderText = TextLookup.Get(-690250954);
      gv.Columns[5].Width = 50;

      gv.Columns[6].HeaderText = TextLookup.Get(-690248210);
      gv.Columns[6].Width = 50;
      gv.Columns[6].Visible = false;

      gv.Columns[8].HeaderText = TextLookup.Get(-690285196);
      gv.Columns[8].Width = 50;

      gv.Columns[10].HeaderText = TextLookup.Get(-690251934);
      gv.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[10].DefaultCellStyle.Format = TextLookup.Get(-690257793);
      gv.Columns[10].Width = 50;

      gv.Columns[16].HeaderText = TextLookup.Get(-690285058);
      gv.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[16].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[16].DefaultCellStyle.Format = AppData.CurrencyFormat;
      gv.Columns[16].Width = 50;

      gv.Columns[17].HeaderText = TextLookup.Get(-690251911);
      gv.Columns[17].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[17].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[17].DefaultCellStyle.Format = TextLookup.Get(-690292201);
      gv.Columns[17].Width = 50;

      gv.Columns[18].HeaderText = string.Empty;
      gv.Columns[18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
      gv.Columns[18].Width = 20;
      gv.Columns[18].Visible = false;

      Font markFont = new Font(this.Font.FontFamily, 12f);
      bool currencyConverted = false;

      gv.Columns[9].Visible = false;
      gv.Columns[11].Visible = false;
      gv.Columns[12].Visible = false;
      gv.Columns[13].Visible = false;
      gv.Columns[14].Visible = false;
      gv.Columns[15].Visible = false;
      gv.Columns[19].Visible = false;
      gv.Columns[20].Visible = false;
      gv.Columns[21].Visible = false;

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);
      oConn.Open();

      oCmd.CommandText = TextLookup.Get(-690290821) + AppData.CurrentSiteId + TextLookup.Get(-690291778);
      DbDataReader r = oCmd.ExecuteReader();

      double stock = 0;
      double totalValue = 0;
      double unitCost = 0;
      double rate = 1;
      int negativeCount = 0;
      string revision = string.Empty;
      int row = 0;
      string makeType = string.Empty;
      string partCategory = string.Empty;
      int supplierId = 0;

      while (r.Read()) {
        gv.Rows.Add();

        gv[1, row].Value = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690248378)]));
        gv[2, row].Value = string.Concat(r[TextLookup.Get(-690243853)]);

        revision = string.Concat(r[TextLookup.Get(-690251093)]).Trim();
        if (revision != string.Empty) {
          gv[2, row].Value = string.Concat(gv[2, row].Value, TextLookup.Get(-690256946), revision, TextLookup.Get(-690242835));
        }

        gv[3, row].Value = string.Concat(r[TextLookup.Get(-690243869)]);

        partCategory = string.Concat(r[TextLookup.Get(-690250954)]);
        gv[5, row].Value = partCategory;

        makeType = string.Concat(r[TextLookup.Get(-690251157)]);
        // If the make type is none of the three accepted values, an upper-cased field is compared
        // with a looked-up value: a match gives the first accepted value, anything else gives the
        // third.
        if (makeType != TextLookup.Get(-690251199) && makeType != TextLookup.Get(-690283903) && makeType != TextLookup.Get(-690251082)) {
          if (string.Concat(r[TextLookup.Get(-690251923)]).ToUpper() == TextLookup.Get(-690251168)) {
            makeType = TextLookup.Get(-690251199);
          } else {
            makeType = TextLookup.Get(-690251082);
          }
        }
        gv[4, row].Value = makeType;

        gv[8, row].Value = string.Concat(r[TextLookup.Get(-690238067)]);

        stock = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690251103)]));
        gv[10, row].Value = stock;

        gv[9, row].Value = string.Concat(r[TextLookup.Get(-690284146)]);

        unitCost = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690284056)]));
        supplierId = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690284068)]));

        if (makeType == TextLookup.Get(-690251082) && supplierId > 0 && supplierId < AppData.SupplierRates.Count) {
          rate = AppData.SupplierRates[supplierId];
          if (rate > 0 && rate != 1) {
            gv[18, row].Value = TextLookup.Get(-690292921);
            gv[18, row].Style.Font = markFont;
            unitCost = unitCost / rate;
            currencyConverted = true;
          }
        }

        gv[16, row].Value = unitCost;

        if (stock < 0) {
          negativeCount++;
        } else {
          totalValue = totalValue + unitCost * stock;
        }
        // Written for every row, negative stock included, while the total skips negative rows.
        gv[17, row].Value = unitCost * stock;

        row++;
      }

      oConn.Close();

      summaryTextBox.Text = TextLookup.Get(-690292801) + gv.RowCount + TextLookup.Get(-690292825) + AppData.FormatValue(totalValue, TextLookup.Get(-690251844));

      if (negativeCount > 0) {
        summaryTextBox.Text = summaryTextBox.Text + TextLookup.Get(-690292857) + negativeCount + TextLookup.Get(-690292746);
      }
      if (currencyConverted) {
        gv.Columns[18].Visible = true;
        summaryTextBox.Text = summaryTextBox.Text + TextLookup.Get(-690292785);
      }

      AppData.LoadColumnWidths(this, gv);
      AppData.SetWaitCursor(false);

      if (AppData.MultiSiteEnabled) {
        siteButton.Visible = true;
      }
    }

    /// <summary>
    /// Builds the category 0 requirements grid from one query chosen by stockReport. It computes a
    /// balance in column 15, adds optional mark cells in columns 19 and 20 or a popup cell in
    /// column 21, then removes every row whose balance is not above zero. The grid as a whole is
    /// made editable, but each data column is set read-only.
    /// </summary>
    private void LoadStockRequirements() {
      bool madeInHouse = false;

      AppData.SetWaitCursor(true);
      gv.Rows.Clear();

      gv.ColumnCount = 22;
      gv.ReadOnly = false;

      gv.Columns[1].HeaderText = TextLookup.Get(-690248378);
      gv.Columns[1].Visible = false;

      gv.Columns[0].HeaderText = string.Empty;
      gv.Columns[0].Width = 20;
      gv.Columns[0].Visible = false;

      gv.Columns[2].HeaderText = TextLookup.Get(-690252070);
      gv.Columns[2].Width = 150;
      gv.Columns[2].ReadOnly = true;

      gv.Columns[3].HeaderText = TextLookup.Get(-690244778);
      gv.Columns[3].Width = 250;
      gv.Columns[3].ReadOnly = true;

      gv.Columns[4].HeaderText = TextLookup.Get(-690252046);
      gv.Columns[4].Width = 50;
      gv.Columns[4].ReadOnly = true;

      gv.Columns[5].HeaderText = TextLookup.Get(-690250954);
      gv.Columns[5].Width = 50;
      gv.Columns[5].ReadOnly = true;

      gv.Columns[6].HeaderText = TextLookup.Get(-690248210);
      gv.Columns[6].Width = 50;
      gv.Columns[6].ReadOnly = true;

      gv.Columns[7].HeaderText = TextLookup.Get(-690291535);
      gv.Columns[7].Width = 50;
      gv.Columns[7].ReadOnly = true;

      gv.Columns[9].Visible = false;

      gv.Columns[8].HeaderText = TextLookup.Get(-690285196);
      gv.Columns[8].Width = 50;
      gv.Columns[8].ReadOnly = true;

      gv.Columns[10].HeaderText = TextLookup.Get(-690291828);
      gv.Columns[10].Width = 50;
      gv.Columns[10].ReadOnly = true;
      gv.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[10].SortMode = DataGridViewColumnSortMode.NotSortable;
      gv.Columns[10].DefaultCellStyle.Format = TextLookup.Get(-690257793);

      gv.Columns[11].HeaderText = TextLookup.Get(-690249730);
      gv.Columns[11].Width = 50;
      gv.Columns[11].ReadOnly = true;
      gv.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[11].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[11].SortMode = DataGridViewColumnSortMode.NotSortable;
      gv.Columns[11].DefaultCellStyle.Format = TextLookup.Get(-690257793);

      gv.Columns[12].HeaderText = TextLookup.Get(-690291559);
      gv.Columns[12].Width = 50;
      gv.Columns[12].ReadOnly = true;
      gv.Columns[12].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[12].SortMode = DataGridViewColumnSortMode.NotSortable;

      gv.Columns[13].HeaderText = TextLookup.Get(-690251777);
      gv.Columns[13].Width = 50;
      gv.Columns[13].ReadOnly = true;
      gv.Columns[13].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[13].SortMode = DataGridViewColumnSortMode.NotSortable;
      gv.Columns[13].Visible = false;

      gv.Columns[14].HeaderText = TextLookup.Get(-690291575);
      gv.Columns[14].Width = 50;
      gv.Columns[14].ReadOnly = true;
      gv.Columns[14].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[14].SortMode = DataGridViewColumnSortMode.NotSortable;
      gv.Columns[14].DefaultCellStyle.Format = TextLookup.Get(-690257793);

      gv.Columns[15].HeaderText = TextLookup.Get(-690291461);
      gv.Columns[15].Width = 50;
      gv.Columns[15].ReadOnly = true;
      gv.Columns[15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[15].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[15].DefaultCellStyle.Format = TextLookup.Get(-690257793);

      gv.Columns[16].HeaderText = TextLookup.Get(-690291719);
      gv.Columns[16].Width = 50;
      gv.Columns[16].Visible = false;
      gv.Columns[16].ReadOnly = true;
      gv.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[16].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[16].SortMode = DataGridViewColumnSortMode.NotSortable;
      gv.Columns[16].DefaultCellStyle.Format = AppData.CurrencyFormat;

      gv.Columns[18].Visible = false;

      gv.Columns[17].Visible = false;
      gv.Columns[17].ReadOnly = true;

      gv.Columns[19].Visible = true;
      gv.Columns[19].HeaderText = TextLookup.Get(-690291473);
      gv.Columns[19].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      gv.Columns[19].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      gv.Columns[19].Width = 20;
      gv.Columns[19].SortMode = DataGridViewColumnSortMode.NotSortable;
      gv.Columns[20].Visible = false;

      gv.Columns[21].HeaderText = TextLookup.Get(-690283891);
      gv.Columns[21].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      gv.Columns[21].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      gv.Columns[21].Width = 40;
      gv.Columns[21].SortMode = DataGridViewColumnSortMode.NotSortable;
      gv.Columns[21].Visible = false;

      string partFilter = string.Empty;

      // Per stockReport: 1 shows the supplied column under one header; 2 shows it under another,
      // swaps the mark column for the popup column and flags made-in-house; 3 hides both columns
      // and flags made-in-house; 0 and any other value hide the supplied column. Each case also
      // picks the title and a site-specific part filter.
      switch (stockReport) {
        case 1:
          gv.Columns[11].Visible = true;
          gv.Columns[11].HeaderText = TextLookup.Get(-690249730);
          totalLbl.Text = TextLookup.Get(-690291483);

          partFilter = TextLookup.Get(-690291510) + AppData.CurrentSiteId;
          break;
        case 2:
          gv.Columns[19].Visible = false;
          gv.Columns[21].Visible = true;
          gv.Columns[11].Visible = true;
          gv.Columns[11].HeaderText = TextLookup.Get(-690266752);
          madeInHouse = true;
          totalLbl.Text = TextLookup.Get(-690291269);

          partFilter = TextLookup.Get(-690291294) + AppData.CurrentSiteId;
          break;
        case 3:
          gv.Columns[19].Visible = false;
          gv.Columns[11].Visible = false;
          madeInHouse = true;
          totalLbl.Text = TextLookup.Get(-690298350);

          partFilter = TextLookup.Get(-690298255) + AppData.CurrentSiteId;
          break;
        default:
          gv.Columns[11].Visible = false;
          totalLbl.Text = TextLookup.Get(-690298064);

          partFilter = TextLookup.Get(-690298100) + AppData.CurrentSiteId;
          break;
      }

      // Users below level 2 see neither the mark column nor the popup column, so no mark or popup
      // cells are created for them.
      if (AppData.CurrentUser.Level < 2) {
        gv.Columns[19].Visible = false;
        gv.Columns[21].Visible = false;
      }

      if (AppData.CurrentUser.Level < 2) {
        gv.Columns[21].Visible = false;
      }

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);
      oConn.Open();

      // The filter chosen above is placed between a fixed query head and tail.
      oCmd.CommandText = TextLookup.Get(-690297962) + partFilter + TextLookup.Get(-690298614);
      DbDataReader r = oCmd.ExecuteReader();

      double required = 0;
      double supplied = 0;
      double claimed = 0;
      int onHand = 0;
      string makeType = string.Empty;
      string partCategory = string.Empty;
      int row = 0;
      string revision = string.Empty;

      while (r.Read()) {
        gv.Rows.Add();

        // Column 0 becomes a button cell with a tooltip, although the column itself is hidden in
        // this report.
        gv.Rows[row].Cells[0] = new DataGridViewButtonCell();
        gv[0, row].Value = TextLookup.Get(-690253701);
        gv[0, row].ToolTipText = TextLookup.Get(-690298523);

        gv[1, row].Value = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690248378)]));
        gv[2, row].Value = string.Concat(r[TextLookup.Get(-690243853)]);

        revision = string.Concat(r[TextLookup.Get(-690251093)]).Trim();
        if (revision != string.Empty) {
          gv[2, row].Value = string.Concat(gv[2, row].Value, TextLookup.Get(-690256946), revision, TextLookup.Get(-690242835));
        }

        gv[3, row].Value = string.Concat(r[TextLookup.Get(-690243869)]);

        partCategory = string.Concat(r[TextLookup.Get(-690250954)]);
        gv[5, row].Value = partCategory;

        makeType = string.Concat(r[TextLookup.Get(-690251157)]);
        if (makeType != TextLookup.Get(-690251199) && makeType != TextLookup.Get(-690283903) && makeType != TextLookup.Get(-690251082)) {
          if (string.Concat(r[TextLookup.Get(-690251923)]).ToUpper() == TextLookup.Get(-690251168)) {
            makeType = TextLookup.Get(-690251199);
          } else {
            makeType = TextLookup.Get(-690251082);
          }
        }
        gv[4, row].Value = makeType;

        gv[8, row].Value = string.Concat(r[TextLookup.Get(-690238067)]);

        required = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690251103)]));
        // Passing the value through FormatValue and back through ToNumber rounds it to the
        // precision of the looked-up format, so the cell holds the same number the format would
        // print.
        gv[10, row].Value = AppData.ToNumber(AppData.FormatValue(required, TextLookup.Get(-690323272)));

        // On-hand is cast to int, dropping any fraction, e.g. 7.6 becomes 7, and the balance below
        // uses that whole number.
        onHand = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690260225)]));

        gv[9, row].Value = string.Concat(r[TextLookup.Get(-690284146)]);

        supplied = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690251122)]));
        gv[11, row].Value = AppData.ToNumber(AppData.FormatValue(supplied, TextLookup.Get(-690298547)));

        gv[14, row].Value = onHand;

        claimed = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690251012)]));
        // The claimed quantity is the sum of two fields, e.g. 2 + 1 = 3.
        claimed = claimed + AppData.ToNumber(string.Concat(r[TextLookup.Get(-690251032)]));
        // Column 12 is written before the checkbox test, so it always shows the full claimed
        // amount, even when the checkbox is cleared.
        gv[12, row].Value = AppData.ToNumber(AppData.FormatValue(claimed, TextLookup.Get(-690298547)));

        // With gridCheck cleared, claimed counts as zero in the net figure and in the balance.
        if (!gridCheck.Checked) {
          claimed = 0;
        }

        // The net figure in hidden column 13 is required minus supplied plus claimed, e.g. 12 - 5
        // + 3 = 10.
        gv[13, row].Value = AppData.ToNumber(AppData.FormatValue(required - supplied + claimed, TextLookup.Get(-690298547)));

        gv[6, row].Value = string.Concat(r[TextLookup.Get(-690246922)]);
        gv[7, row].Value = string.Concat(r[TextLookup.Get(-690240023)]);

        // Reports 1 and 2 add supplied stock: onHand + supplied - (required + claimed), e.g. 10 +
        // 5 - (12 + 3) = 0. Reports 0 and 3 use onHand - (required + claimed), e.g. 10 - 15 = -5.
        // Both example rows are removed later, because only a balance above zero survives.
        if (stockReport == 1 || stockReport == 2) {
          gv[15, row].Value = AppData.ToNumber(AppData.FormatValue(onHand + supplied - (required + claimed), TextLookup.Get(-690298547)));
        } else {
          gv[15, row].Value = AppData.ToNumber(AppData.FormatValue(onHand - (required + claimed), TextLookup.Get(-690298547)));
        }

        // Mark cells are created only when column 19 is visible. Column 19 gets the image and
        // hidden column 20 gets the matching text; Gv_CellClick and SaveButton_Click compare
        // column 20.
        if (gv.Columns[19].Visible) {
          gv[19, row] = new DataGridViewImageCell();
          if ((int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690238933)])) > 0) {
            gv[19, row].Value = ImageResources.CheckedImage();
            gv[20, row].Value = TextLookup.Get(-690251374);
          } else {
            gv[19, row].Value = ImageResources.UncheckedImage();
            gv[20, row].Value = TextLookup.Get(-690238518);
          }
        }

        // The popup column shows an image whose click, handled in Gv_CellClick, opens a
        // TransactionPanel for the row's part.
        if (gv.Columns[21].Visible) {
          gv[21, row] = new DataGridViewImageCell();
          gv[21, row].Value = ImageResources.PopupCellImage();
        }

        row++;
      }

      r.Close();
      // Pruning happens after every row is filled, so later mark toggles and saves see only rows
      // with a positive balance.
      RemoveCoveredRows();
      oConn.Close();

      AppData.LoadColumnWidths(this, gv);
      AppData.SetWaitCursor(false);

      // A fresh load has no unsaved marks, so the save button and HasPendingSave go back to false.
      saveButton.Visible = false;

      // Only reports 2 and 3 write the summary here; otherwise the previous text stays.
      if (madeInHouse) {
        summaryTextBox.Text = TextLookup.Get(-690298559);
      }
      pnlHeader.Visible = true;
    }

    /// <summary>
    /// Walks from the last row to the first so that RemoveAt does not shift rows still to be
    /// checked. A row stays only if column 15 reads above zero, e.g. balances 3, 0, -2 keep just
    /// the first.
    /// </summary>
    private void RemoveCoveredRows() {
      int row = gv.RowCount - 1;
      for (; row > -1; row--) {
        if (AppData.ToNumber(string.Concat(gv[15, row].Value)) <= 0) {
          gv.Rows.RemoveAt(row);
        }
      }
    }

    /// <summary>
    /// Lists one value per record in the widened from/thru window, with optional customer-rate
    /// conversion and a marker column, and writes the grand total. It neither sets the wait cursor
    /// nor calls LoadColumnWidths, and it hides the site button.
    /// </summary>
    private void LoadSalesOrderValues() {
      double value = 0;
      double total = 0;

      gv.Rows.Clear();

      gv.ColumnCount = 6;

      gv.Columns[0].HeaderText = string.Empty;
      gv.Columns[0].Width = 25;
      gv.Columns[0].Visible = false;

      gv.Columns[1].HeaderText = TextLookup.Get(-690239164);
      gv.Columns[1].Width = 110;

      gv.Columns[2].HeaderText = TextLookup.Get(-690231496);
      gv.Columns[2].Width = 120;
      gv.Columns[2].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[3].HeaderText = TextLookup.Get(-690248210);
      gv.Columns[3].Width = 300;

      gv.Columns[4].HeaderText = TextLookup.Get(-690298384);
      gv.Columns[4].Width = 100;
      gv.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[4].DefaultCellStyle.Format = TextLookup.Get(-690292201);

      gv.Columns[5].HeaderText = string.Empty;
      gv.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
      gv.Columns[5].Width = 20;
      gv.Columns[5].Visible = false;

      Font markFont = new Font(this.Font.FontFamily, 12f);
      bool currencyConverted = false;
      double rate = 0;

      // ReadOnly is set back to true, undoing the editable state LoadStockRequirements may have
      // left on the grid.
      gv.ReadOnly = true;

      int row = 0;
      int customerId = 0;

      string extraWhere = string.Empty;
      if (AppData.MultiSiteEnabled) {
        extraWhere = TextLookup.Get(-690293962) + AppData.CurrentSiteId + TextLookup.Get(-690241044);
      }

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);

      DateTimePicker dtp = new DateTimePicker();
      dtp.Value = fromDt.Value.AddDays(-1);
      string fromDtQ = AppData.FormatSqlDate(dtp);
      dtp.Value = thruDt.Value.AddDays(1);
      string thruDtQ = AppData.FormatSqlDate(dtp);
      dtp.Dispose();

      oConn.Open();

      oCmd.CommandText = TextLookup.Get(-690298402) + extraWhere + TextLookup.Get(-690297025) + fromDtQ +
                         TextLookup.Get(-690297052) + thruDtQ + TextLookup.Get(-690292896);

      DbDataReader r = oCmd.ExecuteReader();
      DateTime date = DateTime.Now;

      while (r.Read()) {
        gv.Rows.Add();

        // Column 0 gets button cells, but the column is hidden in this report.
        gv[0, row] = new DataGridViewButtonCell();
        gv[0, row].Value = TextLookup.Get(-690253701);

        gv[1, row].Value = string.Concat(r[TextLookup.Get(-690238469)]);

        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690238187)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[2, row].Value = date;
        }

        gv[3, row].Value = string.Concat(r[TextLookup.Get(-690247156)]);

        value = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690297084)]));

        customerId = (int)AppData.ToNumber(string.Concat(r[TextLookup.Get(-690252945)]));
        if (string.Concat(r[TextLookup.Get(-690287436)]).Trim() != string.Empty && customerId > 0 && customerId < AppData.CustomerRates.Count) {
          rate = AppData.CustomerRates[customerId];
          if (rate > 0 && rate != 1) {
            gv[5, row].Value = TextLookup.Get(-690292921);
            gv[5, row].Style.Font = markFont;
            // For example, a value of 300 at rate 1.5 becomes 200 before it is shown and added to
            // the total.
            value = value / rate;
            currencyConverted = true;
          }
        }
        gv[4, row].Value = value;
        total = total + value;

        row++;
      }

      oConn.Close();

      summaryTextBox.Text = TextLookup.Get(-690296967) + AppData.FormatValue(total, TextLookup.Get(-690251844));
      if (currencyConverted) {
        gv.Columns[5].Visible = true;
        summaryTextBox.Text = summaryTextBox.Text + TextLookup.Get(-690297017);
      }

      siteButton.Visible = false;
    }

    /// <summary>
    /// Invoice-style listing over the widened from/thru window. Dates are stored as short-date
    /// strings rather than DateTime values, so the column Format setting does not apply to them and
    /// sorting compares text. Column 6 holds a flag text chosen from one field.
    /// </summary>
    private void LoadInvoices() {
      double value = 0;
      double total = 0;

      AppData.SetWaitCursor(true);
      gv.Rows.Clear();

      gv.ColumnCount = 7;

      gv.Columns[0].HeaderText = string.Empty;
      gv.Columns[0].Width = 25;
      gv.Columns[0].Visible = false;

      gv.Columns[1].HeaderText = TextLookup.Get(-690287481);
      gv.Columns[1].Width = 110;

      gv.Columns[2].HeaderText = TextLookup.Get(-690231496);
      gv.Columns[2].Width = 120;
      gv.Columns[2].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[3].HeaderText = TextLookup.Get(-690237069);
      gv.Columns[3].Width = 120;
      gv.Columns[3].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[4].HeaderText = TextLookup.Get(-690248225);
      gv.Columns[4].Width = 300;

      gv.Columns[5].HeaderText = TextLookup.Get(-690298384);
      gv.Columns[5].Width = 100;
      gv.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[5].DefaultCellStyle.Format = TextLookup.Get(-690292201);

      gv.Columns[6].HeaderText = TextLookup.Get(-690296958);
      gv.Columns[6].Width = 100;
      gv.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

      gv.ReadOnly = true;

      int row = 0;

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);

      DateTimePicker dtp = new DateTimePicker();
      dtp.Value = fromDt.Value.AddDays(-1);
      string fromDtQ = AppData.FormatSqlDate(dtp);
      dtp.Value = thruDt.Value.AddDays(1);
      string thruDtQ = AppData.FormatSqlDate(dtp);
      dtp.Dispose();

      string extraWhere = string.Empty;
      if (AppData.MultiSiteEnabled) {
        extraWhere = TextLookup.Get(-690296845) + AppData.CurrentSiteId + TextLookup.Get(-690241044);
      }

      oConn.Open();

      oCmd.CommandText = TextLookup.Get(-690296875) + extraWhere + TextLookup.Get(-690297570) + fromDtQ +
                         TextLookup.Get(-690297477) + thruDtQ + TextLookup.Get(-690297516);

      DbDataReader r = oCmd.ExecuteReader();
      DateTime date = DateTime.Now;

      while (r.Read()) {
        gv.Rows.Add();

        gv[1, row].Value = string.Concat(r[TextLookup.Get(-690257189)]);

        // An upper-cased field equal to a looked-up value leaves column 6 empty; any other value
        // puts a fixed looked-up text there.
        if (string.Concat(r[TextLookup.Get(-690267019)]).ToUpper() == TextLookup.Get(-690251179)) {
          gv[6, row].Value = string.Empty;
        } else {
          gv[6, row].Value = TextLookup.Get(-690250024);
        }

        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690257204)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[2, row].Value = date.ToShortDateString();
        }

        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690256994)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[3, row].Value = date.ToShortDateString();
        }

        gv[4, row].Value = string.Concat(r[TextLookup.Get(-690247156)]);

        value = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690297084)]));
        gv[5, row].Value = value;
        total = total + value;

        row++;
      }

      oConn.Close();

      summaryTextBox.Text = TextLookup.Get(-690296967) + AppData.FormatValue(total, TextLookup.Get(-690292201));

      AppData.LoadColumnWidths(this, gv);
      AppData.SetWaitCursor(false);
    }

    /// <summary>
    /// Due-date listing over the unwidened from/thru dates. Records with a valid second date are
    /// inserted at the top and those without are appended; the summary box is then right-aligned.
    /// </summary>
    private void LoadDueDates() {
      double value = 0;
      double total = 0;

      gv.Rows.Clear();

      gv.ColumnCount = 7;

      gv.Columns[0].HeaderText = string.Empty;
      gv.Columns[0].Width = 25;
      gv.Columns[0].Visible = false;

      gv.Columns[1].HeaderText = TextLookup.Get(-690287481);
      gv.Columns[1].Width = 110;

      gv.Columns[2].HeaderText = TextLookup.Get(-690231496);
      gv.Columns[2].Width = 120;
      gv.Columns[2].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[3].HeaderText = TextLookup.Get(-690237069);
      gv.Columns[3].Width = 120;
      gv.Columns[3].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[4].HeaderText = TextLookup.Get(-690248225);
      gv.Columns[4].Width = 300;

      gv.Columns[5].HeaderText = TextLookup.Get(-690297429);
      gv.Columns[5].Width = 100;
      gv.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[5].DefaultCellStyle.Format = TextLookup.Get(-690292201);

      gv.Columns[6].Visible = false;

      gv.ReadOnly = true;

      int row = 0;

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);

      // Unlike the reports that widen the range, the picker values are passed as they are.
      string fromDtQ = AppData.FormatSqlDate(fromDt);
      string thruDtQ = AppData.FormatSqlDate(thruDt);

      string extraWhere = string.Empty;
      if (AppData.MultiSiteEnabled) {
        extraWhere = TextLookup.Get(-690296845) + AppData.CurrentSiteId + TextLookup.Get(-690241044);
      }

      oConn.Open();

      oCmd.CommandText = TextLookup.Get(-690297441) + extraWhere + TextLookup.Get(-690296086) + fromDtQ +
                         TextLookup.Get(-690296012) + thruDtQ + TextLookup.Get(-690296049) +
                         AppData.QuoteColumn(TextLookup.Get(-690295992)) + TextLookup.Get(-690295881) +
                         AppData.QuoteColumn(TextLookup.Get(-690295917)) + TextLookup.Get(-690295934);

      DbDataReader r = oCmd.ExecuteReader();
      DateTime date = DateTime.Now;

      while (r.Read()) {
        // The parse result is not checked here. A failed parse sets date to DateTime.MinValue,
        // whose year 1 sends the record to the append branch.
        DateTime.TryParse(string.Concat(r[TextLookup.Get(-690256994)]), out date);
        // Each valid-dated record goes to index 0, so such records end up above the rest in
        // reverse query order: records A (valid), B (invalid), C (valid) become C, A, B.
        if (date.Year > 2000 && date.Year < 2049) {
          gv.Rows.Insert(0, 1);
          // row must point at the inserted row 0 in this branch and at the last row in the other,
          // because the cell writes below use it in both cases.
          row = 0;
          gv[3, row].Value = date.ToShortDateString();
        } else {
          gv.Rows.Add();
          row = gv.Rows.Count - 1;
        }

        gv[1, row].Value = string.Concat(r[TextLookup.Get(-690257189)]);

        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690257204)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[2, row].Value = date;
        }

        gv[4, row].Value = string.Concat(r[TextLookup.Get(-690247156)]);

        value = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690297084)]));
        gv[5, row].Value = value;
        total = total + value;
      }

      oConn.Close();

      summaryTextBox.Text = TextLookup.Get(-690296773) + AppData.FormatValue(total, TextLookup.Get(-690292201)) + TextLookup.Get(-690296807);
      summaryTextBox.TextAlign = HorizontalAlignment.Right;
    }

    /// <summary>
    /// Document listing over the unwidened from/thru dates, with a visible button column 0 and a
    /// composite number in column 2.
    /// </summary>
    private void LoadDocuments() {
      double value = 0;
      double total = 0;

      gv.Rows.Clear();

      gv.ColumnCount = 6;

      gv.Columns[0].HeaderText = string.Empty;
      gv.Columns[0].Width = 25;

      gv.Columns[1].HeaderText = TextLookup.Get(-690296673);
      gv.Columns[1].Width = 110;

      gv.Columns[2].HeaderText = TextLookup.Get(-690296697);
      gv.Columns[2].Width = 110;

      gv.Columns[3].HeaderText = TextLookup.Get(-690231630);
      gv.Columns[3].Width = 120;
      gv.Columns[3].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[4].HeaderText = TextLookup.Get(-690248225);
      gv.Columns[4].Width = 300;

      gv.Columns[5].HeaderText = TextLookup.Get(-690297429);
      gv.Columns[5].Width = 100;
      gv.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[5].DefaultCellStyle.Format = TextLookup.Get(-690292201);

      gv.ReadOnly = true;

      int row = 0;

      string extraWhere = string.Empty;
      if (AppData.MultiSiteEnabled) {
        extraWhere = TextLookup.Get(-690296588) + AppData.CurrentSiteId + TextLookup.Get(-690241044);
      }

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);

      string fromDtQ = AppData.FormatSqlDate(fromDt);
      string thruDtQ = AppData.FormatSqlDate(thruDt);

      oConn.Open();

      oCmd.CommandText = TextLookup.Get(-690296623) + extraWhere + TextLookup.Get(-690295190) + fromDtQ +
                         TextLookup.Get(-690295221) + thruDtQ;

      DbDataReader r = oCmd.ExecuteReader();
      DateTime date = DateTime.Now;

      while (r.Read()) {
        gv.Rows.Add();

        gv[0, row] = new DataGridViewButtonCell();
        gv[0, row].Value = TextLookup.Get(-690253701);

        gv[1, row].Value = string.Concat(r[TextLookup.Get(-690257189)]);
        // The composite number joins two fields, zero-padded to 4 and 3 digits, around a looked-up
        // separator, e.g. 12 and 5 give 0012, the separator, then 005. Longer values are not cut.
        gv[2, row].Value = string.Concat(r[TextLookup.Get(-690295129)]).PadLeft(4, '0') + TextLookup.Get(-690257168) +
                           string.Concat(r[TextLookup.Get(-690257326)]).PadLeft(3, '0');

        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690257093)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[3, row].Value = date;
        }

        gv[4, row].Value = string.Concat(r[TextLookup.Get(-690247156)]);

        value = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690297084)]));
        gv[5, row].Value = value;
        total = total + value;

        row++;
      }

      oConn.Close();

      summaryTextBox.Text = TextLookup.Get(-690295147) + AppData.FormatValue(total, TextLookup.Get(-690292201));
    }

    /// <summary>
    /// Same as LoadDocuments, plus a zero-padded reference in column 3 and the date moved to column
    /// 4.
    /// </summary>
    private void LoadReferencedDocuments() {
      double value = 0;
      double total = 0;

      gv.Rows.Clear();

      gv.ColumnCount = 7;

      gv.Columns[0].HeaderText = string.Empty;
      gv.Columns[0].Width = 25;

      gv.Columns[1].HeaderText = TextLookup.Get(-690296673);
      gv.Columns[1].Width = 110;

      gv.Columns[2].HeaderText = TextLookup.Get(-690296697);
      gv.Columns[2].Width = 110;

      gv.Columns[4].HeaderText = TextLookup.Get(-690236105);
      gv.Columns[4].Width = 120;
      gv.Columns[4].DefaultCellStyle.Format = TextLookup.Get(-690252031);

      gv.Columns[3].HeaderText = TextLookup.Get(-690295086);
      gv.Columns[3].Width = 110;

      gv.Columns[5].HeaderText = TextLookup.Get(-690248225);
      gv.Columns[5].Width = 300;

      gv.Columns[6].HeaderText = TextLookup.Get(-690297429);
      gv.Columns[6].Width = 100;
      gv.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      gv.Columns[6].DefaultCellStyle.Format = TextLookup.Get(-690292201);

      gv.ReadOnly = true;

      int row = 0;

      string extraWhere = string.Empty;
      if (AppData.MultiSiteEnabled) {
        extraWhere = TextLookup.Get(-690296588) + AppData.CurrentSiteId + TextLookup.Get(-690241044);
      }

      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);

      string fromDtQ = AppData.FormatSqlDate(fromDt);
      string thruDtQ = AppData.FormatSqlDate(thruDt);

      oConn.Open();

      oCmd.CommandText = TextLookup.Get(-690295104) + extraWhere + TextLookup.Get(-690295736) + fromDtQ +
                         TextLookup.Get(-690295669) + thruDtQ;

      DbDataReader r = oCmd.ExecuteReader();
      DateTime date = DateTime.Now;

      while (r.Read()) {
        gv.Rows.Add();

        gv[0, row] = new DataGridViewButtonCell();
        gv[0, row].Value = TextLookup.Get(-690253701);

        gv[1, row].Value = string.Concat(r[TextLookup.Get(-690257189)]);
        gv[2, row].Value = string.Concat(r[TextLookup.Get(-690295129)]).PadLeft(4, '0') + TextLookup.Get(-690257168) +
                           string.Concat(r[TextLookup.Get(-690257326)]).PadLeft(3, '0');
        // Padded to at least 4 digits, e.g. 7 becomes 0007.
        gv[3, row].Value = string.Concat(r[TextLookup.Get(-690257056)]).PadLeft(4, '0');

        if (DateTime.TryParse(string.Concat(r[TextLookup.Get(-690257072)]), out date) && date.Year > 2000 && date.Year < 2049) {
          gv[4, row].Value = date;
        }

        gv[5, row].Value = string.Concat(r[TextLookup.Get(-690247156)]);

        value = AppData.ToNumber(string.Concat(r[TextLookup.Get(-690297084)]));
        gv[6, row].Value = value;
        total = total + value;

        row++;
      }

      oConn.Close();

      summaryTextBox.Text = TextLookup.Get(-690295577) + AppData.FormatValue(total, TextLookup.Get(-690292201));
    }

    #endregion

    #region "ACTIONS"

    /// <summary>
    /// Shared by two links: if the sender's Name contains a looked-up string the report is 3,
    /// otherwise 0. If the box was checked, unchecking gridCheck fires GridCheck_CheckedChanged,
    /// which runs the report once before the explicit RunReport_Click below.
    /// </summary>
    private void SalesRequirements_Click(object sender, EventArgs e) {
      pnlSide.Visible = false;
      if (((Label)sender).Name.IndexOf(TextLookup.Get(-690251923)) > -1) {
        stockReport = 3;
      } else {
        stockReport = 0;
      }
      gridCheck.Checked = false;
      RunReport_Click(null, null);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Shared by two links, choosing report 2 or 1 from the sender's Name in the same way. Checking
    /// gridCheck also triggers a run if the box was unchecked.
    /// </summary>
    private void WhRequirements_Click(object sender, EventArgs e) {
      pnlSide.Visible = false;
      if (((Label)sender).Name.IndexOf(TextLookup.Get(-690251923)) > -1) {
        stockReport = 2;
      } else {
        stockReport = 1;
      }
      gridCheck.Checked = true;
      RunReport_Click(null, null);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Central re-run for the current category and sub-report. It switches sorting back on, keeps
    /// the from date no later than the thru date, then calls one Load method.
    /// </summary>
    private void RunReport_Click(object sender, EventArgs e) {
      AppData.SetColumnsSortable(gv, true);

      // A from date after the thru date is pulled back to it, e.g. from 20 and thru 10 both become
      // 10.
      if (fromDt.Value > thruDt.Value) {
        fromDt.Value = thruDt.Value;
      }

      // Category 1 always reloads LoadDespatchedHistory, whichever category 1 link produced the
      // current grid.
      switch (category) {
        case 0:
          LoadStockRequirements();
          break;
        case 1:
          LoadDespatchedHistory();
          break;
        case 2:
          switch (salesReport) {
            case 0:
              LoadOpenSalesOrders();
              break;
            case 1:
              LoadSalesDespatch();
              break;
            case 2:
              LoadCustomerSales();
              break;
            case 3:
              LoadSalesOrderValues();
              break;
          }
          break;
        case 3:
          switch (financeReport) {
            case 0:
              LoadInvoices();
              break;
            case 1:
              LoadDocuments();
              break;
            case 2:
              LoadDueDates();
              break;
            case 3:
              LoadReferencedDocuments();
              break;
          }
          break;
      }
    }

    /// <summary>
    /// Loads the remaining-orders listing and then overrides its title. The group toggle is hidden
    /// because this grid has no groups.
    /// </summary>
    private void RemainingOrders_Click(object sender, EventArgs e) {
      gridToggle.Visible = false;
      pnlSide.Visible = false;
      LoadRemainingOrders();
      totalLbl.Text = TextLookup.Get(-690295501);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Shows the group toggle for the grouped listing and also makes the back button visible.
    /// </summary>
    private void RemainingByDate_Click(object sender, EventArgs e) {
      gridToggle.Visible = true;
      pnlSide.Visible = false;
      LoadRemainingByDate();
      totalLbl.Text = TextLookup.Get(-690295529);
      backButton.Visible = true;
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Header clicks (row -1) are ignored except on column 19. Category 1 handles only the column 0
    /// group buttons and returns; category 0 goes on to the mark and popup handling below; other
    /// categories return.
    /// </summary>
    private void Gv_CellClick(object sender, DataGridViewCellEventArgs e) {
      int columnClicked = e.ColumnIndex;

      int rowClicked = e.RowIndex;

      if (columnClicked != 19 && rowClicked < 0) {
        return;
      }

      switch (category) {
        case 0:
          break;
        case 1:
          // The header's column 0 text holds the state. One looked-up value expands the group; the
          // other, the text LoadRemainingByDate gives new headers, collapses it.
          if (columnClicked == 0) {
            if (string.Concat(gv[e.ColumnIndex, rowClicked].Value) == TextLookup.Get(-690283883)) {
              ToggleGroup(rowClicked, true);
            } else if (string.Concat(gv[e.ColumnIndex, rowClicked].Value) == TextLookup.Get(-690257168)) {
              ToggleGroup(rowClicked, false);
            }
          }
          return;
        default:
          return;
      }

      // A click on the column 19 header marks or unmarks every row whose column 20 is not empty,
      // alternating through allMarked. A click on a cell flips that one row. Either way,
      // saveButton appears to signal unsaved marks.
      if (columnClicked == 19) {
        if (rowClicked == -1) {
          int row = 0;
          Bitmap markImage;

          string mark = TextLookup.Get(-690238518);
          if (!allMarked) {
            markImage = ImageResources.CheckedImage();
            mark = TextLookup.Get(-690251374);

            allMarked = true;
          } else {
            markImage = ImageResources.UncheckedImage();
            mark = TextLookup.Get(-690238518);

            allMarked = false;
          }

          for (row = 0; row < gv.RowCount; row++) {
            // Rows with an empty column 20 are skipped, which leaves rows without mark cells
            // alone.
            if (string.Concat(gv[20, row].Value) != string.Empty) {
              gv[19, row].Value = markImage;
              gv[20, row].Value = mark;
            }
          }
        } else if (string.Concat(gv[20, rowClicked].Value) == TextLookup.Get(-690251374)) {
          gv[19, rowClicked].Value = ImageResources.UncheckedImage();
          gv[20, rowClicked].Value = TextLookup.Get(-690238518);
        } else {
          gv[19, rowClicked].Value = ImageResources.CheckedImage();
          gv[20, rowClicked].Value = TextLookup.Get(-690251374);
        }

        saveButton.Visible = true;
        return;
      }

      // Column 21 opens a TransactionPanel for the part id in column 1, after disposing child
      // controls that have a given name.
      if (columnClicked == 21) {
        foreach (Control control in this.Controls) {
          if (control.Name == TextLookup.Get(-690310136)) {
            control.Dispose();
          }
        }

        int partId = (int)AppData.ToNumber(string.Concat(gv[1, rowClicked].Value));
        TransactionPanel transactionPanel = new TransactionPanel(partId, AppData.CurrentSiteId);
        this.Controls.Add(transactionPanel);
        // The panel is placed at the cursor, then shifted left by its own width plus 5, e.g.
        // cursor x 800 and width 300 give left 495, so it opens beside the cursor.
        transactionPanel.Location = this.PointToClient(Control.MousePosition);
        transactionPanel.Left = transactionPanel.Left - (transactionPanel.Width + 5);

        // If the panel would extend past the bottom, it is moved up so its bottom meets this
        // control's bottom.
        if (transactionPanel.Bottom > this.Height) {
          transactionPanel.Top = this.Height - transactionPanel.Height;
        }
        transactionPanel.BringToFront();
      }
    }

    /// <summary>
    /// Starting below the header, sets Visible on each following row whose column 5 equals the
    /// header's group, stopping at the first row of another group or at the grid's end. It then
    /// sets the header's column 0 text to match the new state. It depends on item rows sitting
    /// directly below their header, in the order LoadRemainingByDate added them.
    /// </summary>
    private void ToggleGroup(int startAt, bool show) {
      int row = 0;

      string group = string.Concat(gv[5, startAt].Value);

      row = startAt + 1;

      for (; row < gv.RowCount; row++) {
        // The match is by text. The header row also carries the group in column 5 but stays
        // visible, because the loop starts at startAt + 1.
        if (!(string.Concat(gv[5, row].Value) == group)) {
          break;
        }
        gv.Rows[row].Visible = show;
      }

      if (show) {
        gv[0, startAt].Value = TextLookup.Get(-690257168);
      } else {
        gv[0, startAt].Value = TextLookup.Get(-690283883);
      }
    }

    /// <summary>
    /// The button's text holds the state: one value means expand every collapsed group, the other
    /// means collapse every expanded one. The text flips after the pass.
    /// </summary>
    private void GroupToggle_Click(object sender, EventArgs e) {
      AppData.SetWaitCursor(true);
      int row = 0;
      if (gridToggle.Text == TextLookup.Get(-690295443)) {
        for (row = 0; row < gv.RowCount; row++) {
          if (string.Concat(gv[0, row].Value) == TextLookup.Get(-690283883)) {
            ToggleGroup(row, true);
          }
        }

        gridToggle.Text = TextLookup.Get(-690295465);
      } else {
        for (row = 0; row < gv.RowCount; row++) {
          if (string.Concat(gv[0, row].Value) == TextLookup.Get(-690257168)) {
            ToggleGroup(row, false);
          }
        }
        gridToggle.Text = TextLookup.Get(-690295443);
      }

      AppData.SetWaitCursor(false);
    }

    #endregion

    #region "MENU ITEMS"

    /// <summary>
    /// Creates a hidden ExportForm inside this control and hands it the grid, the title and the
    /// summary with a looked-up string appended. The last argument depends on whether the sender's
    /// Name matches mailButton's, and column 19 is hidden during the export and restored
    /// afterwards.
    /// </summary>
    private void Export_Click(object sender, EventArgs e) {
      ExportForm exportForm = new ExportForm();
      this.Controls.Add(exportForm);
      exportForm.Top = 0;
      exportForm.Left = 0;
      exportForm.Visible = false;

      bool markColumnVisible = false;

      if (gv.ColumnCount >= 19) {
        markColumnVisible = gv.Columns[19].Visible;
        gv.Columns[19].Visible = false;
      }

      // sender must be a Button, which is why the menu item handlers pass exportButton or
      // mailButton instead of themselves.
      if (((Button)sender).Name == TextLookup.Get(-690235257)) {
        exportForm.Export(gv, totalLbl.Text, summaryTextBox.Text + TextLookup.Get(-690295361), true, true);
      } else {
        exportForm.Export(gv, totalLbl.Text, summaryTextBox.Text + TextLookup.Get(-690295361), true, false);
      }

      if (gv.ColumnCount >= 19) {
        gv.Columns[19].Visible = markColumnVisible;
      }
    }

    /// <summary>
    /// Loads the all-open listing and sets its title. The group toggle is hidden because these rows
    /// have no group headers.
    /// </summary>
    private void AllOpenOrders_Click(object sender, EventArgs e) {
      gridToggle.Visible = false;
      pnlSide.Visible = false;

      LoadAllOpenOrders();

      totalLbl.Text = TextLookup.Get(-690295386);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Shows the date controls, sets the from date to one year before now while keeping the thru
    /// date, and loads the history. Later runs through RunReport_Click reload the same report for
    /// category 1.
    /// </summary>
    private void DespatchedHistory_Click(object sender, EventArgs e) {
      gridToggle.Visible = false;
      pnlFromDate.Visible = true;
      pnlThruDate.Visible = true;
      runReport.Visible = true;
      pnlSide.Visible = false;

      fromDt.Value = DateTime.Now.AddYears(-1);

      LoadDespatchedHistory();

      totalLbl.Text = TextLookup.Get(-690295300);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Opens sub-report 0. The date controls are not shown because that query uses the current
    /// date.
    /// </summary>
    private void OpenSalesOrders_Click(object sender, EventArgs e) {
      salesReport = 0;
      gridToggle.Visible = false;
      pnlSide.Visible = false;

      LoadOpenSalesOrders();

      totalLbl.Text = TextLookup.Get(-690295337);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Sub-report 1, with the date controls shown so later runs go through RunReport_Click.
    /// </summary>
    private void SalesDespatch_Click(object sender, EventArgs e) {
      salesReport = 1;
      pnlSide.Visible = false;
      pnlFromDate.Visible = true;
      pnlThruDate.Visible = true;
      runReport.Visible = true;

      LoadSalesDespatch();

      totalLbl.Text = TextLookup.Get(-690302423);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Sub-report 2, set up the same way as the despatch report.
    /// </summary>
    private void CustomerSales_Click(object sender, EventArgs e) {
      salesReport = 2;
      pnlSide.Visible = false;
      pnlFromDate.Visible = true;
      pnlThruDate.Visible = true;
      runReport.Visible = true;

      LoadCustomerSales();

      totalLbl.Text = TextLookup.Get(-690302345);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Stores the new width under the column's header text, so columns with the same header share a
    /// saved width across reports. Changes made while AppData reports layout loading are not saved.
    /// </summary>
    private void Gv_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
      if (!AppData.IsLoadingLayout()) {
        AppData.SaveColumnWidth(this, gv, e.Column.HeaderText, e.Column.Width);
      }
    }

    private void Gv_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
      int row = 0;

      if (e.ColumnIndex == 22) {
        if (!allHaveCheck) {
          allHaveCheck = true;
        } else {
          allHaveCheck = false;
        }

        for (row = 0; row < gv.RowCount; row++) {
          gv[e.ColumnIndex, row].Value = allHaveCheck;
        }
      }
    }

    /// <summary>
    /// Runs one statement built from markValue and the site id, then one statement per row whose
    /// column 20 holds the marked text, built from markValue, the part id in column 1 and the site
    /// id. Unmarked rows produce no row statement. Afterwards saveButton is hidden, so
    /// HasPendingSave returns false.
    /// </summary>
    private void SaveButton_Click(object sender, EventArgs e) {
      DbConnection oConn = AppData.CreateConnection();
      DbCommand oCmd = AppData.CreateCommand(oConn);
      oConn.Open();

      // stockReport 0 uses the other of the two constants; reports 1 to 3 use this one.
      int markValue = 9999999;
      if (stockReport == 0) {
        markValue = 8999999;
      }

      int partId = 0; int row = 0; string mark = string.Empty;

      oCmd.CommandText = TextLookup.Get(-690302382) + markValue + TextLookup.Get(-690226672) + AppData.CurrentSiteId;

      oCmd.ExecuteNonQuery();

      for (row = 0; row < gv.RowCount; row++) {
        mark = string.Concat(gv[20, row].Value);

        if (mark == TextLookup.Get(-690251374)) {
          partId = (int)AppData.ToNumber(string.Concat(gv[1, row].Value));

          oCmd.CommandText = TextLookup.Get(-690302320) + markValue + TextLookup.Get(-690302239) + partId +
                             TextLookup.Get(-690226672) + AppData.CurrentSiteId;
          oCmd.ExecuteNonQuery();
        }
      }

      oConn.Close();
      oConn.Dispose();
      saveButton.Visible = false;
    }

    /// <summary>
    /// Returns to the link panel. It removes all grid columns, switches sorting back on, hides the
    /// header and tools, clears the title and summary, and hides the date controls.
    /// </summary>
    private void Back_Click(object sender, EventArgs e) {
      gv.Columns.Clear();
      AppData.SetColumnsSortable(gv, true);
      pnlSide.Visible = true;
      pnlHeader.Visible = false;
      pnlTools.Visible = false;
      summaryTextBox.Text = string.Empty;
      totalLbl.Text = string.Empty;
      pnlFromDate.Visible = false;
      pnlThruDate.Visible = false;
      runReport.Visible = false;
    }

    /// <summary>
    /// Any change of the checkbox reruns the current report, including changes made in code.
    /// </summary>
    private void GridCheck_CheckedChanged(object sender, EventArgs e) {
      RunReport_Click(null, null);
    }

    /// <summary>
    /// Sub-report 3, with the date controls shown.
    /// </summary>
    private void SalesOrderValues_Click(object sender, EventArgs e) {
      salesReport = 3;
      pnlSide.Visible = false;
      pnlFromDate.Visible = true;
      pnlThruDate.Visible = true;
      runReport.Visible = true;

      LoadSalesOrderValues();

      totalLbl.Text = TextLookup.Get(-690302265);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Shows a message instead of printing when the grid is empty. Otherwise it hides column 19
    /// while AppData.PrintGrid runs, shows progress during the print, then restores column 19's
    /// visibility.
    /// </summary>
    private void PrintButton_Click(object sender, EventArgs e) {
      if (gv.RowCount < 1) {
        MessageBox.Show(TextLookup.Get(-690302179));
        return;
      }

      bool markColumnVisible = false;

      if (gv.ColumnCount >= 19) {
        markColumnVisible = gv.Columns[19].Visible;
        gv.Columns[19].Visible = false;
      }

      AppData.ShowProgress(this, 10, printButton.Location);
      AppData.PrintGrid(gv, string.Empty, string.Empty);
      AppData.ShowProgress(this, 0);

      if (gv.ColumnCount >= 19) {
        gv.Columns[19].Visible = markColumnVisible;
      }
    }

    /// <summary>
    /// Opens the menu 15 pixels right of and below the cursor.
    /// </summary>
    private void MenuButton_Click(object sender, EventArgs e) {
      contextMenu.Show(Control.MousePosition.X + 15, Control.MousePosition.Y + 15);
    }

    /// <summary>
    /// Passes exportButton as sender so Export_Click's name test picks the export path.
    /// </summary>
    private void ExportMenuItem_Click(object sender, EventArgs e) {
      Export_Click(exportButton, null);
    }

    /// <summary>
    /// Passes mailButton as sender so Export_Click takes the mail path.
    /// </summary>
    private void MailMenuItem_Click(object sender, EventArgs e) {
      Export_Click(mailButton, null);
    }

    /// <summary>
    /// In WinForms, a child's Visible reads false while its parent is hidden, and VisibleChanged
    /// fires when the parent's visibility changes. These five tools therefore follow backButton,
    /// whose visibility also turns false whenever pnlHeader is hidden.
    /// </summary>
    private void BackButton_VisibleChanged(object sender, EventArgs e) {
      exportButton.Enabled = backButton.Visible;
      mailButton.Enabled = backButton.Visible;

      exportMenuItem.Enabled = backButton.Visible;
      mailMenuItem.Enabled = backButton.Visible;

      printButton.Enabled = backButton.Visible;
    }

    #endregion

    /// <summary>
    /// Keeps the current picker dates and runs sub-report 0 through RunReport_Click.
    /// </summary>
    private void Invoices_Click(object sender, EventArgs e) {
      financeReport = 0;
      pnlSide.Visible = false;
      pnlFromDate.Visible = true;
      pnlThruDate.Visible = true;
      runReport.Visible = true;
      totalLbl.Text = TextLookup.Get(-690302090);

      RunReport_Click(null, null);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Sets from to day 1 of month 1 of the previous year and thru to the last day of next month,
    /// then runs sub-report 2. For example, on day 15 of month 6, from goes back one year, 5 months
    /// and 14 days. Thru goes to day 1 of month 6, then forward 2 months and back one day, giving
    /// the last day of month 7.
    /// </summary>
    private void DueDates_Click(object sender, EventArgs e) {
      financeReport = 2;
      pnlSide.Visible = false;
      pnlFromDate.Visible = true;
      pnlThruDate.Visible = true;
      runReport.Visible = true;
      totalLbl.Text = TextLookup.Get(-690302128);

      fromDt.Value = DateTime.Now.AddYears(-1);
      fromDt.Value = fromDt.Value.AddMonths(-(DateTime.Now.Month - 1));
      fromDt.Value = fromDt.Value.AddDays(-(DateTime.Now.Day - 1));

      thruDt.Value = DateTime.Now.Date;
      thruDt.Value = thruDt.Value.AddDays(-(DateTime.Now.Day - 1));
      thruDt.Value = thruDt.Value.AddMonths(2);
      thruDt.Value = thruDt.Value.AddDays(-1);

      RunReport_Click(null, null);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Sets the range to the current month, then runs sub-report 1. For example, on day 15 of month
    /// 6, from is day 1, and thru is day 1 plus one month minus one day, the last day of month 6.
    /// </summary>
    private void Documents_Click(object sender, EventArgs e) {
      financeReport = 1;
      pnlSide.Visible = false;
      pnlFromDate.Visible = true;
      pnlThruDate.Visible = true;
      runReport.Visible = true;
      totalLbl.Text = TextLookup.Get(-690302040);

      fromDt.Value = DateTime.Now.Date;
      fromDt.Value = fromDt.Value.AddDays(-(DateTime.Now.Day - 1));

      thruDt.Value = DateTime.Now.Date;
      thruDt.Value = thruDt.Value.AddDays(-(DateTime.Now.Day - 1));
      thruDt.Value = thruDt.Value.AddMonths(1);
      thruDt.Value = thruDt.Value.AddDays(-1);

      RunReport_Click(null, null);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Same current-month range as Documents_Click, for sub-report 3.
    /// </summary>
    private void ReferencedDocuments_Click(object sender, EventArgs e) {
      financeReport = 3;
      pnlSide.Visible = false;
      pnlFromDate.Visible = true;
      pnlThruDate.Visible = true;
      runReport.Visible = true;
      totalLbl.Text = TextLookup.Get(-690301960);

      fromDt.Value = DateTime.Now.Date;
      fromDt.Value = fromDt.Value.AddDays(-(DateTime.Now.Day - 1));

      thruDt.Value = DateTime.Now.Date;
      thruDt.Value = thruDt.Value.AddDays(-(DateTime.Now.Day - 1));
      thruDt.Value = thruDt.Value.AddMonths(1);
      thruDt.Value = thruDt.Value.AddDays(-1);

      RunReport_Click(null, null);
      pnlHeader.Visible = true;
      pnlTools.Visible = true;
    }

    /// <summary>
    /// Only shows the header panel.
    /// </summary>
    private void ShowHeaderA_Click(object sender, EventArgs e) {
      pnlHeader.Visible = true;
    }

    /// <summary>
    /// Only shows the header panel, like ShowHeaderA_Click.
    /// </summary>
    private void ShowHeaderB_Click(object sender, EventArgs e) {
      pnlHeader.Visible = true;
    }

    /// <summary>
    /// Shows a fixed message; this handler does not change the site.
    /// </summary>
    private void SiteButton_Click(object sender, EventArgs e) {
      MessageBox.Show(TextLookup.Get(-690301991));
    }

    /// <summary>
    /// Adds a RecordsView covering the whole control and brings it to the front. It is anchored on
    /// all four sides, so it resizes with this panel.
    /// </summary>
    private void OpenRecords_Click(object sender, EventArgs e) {
      RecordsView recordsView = new RecordsView();
      recordsView.Top = 0;
      recordsView.Left = 0;
      recordsView.Size = this.Size;
      recordsView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.Controls.Add(recordsView);
      recordsView.BringToFront();
    }

    /// <summary>
    /// Disposes the component container, which holds the timer and menus, then the base control.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-style construction: every Name and Text comes from TextLookup and all event
    /// handlers are wired here. The five filter panels start hidden at different x positions inside
    /// pnlSide until LoadTimer_Tick stacks them. pnlHeader, pnlTools and saveButton start hidden,
    /// and gridCheck starts checked.
    /// </summary>
    private void InitializeComponent() {
      components = new Container();
      gv = new DataGridView();
      loadTimer = new Timer(components);
      pnlSide = new Panel();
      pnlHistoricalShowBy = new Panel();
      lnkShowHeaderA = new Label();
      lblHistoricalTitle = new Label();
      lnkShowHeaderB = new Label();
      pnlSalesOrderDisplayBy = new Panel();
      lnkReferencedDocuments = new Label();
      lnkDueDates = new Label();
      lnkInvoices = new Label();
      lblFinanceTitle = new Label();
      lnkDocuments = new Label();
      pnlWhRequirements = new Panel();
      lnkDespatchedHistory = new Label();
      lnkAllOpenOrders = new Label();
      lblRemainingHistory = new Label();
      lnkRemainingByDate = new Label();
      lnkRemainingOrders = new Label();
      lblRemainingTitle = new Label();
      pnlSalesOrderFilter = new Panel();
      lnkSalesOrderValues = new Label();
      lblSalesTitle = new Label();
      lnkSalesDespatch = new Label();
      lnkOpenSalesOrders = new Label();
      lblSalesHistory = new Label();
      lnkCustomerSales = new Label();
      pnlM4Select = new Panel();
      lnkRecords = new Label();
      lnkInternalSalesRequirements = new Label();
      lnkInternalWhRequirements = new Label();
      lblInternal = new Label();
      lblTrade = new Label();
      lnkWhRequirements = new Label();
      lblStockTitle = new Label();
      lnkSalesRequirements = new Label();
      lblSideTitle = new Label();
      pnlFromDate = new Panel();
      fromLbl = new Label();
      fromDt = new DateTimePicker();
      pnlThruDate = new Panel();
      thruLbl = new Label();
      thruDt = new DateTimePicker();
      runReport = new Button();
      gridCheck = new CheckBox();
      summaryTextBox = new TextBox();
      gridToggle = new Button();
      saveButton = new Button();
      mailButton = new Button();
      exportButton = new Button();
      printButton = new Button();
      backButton = new Button();
      totalLbl = new Label();
      menuButton = new Button();
      contextMenu = new ContextMenuStrip(components);
      toolStripSeparator1 = new ToolStripSeparator();
      exportMenuItem = new ToolStripMenuItem();
      mailMenuItem = new ToolStripMenuItem();
      pnlHeader = new Panel();
      pnlTools = new Panel();
      siteButton = new Button();
      ContextMenu4 = new ContextMenuStrip(components);
      gridToCsv = new ToolStripMenuItem();
      ((ISupportInitialize)(gv)).BeginInit();
      pnlSide.SuspendLayout();
      pnlHistoricalShowBy.SuspendLayout();
      pnlSalesOrderDisplayBy.SuspendLayout();
      pnlWhRequirements.SuspendLayout();
      pnlSalesOrderFilter.SuspendLayout();
      pnlM4Select.SuspendLayout();
      pnlFromDate.SuspendLayout();
      pnlThruDate.SuspendLayout();
      contextMenu.SuspendLayout();
      pnlHeader.SuspendLayout();
      pnlTools.SuspendLayout();
      ContextMenu4.SuspendLayout();
      SuspendLayout();
      // 
      // gv
      // 
      gv.AllowUserToAddRows = false;
      gv.AllowUserToDeleteRows = false;
      gv.AllowUserToResizeRows = false;
      gv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      gv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      gv.EnableHeadersVisualStyles = false;
      gv.Location = new Point(10, 74);
      gv.Name = TextLookup.Get(-690244838);
      gv.ReadOnly = true;
      gv.RowHeadersVisible = false;
      gv.Size = new Size(1158, 321);
      gv.TabIndex = 0;
      gv.CellClick += new DataGridViewCellEventHandler(Gv_CellClick);
      gv.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(Gv_ColumnHeaderMouseClick);
      gv.ColumnWidthChanged += new DataGridViewColumnEventHandler(Gv_ColumnWidthChanged);
      // 
      // loadTimer
      // 
      loadTimer.Tick += new EventHandler(LoadTimer_Tick);
      // 
      // pnlSide
      // 
      pnlSide.BackColor = Color.FromArgb(72, 138, 199);
      pnlSide.BorderStyle = BorderStyle.FixedSingle;
      pnlSide.Controls.Add(pnlHistoricalShowBy);
      pnlSide.Controls.Add(pnlSalesOrderDisplayBy);
      pnlSide.Controls.Add(pnlWhRequirements);
      pnlSide.Controls.Add(pnlSalesOrderFilter);
      pnlSide.Controls.Add(pnlM4Select);
      pnlSide.Controls.Add(lblSideTitle);
      pnlSide.Location = new Point(20, 94);
      pnlSide.Name = TextLookup.Get(-690302930);
      pnlSide.Size = new Size(1115, 265);
      pnlSide.TabIndex = 24;
      // 
      // pnlHistoricalShowBy
      // 
      pnlHistoricalShowBy.BackColor = Color.FromArgb(230, 230, 230);
      pnlHistoricalShowBy.BorderStyle = BorderStyle.FixedSingle;
      pnlHistoricalShowBy.Controls.Add(lnkShowHeaderA);
      pnlHistoricalShowBy.Controls.Add(lblHistoricalTitle);
      pnlHistoricalShowBy.Controls.Add(lnkShowHeaderB);
      pnlHistoricalShowBy.Location = new Point(1035, 18);
      pnlHistoricalShowBy.Name = TextLookup.Get(-690235764);
      pnlHistoricalShowBy.Size = new Size(248, 242);
      pnlHistoricalShowBy.TabIndex = 30;
      pnlHistoricalShowBy.Visible = false;
      // 
      // lnkShowHeaderA
      // 
      lnkShowHeaderA.AutoSize = true;
      lnkShowHeaderA.Cursor = Cursors.Hand;
      lnkShowHeaderA.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkShowHeaderA.ForeColor = Color.Blue;
      lnkShowHeaderA.Location = new Point(18, 62);
      lnkShowHeaderA.Name = TextLookup.Get(-690302944);
      lnkShowHeaderA.Size = new Size(105, 13);
      lnkShowHeaderA.TabIndex = 10;
      lnkShowHeaderA.Text = TextLookup.Get(-690302958);
      lnkShowHeaderA.Click += new EventHandler(ShowHeaderA_Click);
      // 
      // lblHistoricalTitle
      // 
      lblHistoricalTitle.AutoSize = true;
      lblHistoricalTitle.Location = new Point(3, 28);
      lblHistoricalTitle.Name = TextLookup.Get(-690269356);
      lblHistoricalTitle.Size = new Size(72, 13);
      lblHistoricalTitle.TabIndex = 6;
      lblHistoricalTitle.Text = TextLookup.Get(-690270080);
      // 
      // lnkShowHeaderB
      // 
      lnkShowHeaderB.AutoSize = true;
      lnkShowHeaderB.Cursor = Cursors.Hand;
      lnkShowHeaderB.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkShowHeaderB.ForeColor = Color.Blue;
      lnkShowHeaderB.Location = new Point(18, 103);
      lnkShowHeaderB.Name = TextLookup.Get(-690269333);
      lnkShowHeaderB.Size = new Size(99, 13);
      lnkShowHeaderB.TabIndex = 7;
      lnkShowHeaderB.Text = TextLookup.Get(-690302857);
      lnkShowHeaderB.Click += new EventHandler(ShowHeaderB_Click);
      // 
      // pnlSalesOrderDisplayBy
      // 
      pnlSalesOrderDisplayBy.BackColor = Color.FromArgb(230, 230, 230);
      pnlSalesOrderDisplayBy.BorderStyle = BorderStyle.FixedSingle;
      pnlSalesOrderDisplayBy.Controls.Add(lnkReferencedDocuments);
      pnlSalesOrderDisplayBy.Controls.Add(lnkDueDates);
      pnlSalesOrderDisplayBy.Controls.Add(lnkInvoices);
      pnlSalesOrderDisplayBy.Controls.Add(lblFinanceTitle);
      pnlSalesOrderDisplayBy.Controls.Add(lnkDocuments);
      pnlSalesOrderDisplayBy.Location = new Point(778, 18);
      pnlSalesOrderDisplayBy.Name = TextLookup.Get(-690302883);
      pnlSalesOrderDisplayBy.Size = new Size(248, 242);
      pnlSalesOrderDisplayBy.TabIndex = 29;
      pnlSalesOrderDisplayBy.Visible = false;
      // 
      // lnkReferencedDocuments
      // 
      lnkReferencedDocuments.AutoSize = true;
      lnkReferencedDocuments.Cursor = Cursors.Hand;
      lnkReferencedDocuments.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkReferencedDocuments.ForeColor = Color.Blue;
      lnkReferencedDocuments.Location = new Point(19, 182);
      lnkReferencedDocuments.Name = TextLookup.Get(-690302901);
      lnkReferencedDocuments.Size = new Size(120, 13);
      lnkReferencedDocuments.TabIndex = 12;
      lnkReferencedDocuments.Text = TextLookup.Get(-690301960);
      lnkReferencedDocuments.Click += new EventHandler(ReferencedDocuments_Click);
      // 
      // lnkDueDates
      // 
      lnkDueDates.AutoSize = true;
      lnkDueDates.Cursor = Cursors.Hand;
      lnkDueDates.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkDueDates.ForeColor = Color.Blue;
      lnkDueDates.Location = new Point(19, 102);
      lnkDueDates.Name = TextLookup.Get(-690302794);
      lnkDueDates.Size = new Size(141, 13);
      lnkDueDates.TabIndex = 11;
      lnkDueDates.Text = TextLookup.Get(-690302811);
      lnkDueDates.Click += new EventHandler(DueDates_Click);
      // 
      // lnkInvoices
      // 
      lnkInvoices.AutoSize = true;
      lnkInvoices.Cursor = Cursors.Hand;
      lnkInvoices.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkInvoices.ForeColor = Color.Blue;
      lnkInvoices.Location = new Point(19, 62);
      lnkInvoices.Name = TextLookup.Get(-690302846);
      lnkInvoices.Size = new Size(110, 13);
      lnkInvoices.TabIndex = 10;
      lnkInvoices.Text = TextLookup.Get(-690302735);
      lnkInvoices.Click += new EventHandler(Invoices_Click);
      // 
      // lblFinanceTitle
      // 
      lblFinanceTitle.AutoSize = true;
      lblFinanceTitle.Location = new Point(3, 28);
      lblFinanceTitle.Name = TextLookup.Get(-690246585);
      lblFinanceTitle.Size = new Size(85, 13);
      lblFinanceTitle.TabIndex = 6;
      lblFinanceTitle.Text = TextLookup.Get(-690253529);
      // 
      // lnkDocuments
      // 
      lnkDocuments.AutoSize = true;
      lnkDocuments.Cursor = Cursors.Hand;
      lnkDocuments.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkDocuments.ForeColor = Color.Blue;
      lnkDocuments.Location = new Point(19, 142);
      lnkDocuments.Name = TextLookup.Get(-690302764);
      lnkDocuments.Size = new Size(152, 13);
      lnkDocuments.TabIndex = 7;
      lnkDocuments.Text = TextLookup.Get(-690302782);
      lnkDocuments.Click += new EventHandler(Documents_Click);
      // 
      // pnlWhRequirements
      // 
      pnlWhRequirements.BackColor = Color.FromArgb(230, 230, 230);
      pnlWhRequirements.BorderStyle = BorderStyle.FixedSingle;
      pnlWhRequirements.Controls.Add(lnkDespatchedHistory);
      pnlWhRequirements.Controls.Add(lnkAllOpenOrders);
      pnlWhRequirements.Controls.Add(lblRemainingHistory);
      pnlWhRequirements.Controls.Add(lnkRemainingByDate);
      pnlWhRequirements.Controls.Add(lnkRemainingOrders);
      pnlWhRequirements.Controls.Add(lblRemainingTitle);
      pnlWhRequirements.Cursor = Cursors.Default;
      pnlWhRequirements.Location = new Point(266, 18);
      pnlWhRequirements.Name = TextLookup.Get(-690302692);
      pnlWhRequirements.Size = new Size(248, 242);
      pnlWhRequirements.TabIndex = 9;
      pnlWhRequirements.Visible = false;
      // 
      // lnkDespatchedHistory
      // 
      lnkDespatchedHistory.AutoSize = true;
      lnkDespatchedHistory.Cursor = Cursors.Hand;
      lnkDespatchedHistory.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkDespatchedHistory.ForeColor = Color.Blue;
      lnkDespatchedHistory.Location = new Point(19, 193);
      lnkDespatchedHistory.Name = TextLookup.Get(-690302711);
      lnkDespatchedHistory.Size = new Size(147, 13);
      lnkDespatchedHistory.TabIndex = 14;
      lnkDespatchedHistory.Text = TextLookup.Get(-690295300);
      lnkDespatchedHistory.Click += new EventHandler(DespatchedHistory_Click);
      // 
      // lnkAllOpenOrders
      // 
      lnkAllOpenOrders.AutoSize = true;
      lnkAllOpenOrders.Cursor = Cursors.Hand;
      lnkAllOpenOrders.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkAllOpenOrders.ForeColor = Color.Blue;
      lnkAllOpenOrders.Location = new Point(19, 159);
      lnkAllOpenOrders.Name = TextLookup.Get(-690302604);
      lnkAllOpenOrders.Size = new Size(181, 13);
      lnkAllOpenOrders.TabIndex = 13;
      lnkAllOpenOrders.Text = TextLookup.Get(-690295386);
      lnkAllOpenOrders.Click += new EventHandler(AllOpenOrders_Click);
      // 
      // lblRemainingHistory
      // 
      lblRemainingHistory.AutoSize = true;
      lblRemainingHistory.Location = new Point(2, 122);
      lblRemainingHistory.Name = TextLookup.Get(-690244719);
      lblRemainingHistory.Size = new Size(185, 13);
      lblRemainingHistory.TabIndex = 12;
      lblRemainingHistory.Text = TextLookup.Get(-690302627);
      // 
      // lnkRemainingByDate
      // 
      lnkRemainingByDate.AutoSize = true;
      lnkRemainingByDate.Cursor = Cursors.Hand;
      lnkRemainingByDate.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkRemainingByDate.ForeColor = Color.Blue;
      lnkRemainingByDate.Location = new Point(19, 83);
      lnkRemainingByDate.Name = TextLookup.Get(-690302543);
      lnkRemainingByDate.Size = new Size(211, 13);
      lnkRemainingByDate.TabIndex = 11;
      lnkRemainingByDate.Text = TextLookup.Get(-690302566);
      lnkRemainingByDate.Click += new EventHandler(RemainingByDate_Click);
      // 
      // lnkRemainingOrders
      // 
      lnkRemainingOrders.AutoSize = true;
      lnkRemainingOrders.Cursor = Cursors.Hand;
      lnkRemainingOrders.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkRemainingOrders.ForeColor = Color.Blue;
      lnkRemainingOrders.Location = new Point(19, 55);
      lnkRemainingOrders.Name = TextLookup.Get(-690302487);
      lnkRemainingOrders.Size = new Size(202, 13);
      lnkRemainingOrders.TabIndex = 10;
      lnkRemainingOrders.Text = TextLookup.Get(-690302510);
      lnkRemainingOrders.Click += new EventHandler(RemainingOrders_Click);
      // 
      // lblRemainingTitle
      // 
      lblRemainingTitle.AutoSize = true;
      lblRemainingTitle.Location = new Point(2, 21);
      lblRemainingTitle.Name = TextLookup.Get(-690244047);
      lblRemainingTitle.Size = new Size(97, 13);
      lblRemainingTitle.TabIndex = 6;
      lblRemainingTitle.Text = TextLookup.Get(-690301405);
      // 
      // pnlSalesOrderFilter
      // 
      pnlSalesOrderFilter.BackColor = Color.FromArgb(230, 230, 230);
      pnlSalesOrderFilter.BorderStyle = BorderStyle.FixedSingle;
      pnlSalesOrderFilter.Controls.Add(lnkSalesOrderValues);
      pnlSalesOrderFilter.Controls.Add(lblSalesTitle);
      pnlSalesOrderFilter.Controls.Add(lnkSalesDespatch);
      pnlSalesOrderFilter.Controls.Add(lnkOpenSalesOrders);
      pnlSalesOrderFilter.Controls.Add(lblSalesHistory);
      pnlSalesOrderFilter.Controls.Add(lnkCustomerSales);
      pnlSalesOrderFilter.Location = new Point(3, 18);
      pnlSalesOrderFilter.Name = TextLookup.Get(-690301429);
      pnlSalesOrderFilter.Size = new Size(248, 242);
      pnlSalesOrderFilter.TabIndex = 25;
      pnlSalesOrderFilter.Visible = false;
      // 
      // lnkSalesOrderValues
      // 
      lnkSalesOrderValues.AutoSize = true;
      lnkSalesOrderValues.Cursor = Cursors.Hand;
      lnkSalesOrderValues.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkSalesOrderValues.ForeColor = Color.Blue;
      lnkSalesOrderValues.Location = new Point(26, 55);
      lnkSalesOrderValues.Name = TextLookup.Get(-690301317);
      lnkSalesOrderValues.Size = new Size(132, 13);
      lnkSalesOrderValues.TabIndex = 13;
      lnkSalesOrderValues.Text = TextLookup.Get(-690301337);
      lnkSalesOrderValues.Click += new EventHandler(SalesOrderValues_Click);
      // 
      // lblSalesTitle
      // 
      lblSalesTitle.AutoSize = true;
      lblSalesTitle.Location = new Point(9, 21);
      lblSalesTitle.Name = TextLookup.Get(-690244665);
      lblSalesTitle.Size = new Size(60, 13);
      lblSalesTitle.TabIndex = 12;
      lblSalesTitle.Text = TextLookup.Get(-690301370);
      // 
      // lnkSalesDespatch
      // 
      lnkSalesDespatch.AutoSize = true;
      lnkSalesDespatch.Cursor = Cursors.Hand;
      lnkSalesDespatch.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkSalesDespatch.ForeColor = Color.Blue;
      lnkSalesDespatch.Location = new Point(26, 168);
      lnkSalesDespatch.Name = TextLookup.Get(-690301259);
      lnkSalesDespatch.Size = new Size(157, 13);
      lnkSalesDespatch.TabIndex = 11;
      lnkSalesDespatch.Text = TextLookup.Get(-690301281);
      lnkSalesDespatch.Click += new EventHandler(SalesDespatch_Click);
      // 
      // lnkOpenSalesOrders
      // 
      lnkOpenSalesOrders.AutoSize = true;
      lnkOpenSalesOrders.Cursor = Cursors.Hand;
      lnkOpenSalesOrders.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkOpenSalesOrders.ForeColor = Color.Blue;
      lnkOpenSalesOrders.Location = new Point(26, 137);
      lnkOpenSalesOrders.Name = TextLookup.Get(-690301195);
      lnkOpenSalesOrders.Size = new Size(166, 13);
      lnkOpenSalesOrders.TabIndex = 10;
      lnkOpenSalesOrders.Text = TextLookup.Get(-690301218);
      lnkOpenSalesOrders.Click += new EventHandler(OpenSalesOrders_Click);
      // 
      // lblSalesHistory
      // 
      lblSalesHistory.AutoSize = true;
      lblSalesHistory.Location = new Point(9, 103);
      lblSalesHistory.Name = TextLookup.Get(-690236228);
      lblSalesHistory.Size = new Size(104, 13);
      lblSalesHistory.TabIndex = 6;
      lblSalesHistory.Text = TextLookup.Get(-690301131);
      // 
      // lnkCustomerSales
      // 
      lnkCustomerSales.AutoSize = true;
      lnkCustomerSales.Cursor = Cursors.Hand;
      lnkCustomerSales.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkCustomerSales.ForeColor = Color.Blue;
      lnkCustomerSales.Location = new Point(26, 197);
      lnkCustomerSales.Name = TextLookup.Get(-690301156);
      lnkCustomerSales.Size = new Size(147, 13);
      lnkCustomerSales.TabIndex = 7;
      lnkCustomerSales.Text = TextLookup.Get(-690301179);
      lnkCustomerSales.Click += new EventHandler(CustomerSales_Click);
      // 
      // pnlM4Select
      // 
      pnlM4Select.BackColor = Color.FromArgb(230, 230, 230);
      pnlM4Select.BorderStyle = BorderStyle.FixedSingle;
      pnlM4Select.Controls.Add(lnkRecords);
      pnlM4Select.Controls.Add(lnkInternalSalesRequirements);
      pnlM4Select.Controls.Add(lnkInternalWhRequirements);
      pnlM4Select.Controls.Add(lblInternal);
      pnlM4Select.Controls.Add(lblTrade);
      pnlM4Select.Controls.Add(lnkWhRequirements);
      pnlM4Select.Controls.Add(lblStockTitle);
      pnlM4Select.Controls.Add(lnkSalesRequirements);
      pnlM4Select.Location = new Point(520, 18);
      pnlM4Select.Name = TextLookup.Get(-690301084);
      pnlM4Select.Size = new Size(248, 242);
      pnlM4Select.TabIndex = 28;
      pnlM4Select.Visible = false;
      // 
      // lnkRecords
      // 
      lnkRecords.AutoSize = true;
      lnkRecords.Cursor = Cursors.Hand;
      lnkRecords.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkRecords.ForeColor = Color.Blue;
      lnkRecords.Location = new Point(53, 98);
      lnkRecords.Name = TextLookup.Get(-690301103);
      lnkRecords.Size = new Size(94, 13);
      lnkRecords.TabIndex = 15;
      lnkRecords.Text = TextLookup.Get(-690300993);
      lnkRecords.Click += new EventHandler(OpenRecords_Click);
      // 
      // lnkInternalSalesRequirements
      // 
      lnkInternalSalesRequirements.AutoSize = true;
      lnkInternalSalesRequirements.Cursor = Cursors.Hand;
      lnkInternalSalesRequirements.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkInternalSalesRequirements.ForeColor = Color.Blue;
      lnkInternalSalesRequirements.Location = new Point(53, 191);
      lnkInternalSalesRequirements.Name = TextLookup.Get(-690301017);
      lnkInternalSalesRequirements.Size = new Size(92, 13);
      lnkInternalSalesRequirements.TabIndex = 14;
      lnkInternalSalesRequirements.Text = TextLookup.Get(-690301043);
      lnkInternalSalesRequirements.Click += new EventHandler(SalesRequirements_Click);
      // 
      // lnkInternalWhRequirements
      // 
      lnkInternalWhRequirements.AutoSize = true;
      lnkInternalWhRequirements.Cursor = Cursors.Hand;
      lnkInternalWhRequirements.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkInternalWhRequirements.ForeColor = Color.Blue;
      lnkInternalWhRequirements.Location = new Point(53, 168);
      lnkInternalWhRequirements.Name = TextLookup.Get(-690300939);
      lnkInternalWhRequirements.Size = new Size(100, 13);
      lnkInternalWhRequirements.TabIndex = 13;
      lnkInternalWhRequirements.Text = TextLookup.Get(-690300962);
      lnkInternalWhRequirements.Click += new EventHandler(WhRequirements_Click);
      // 
      // lblInternal
      // 
      lblInternal.AutoSize = true;
      lblInternal.Location = new Point(37, 149);
      lblInternal.Name = TextLookup.Get(-690246460);
      lblInternal.Size = new Size(59, 13);
      lblInternal.TabIndex = 12;
      lblInternal.Text = TextLookup.Get(-690300988);
      // 
      // lblTrade
      // 
      lblTrade.AutoSize = true;
      lblTrade.Location = new Point(37, 55);
      lblTrade.Name = TextLookup.Get(-690244765);
      lblTrade.Size = new Size(66, 13);
      lblTrade.TabIndex = 11;
      lblTrade.Text = TextLookup.Get(-690301901);
      // 
      // lnkWhRequirements
      // 
      lnkWhRequirements.AutoSize = true;
      lnkWhRequirements.Cursor = Cursors.Hand;
      lnkWhRequirements.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkWhRequirements.ForeColor = Color.Blue;
      lnkWhRequirements.Location = new Point(53, 75);
      lnkWhRequirements.Name = TextLookup.Get(-690301918);
      lnkWhRequirements.Size = new Size(123, 13);
      lnkWhRequirements.TabIndex = 10;
      lnkWhRequirements.Text = TextLookup.Get(-690301946);
      lnkWhRequirements.Click += new EventHandler(WhRequirements_Click);
      // 
      // lblStockTitle
      // 
      lblStockTitle.AutoSize = true;
      lblStockTitle.Location = new Point(3, 21);
      lblStockTitle.Name = TextLookup.Get(-690301849);
      lblStockTitle.Size = new Size(55, 13);
      lblStockTitle.TabIndex = 6;
      lblStockTitle.Text = TextLookup.Get(-690301863);
      // 
      // lnkSalesRequirements
      // 
      lnkSalesRequirements.AutoSize = true;
      lnkSalesRequirements.Cursor = Cursors.Hand;
      lnkSalesRequirements.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
      lnkSalesRequirements.ForeColor = Color.Blue;
      lnkSalesRequirements.Location = new Point(53, 121);
      lnkSalesRequirements.Name = TextLookup.Get(-690301879);
      lnkSalesRequirements.Size = new Size(92, 13);
      lnkSalesRequirements.TabIndex = 7;
      lnkSalesRequirements.Text = TextLookup.Get(-690301043);
      lnkSalesRequirements.Click += new EventHandler(SalesRequirements_Click);
      // 
      // lblSideTitle
      // 
      lblSideTitle.AutoSize = true;
      lblSideTitle.ForeColor = Color.White;
      lblSideTitle.Location = new Point(3, 4);
      lblSideTitle.Name = TextLookup.Get(-690245861);
      lblSideTitle.Size = new Size(44, 13);
      lblSideTitle.TabIndex = 10;
      lblSideTitle.Text = TextLookup.Get(-690301776);
      // 
      // pnlFromDate
      // 
      pnlFromDate.Controls.Add(fromLbl);
      pnlFromDate.Controls.Add(fromDt);
      pnlFromDate.Location = new Point(3, 37);
      pnlFromDate.Name = TextLookup.Get(-690301790);
      pnlFromDate.Size = new Size(246, 34);
      pnlFromDate.TabIndex = 25;
      // 
      // fromLbl
      // 
      fromLbl.AutoSize = true;
      fromLbl.Location = new Point(3, 0);
      fromLbl.Name = TextLookup.Get(-690246496);
      fromLbl.Size = new Size(55, 13);
      fromLbl.TabIndex = 1;
      fromLbl.Text = TextLookup.Get(-690301809);
      // 
      // fromDt
      // 
      fromDt.Location = new Point(6, 14);
      fromDt.Name = TextLookup.Get(-690301698);
      fromDt.Size = new Size(237, 20);
      fromDt.TabIndex = 0;
      // 
      // pnlThruDate
      // 
      pnlThruDate.Controls.Add(thruLbl);
      pnlThruDate.Controls.Add(thruDt);
      pnlThruDate.Location = new Point(256, 37);
      pnlThruDate.Name = TextLookup.Get(-690240564);
      pnlThruDate.Size = new Size(246, 34);
      pnlThruDate.TabIndex = 26;
      // 
      // thruLbl
      // 
      thruLbl.AutoSize = true;
      thruLbl.Location = new Point(3, 0);
      thruLbl.Name = TextLookup.Get(-690236219);
      thruLbl.Size = new Size(52, 13);
      thruLbl.TabIndex = 1;
      thruLbl.Text = TextLookup.Get(-690301717);
      // 
      // thruDt
      // 
      thruDt.Location = new Point(6, 14);
      thruDt.Name = TextLookup.Get(-690241533);
      thruDt.Size = new Size(237, 20);
      thruDt.TabIndex = 0;
      // 
      // runReport
      // 
      runReport.Location = new Point(505, 46);
      runReport.Name = TextLookup.Get(-690301732);
      runReport.Size = new Size(129, 27);
      runReport.TabIndex = 27;
      runReport.Text = TextLookup.Get(-690301750);
      runReport.UseVisualStyleBackColor = true;
      runReport.Click += new EventHandler(RunReport_Click);
      // 
      // gridCheck
      // 
      gridCheck.Checked = true;
      gridCheck.CheckState = CheckState.Checked;
      gridCheck.Location = new Point(640, 51);
      gridCheck.Name = TextLookup.Get(-690301644);
      gridCheck.Size = new Size(190, 21);
      gridCheck.TabIndex = 28;
      gridCheck.Text = TextLookup.Get(-690301669);
      gridCheck.UseVisualStyleBackColor = true;
      gridCheck.CheckedChanged += new EventHandler(GridCheck_CheckedChanged);
      // 
      // summaryTextBox
      // 
      summaryTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      summaryTextBox.Location = new Point(10, 396);
      summaryTextBox.Multiline = true;
      summaryTextBox.Name = TextLookup.Get(-690301582);
      summaryTextBox.Size = new Size(300, 88);
      summaryTextBox.TabIndex = 29;
      // 
      // gridToggle
      // 
      gridToggle.Font = new Font(TextLookup.Get(-690244811), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
      gridToggle.Location = new Point(858, 42);
      gridToggle.Name = TextLookup.Get(-690301596);
      gridToggle.Size = new Size(21, 30);
      gridToggle.TabIndex = 30;
      gridToggle.Text = TextLookup.Get(-690257168);
      gridToggle.UseVisualStyleBackColor = true;
      gridToggle.Visible = false;
      gridToggle.Click += new EventHandler(GroupToggle_Click);
      // 
      // saveButton
      // 
      saveButton.BackColor = Color.White;
      saveButton.Image = ImageResources.DeleteImage();
      saveButton.Location = new Point(2, 149);
      saveButton.Name = TextLookup.Get(-690240544);
      saveButton.Size = new Size(44, 44);
      saveButton.TabIndex = 32;
      saveButton.UseVisualStyleBackColor = false;
      saveButton.Visible = false;
      saveButton.Click += new EventHandler(SaveButton_Click);
      // 
      // mailButton
      // 
      mailButton.BackColor = Color.White;
      mailButton.Enabled = false;
      mailButton.Image = ImageResources.ExportSelectionImage();
      mailButton.Location = new Point(2, 101);
      mailButton.Name = TextLookup.Get(-690235257);
      mailButton.Size = new Size(44, 44);
      mailButton.TabIndex = 22;
      mailButton.UseVisualStyleBackColor = false;
      mailButton.Click += new EventHandler(Export_Click);
      // 
      // exportButton
      // 
      exportButton.BackColor = Color.White;
      exportButton.Enabled = false;
      exportButton.Image = ImageResources.ExportImage();
      exportButton.Location = new Point(2, 53);
      exportButton.Name = TextLookup.Get(-690235222);
      exportButton.Size = new Size(44, 44);
      exportButton.TabIndex = 20;
      exportButton.UseVisualStyleBackColor = false;
      exportButton.Click += new EventHandler(Export_Click);
      // 
      // printButton
      // 
      printButton.BackColor = Color.White;
      printButton.Image = ImageResources.PrintImage();
      printButton.Location = new Point(2, 5);
      printButton.Name = TextLookup.Get(-690235317);
      printButton.Size = new Size(44, 44);
      printButton.TabIndex = 21;
      printButton.UseVisualStyleBackColor = false;
      printButton.Click += new EventHandler(PrintButton_Click);
      // 
      // backButton
      // 
      backButton.BackColor = Color.White;
      backButton.Font = new Font(TextLookup.Get(-690244811), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      backButton.ForeColor = Color.White;
      backButton.Image = ImageResources.BackImage();
      backButton.Location = new Point(10, 3);
      backButton.Name = TextLookup.Get(-690243982);
      backButton.Size = new Size(36, 29);
      backButton.TabIndex = 80;
      backButton.TextAlign = ContentAlignment.MiddleLeft;
      backButton.UseVisualStyleBackColor = false;
      backButton.VisibleChanged += new EventHandler(BackButton_VisibleChanged);
      backButton.Click += new EventHandler(Back_Click);
      // 
      // totalLbl
      // 
      totalLbl.AutoSize = true;
      totalLbl.BackColor = Color.FromArgb(72, 138, 199);
      totalLbl.BorderStyle = BorderStyle.FixedSingle;
      totalLbl.Font = new Font(TextLookup.Get(-690244811), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      totalLbl.ForeColor = Color.White;
      totalLbl.Location = new Point(93, 4);
      totalLbl.Name = TextLookup.Get(-690240523);
      totalLbl.Padding = new Padding(5);
      totalLbl.Size = new Size(12, 27);
      totalLbl.TabIndex = 84;
      totalLbl.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // menuButton
      // 
      menuButton.BackColor = Color.White;
      menuButton.Image = ImageResources.MenuImage();
      menuButton.Location = new Point(48, 3);
      menuButton.Name = TextLookup.Get(-690253295);
      menuButton.Size = new Size(42, 29);
      menuButton.TabIndex = 103;
      menuButton.UseVisualStyleBackColor = false;
      menuButton.Click += new EventHandler(MenuButton_Click);
      // 
      // contextMenu
      // 
      contextMenu.Items.AddRange(new ToolStripItem[] { toolStripSeparator1, exportMenuItem, mailMenuItem });
      contextMenu.Name = TextLookup.Get(-690253271);
      contextMenu.Size = new Size(144, 54);
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = TextLookup.Get(-690234621);
      toolStripSeparator1.Size = new Size(140, 6);
      // 
      // exportMenuItem
      // 
      exportMenuItem.Enabled = false;
      exportMenuItem.Name = TextLookup.Get(-690234521);
      exportMenuItem.Size = new Size(143, 22);
      exportMenuItem.Text = TextLookup.Get(-690234536);
      exportMenuItem.Click += new EventHandler(ExportMenuItem_Click);
      // 
      // mailMenuItem
      // 
      mailMenuItem.Enabled = false;
      mailMenuItem.Name = TextLookup.Get(-690234548);
      mailMenuItem.Size = new Size(143, 22);
      mailMenuItem.Text = TextLookup.Get(-690234442);
      mailMenuItem.Click += new EventHandler(MailMenuItem_Click);
      // 
      // pnlHeader
      // 
      pnlHeader.Controls.Add(backButton);
      pnlHeader.Controls.Add(pnlFromDate);
      pnlHeader.Controls.Add(runReport);
      pnlHeader.Controls.Add(pnlThruDate);
      pnlHeader.Controls.Add(menuButton);
      pnlHeader.Controls.Add(gridCheck);
      pnlHeader.Controls.Add(totalLbl);
      pnlHeader.Controls.Add(gridToggle);
      pnlHeader.Location = new Point(0, 0);
      pnlHeader.Name = TextLookup.Get(-690301612);
      pnlHeader.Size = new Size(977, 73);
      pnlHeader.TabIndex = 104;
      pnlHeader.Visible = false;
      // 
      // pnlTools
      // 
      pnlTools.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      pnlTools.Controls.Add(printButton);
      pnlTools.Controls.Add(exportButton);
      pnlTools.Controls.Add(mailButton);
      pnlTools.Controls.Add(saveButton);
      pnlTools.Location = new Point(1169, 67);
      pnlTools.Name = TextLookup.Get(-690234979);
      pnlTools.Size = new Size(47, 226);
      pnlTools.TabIndex = 105;
      pnlTools.Visible = false;
      // 
      // siteButton
      // 
      siteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      siteButton.AutoSize = true;
      siteButton.BackColor = Color.White;
      siteButton.Image = ImageResources.SiteImage();
      siteButton.ImageAlign = ContentAlignment.BottomLeft;
      siteButton.Location = new Point(330, 450);
      siteButton.Name = TextLookup.Get(-690243997);
      siteButton.Size = new Size(88, 31);
      siteButton.TabIndex = 117;
      siteButton.TextAlign = ContentAlignment.MiddleRight;
      siteButton.UseVisualStyleBackColor = false;
      siteButton.Visible = false;
      siteButton.Click += new EventHandler(SiteButton_Click);
      // 
      // ContextMenu4
      // 
      ContextMenu4.Items.AddRange(new ToolStripItem[] { gridToCsv });
      ContextMenu4.Name = TextLookup.Get(-690301629);
      ContextMenu4.Size = new Size(300, 26);
      // 
      // gridToCsv
      // 
      gridToCsv.Name = TextLookup.Get(-690301515);
      gridToCsv.Size = new Size(299, 22);
      gridToCsv.Text = TextLookup.Get(-690301446);
      // 
      // ReportPanel
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(siteButton);
      Controls.Add(pnlTools);
      Controls.Add(pnlHeader);
      Controls.Add(summaryTextBox);
      Controls.Add(pnlSide);
      Controls.Add(gv);
      Name = TextLookup.Get(-690239463);
      Size = new Size(1216, 479);
      Load += new EventHandler(ReportPanel_Load);
      ((ISupportInitialize)(gv)).EndInit();
      pnlSide.ResumeLayout(false);
      pnlSide.PerformLayout();
      pnlHistoricalShowBy.ResumeLayout(false);
      pnlHistoricalShowBy.PerformLayout();
      pnlSalesOrderDisplayBy.ResumeLayout(false);
      pnlSalesOrderDisplayBy.PerformLayout();
      pnlWhRequirements.ResumeLayout(false);
      pnlWhRequirements.PerformLayout();
      pnlSalesOrderFilter.ResumeLayout(false);
      pnlSalesOrderFilter.PerformLayout();
      pnlM4Select.ResumeLayout(false);
      pnlM4Select.PerformLayout();
      pnlFromDate.ResumeLayout(false);
      pnlFromDate.PerformLayout();
      pnlThruDate.ResumeLayout(false);
      pnlThruDate.PerformLayout();
      contextMenu.ResumeLayout(false);
      pnlHeader.ResumeLayout(false);
      pnlHeader.PerformLayout();
      pnlTools.ResumeLayout(false);
      ContextMenu4.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }
}
