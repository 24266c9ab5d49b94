using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The reports page (ReportPanel) in its categories, and the price table (TransactionPanel) it opens.
public class ReportTests : ProgramTest
{
    private readonly MainForm form = StartMainForm();

    public ReportTests()
    {
        Execute("INSERT INTO customerAddress (id, name, groupCode, rate) VALUES (1, 'Acme Ltd', '', 1), (2, 'US Corp', 'USD', 2), (3, 'Nordic AB', '', 1)");
        Execute("INSERT INTO supplierAddress (id, name, code, groupCode, rate) VALUES (1, 'Parts Inc', 'PINC', '', 1), (2, 'Yankee Supply', 'YANK', 'USD', 5)");
        Execute("INSERT INTO drawings (drw_id, drw_number, drw_revision, drw_name, drw_category, drw_make, drw_makeType, drw_leadDays, drw_minStock, drw_costPrice) VALUES (1001, 'P-100', 'A', 'Bolt', 'Hardware', 0, 'Buy', '5', 10, 2), (1002, 'P-200', '', 'Bracket', 'Hardware', 0, 'Buy', '14', 0, 10), (1003, 'A-300', 'B', 'Assembly', 'FG', 1, 'Make', '7', 5, 50), (1004, 'S-400', '', 'Coated plate', 'Sheet', 1, 'Sub', '', 0, 8), (1005, 'P-500', '', 'Washer', 'Hardware', 0, '', '3', 3, 0.1)");
        Execute("INSERT INTO partSuppliers (psu_drawing, psu_supplier, psu_partNumber, psu_preferred) VALUES (1001, 1, 'PI-100', 1), (1002, 2, 'Y-200', 1)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master, itm_location, itm_quantityOnProperStock, itm_allocated, itm_quantityCovered) VALUES (1001, 1, 'A1', 2, 3, 1), (1002, 1, 'B2', 4, 0, 0), (1003, 1, 'C3', 1, 2, 5), (1004, 1, 'D4', -2, 0, 0), (1005, 1, 'A2', 0, 0, 0), (1001, 2, 'X9', 7, 0, 0)");
        Execute("INSERT INTO jobs (job_label, job_drawing, job_masterCompany, job_qty, job_produced, job_scrapped, job_status) VALUES ('J1', 1003, 1, 10, 4, 1, 2), ('J2', 1003, 2, 8, 0, 0, 1)");
        Execute("INSERT INTO soheaders (so_id, so_customer, so_date, so_dueDate, so_masterCompany) VALUES (1, 1, '2024-05-20', '2024-06-15', 1), (2, 2, '2024-06-01', NULL, 1), (3, 3, '2024-06-05', '2024-06-20', 2), (5, 1, '2000-06-01', NULL, 1)");
        Execute("INSERT INTO soitems (soi_id, soi_orderId, soi_drawing, soi_qty, soi_delivered, soi_price, soi_dueDate) VALUES (1, 1, 1001, 10, 7, 3, NULL), (2, 1, 1003, 2, 2, 100, NULL), (3, 2, 1002, 8, 5, 20, NULL), (4, 3, 1001, 4, 0, 3, NULL), (5, 5, 1005, 100, 0, 0.2, '2049-01-01')");
        Execute("INSERT INTO despatches (dsp_id, dsp_orderId, dsp_seq, dsp_date, dsp_invoiceId, dsp_invoiceDate, dsp_invoiceDueDate, dsp_invoiceOpen, dsp_masterCompany) VALUES (1, 1, 1, '2024-05-25', 5001, '2024-05-26', '2024-06-25', 1, 1), (2, 1, 2, '2024-06-03', 5002, '2024-06-04', '2024-07-04', 0, 1), (3, 2, 1, '2024-06-10', 5003, '2024-06-10', '2024-07-10', 1, 1), (4, 3, 1, '2024-06-06', 6001, '2024-06-07', '2024-06-30', 1, 2), (5, 1, 3, '2024-06-12', 5004, '2024-06-12', NULL, 1, 1)");
        Execute("INSERT INTO despatchLines (dsl_despatchId, dsl_orderItem, dsl_qty) VALUES (1, 1, 4), (2, 1, 3), (2, 2, 2), (3, 3, 5), (4, 4, 1)");
        AppData.NotifyDataChanged();
    }

    private ReportPanel Open(string entry)
    {
        Navigate(form, entry);
        Pump(300);
        return Find<ReportPanel>(form, delegate (ReportPanel p) { return p.Visible; });
    }

    private static DataGridView Grid(ReportPanel page)
    {
        return Field<DataGridView>(page, "gv");
    }

    // A link of the page's side panel, clicked.
    private static void Link(ReportPanel page, string name)
    {
        Click(Field<Label>(page, name));
        Pump(300);
    }

    // The report again for these dates, with the page's Run button.
    private static void Run(ReportPanel page, string from, string thru)
    {
        Field<DateTimePicker>(page, "fromDt").Value = DateTime.Parse(from);
        Field<DateTimePicker>(page, "thruDt").Value = DateTime.Parse(thru);
        Field<Button>(page, "runReport").PerformClick();
        Pump(300);
    }

    private static void CellClick(ReportPanel page, int column, int row)
    {
        typeof(ReportPanel).GetMethod("Gv_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, new DataGridViewCellEventArgs(column, row) });
        Pump(300);
    }

    // The grid's visible rows, each as its cells in these columns, "|" between the cells, dates as yyyy-MM-dd.
    private static string Rows(ReportPanel page, params int[] columns)
    {
        DataGridView grid = Grid(page);
        List<string> rows = new List<string>();
        for (int row = 0; row < grid.RowCount; row++)
        {
            if (!grid.Rows[row].Visible)
            {
                continue;
            }
            List<string> cells = new List<string>();
            foreach (int column in columns)
            {
                object value = grid[column, row].Value;
                cells.Add(value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd") : string.Concat(value));
            }
            rows.Add(string.Join("|", cells));
        }
        return string.Join("\n", rows);
    }

    private static string Summary(ReportPanel page)
    {
        return Field<TextBox>(page, "summaryTextBox").Text;
    }

    // A date as the finance reports show it.
    private static string Day(string date)
    {
        return DateTime.Parse(date).ToShortDateString();
    }

    [Fact]
    public void ReorderListsShowTheShortfallOfEachKindWithoutTheCoveredRows()
    {
        ReportPanel page = Open("Reports: stock requirements");
        Link(page, "lnkWhRequirements");
        Assert.Equal("P-100 [A]|2|3|1|0|10|10\nP-500|0|0|0|0|3|3", Rows(page, 2, 10, 11, 12, 13, 14, 15));
        Field<CheckBox>(page, "gridCheck").Checked = false;
        Pump(300);
        Assert.Equal("P-100 [A]|11\nP-500|3", Rows(page, 2, 15));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkSalesRequirements");
        Assert.False(Field<CheckBox>(page, "gridCheck").Checked);
        Assert.Equal("P-100 [A]|-1|8\nP-500|0|3", Rows(page, 2, 13, 15));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkInternalWhRequirements");
        Assert.Equal("A-300 [B]|Make|1|2|5|5|1\nS-400|Sub|-2|0|0|0|2", Rows(page, 2, 4, 10, 11, 12, 14, 15));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkInternalSalesRequirements");
        Assert.Equal("A-300 [B]|4\nS-400|2", Rows(page, 2, 15));
    }

    [Fact]
    public void MarkedRowsOfTheReorderListStayMarkedAfterSavingAndReloading()
    {
        ReportPanel page = Open("Reports: stock requirements");
        Link(page, "lnkWhRequirements");
        Assert.False(page.HasPendingSave());
        CellClick(page, 19, 1);
        Assert.Equal("P-100 [A]|N\nP-500|Y", Rows(page, 2, 20));
        Assert.True(page.HasPendingSave());
        Field<Button>(page, "saveButton").PerformClick();
        Assert.False(page.HasPendingSave());
        Assert.Equal("0|9999999", Scalar("SELECT CONCAT_WS('|', (SELECT itm_mark FROM subParts WHERE itm_drawing=1001 AND itm_master=1), (SELECT itm_mark FROM subParts WHERE itm_drawing=1005 AND itm_master=1))"));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkWhRequirements");
        Assert.Equal("P-100 [A]|N\nP-500|Y", Rows(page, 2, 20));
        CellClick(page, 19, -1);
        Assert.Equal("P-100 [A]|Y\nP-500|Y", Rows(page, 2, 20));
        CellClick(page, 19, 1);
        Field<Button>(page, "saveButton").PerformClick();
        Assert.Equal("9999999|0", Scalar("SELECT CONCAT_WS('|', (SELECT itm_mark FROM subParts WHERE itm_drawing=1001 AND itm_master=1), (SELECT itm_mark FROM subParts WHERE itm_drawing=1005 AND itm_master=1))"));
    }

    [Fact]
    public void StockValueByGroupHasSubtotalsCollapsesAndCountsNegativeStockApart()
    {
        ReportPanel page = Open("Reports: warehouse");
        Link(page, "lnkRemainingByDate");
        Assert.Equal("-|FG |||50\n|A-300 [B]|1|50|50\n-|Hardware |||12\n|P-100 [A]|2|2|4\n|P-200|4|2|8\n-|Sheet |||0\n|S-400|-2|8|-16", Rows(page, 0, 2, 10, 16, 17));
        Assert.Equal("*", Grid(page)[18, 4].Value);
        Assert.Null(Grid(page)[18, 0].Value);
        Assert.Equal("Number of rows: 7\r\nTotal value: 62\r\nNote: 1 items with negative stock left out.\r\n* Converted from a foreign currency.", Summary(page));

        CellClick(page, 0, 2);
        Assert.Equal("-|FG \n|A-300 [B]\n+|Hardware \n-|Sheet \n|S-400", Rows(page, 0, 2));
        Button toggle = Field<Button>(page, "gridToggle");
        toggle.PerformClick();
        Assert.Equal("+|FG \n+|Hardware \n+|Sheet ", Rows(page, 0, 2));
        Assert.Equal("Expand all rows", toggle.Text);
        toggle.PerformClick();
        Assert.Equal(7, Rows(page, 2).Split('\n').Length);
        Assert.Equal("Collapse all rows", toggle.Text);
    }

    [Fact]
    public void WarehouseListsStockValueDespatchedItemsAndOpenOrdersOfTheSite()
    {
        ReportPanel page = Open("Reports: warehouse");
        Link(page, "lnkRemainingOrders");
        Assert.Equal("A-300 [B]|Make|FG|C3|1|50|50|\nP-100 [A]|Buy|Hardware|A1|2|2|4|\nP-200|Buy|Hardware|B2|4|2|8|*\nS-400|Sub|Sheet|D4|-2|8|-16|", Rows(page, 2, 4, 5, 8, 10, 16, 17, 18));
        Assert.Equal("Number of rows: 4\r\nTotal value: 62\r\nNote: 1 items with negative stock left out.\r\n* Converted from a foreign currency.", Summary(page));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkDespatchedHistory");
        Assert.Equal(DateTime.Now.AddYears(-1).Date, Field<DateTimePicker>(page, "fromDt").Value.Date);
        Run(page, "2024-06-01", "2024-06-10");
        Assert.Equal("A-300 [B]|Make|FG|MC|2|50|100|\nP-100 [A]|Buy|Hardware|MC|3|2|6|\nP-200|Buy|Hardware|MC|5|2|10|*", Rows(page, 2, 4, 5, 8, 10, 16, 17, 18));
        Assert.Equal("Number of rows: 3\r\nTotal value at cost: 116\r\n* Converted from a foreign currency.", Summary(page));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkAllOpenOrders");
        Assert.Equal("P-100 [A]|Hardware|MC|5|3|2|6|\nP-200|Hardware|MC|14|3|2|6|*\nP-500|Hardware|MC|3|100|0.1|10|", Rows(page, 2, 5, 8, 9, 10, 16, 17, 18));
        Assert.Equal("Number of rows: 3\r\nTotal value at cost: 22\r\n* Converted from a foreign currency.", Summary(page));
    }

    [Fact]
    public void SalesReportsForADateRangeConvertForeignCurrencyByTheCustomersRate()
    {
        ReportPanel page = Open("Reports: sales");
        Link(page, "lnkSalesDespatch");
        Run(page, "2024-06-01", "2024-06-10");
        Assert.Equal("0001|Acme Ltd|2024-05-20|2024-06-15|2024-06-03|P-100|3|10|3|\n0001|Acme Ltd|2024-05-20|2024-06-15|2024-06-03|A-300|100|2|2|\n0002|US Corp|2024-06-01||2024-06-10|P-200|10|8|5|*\n0003|Nordic AB|2024-06-05|2024-06-20|2024-06-06|P-100|3|4|1|", Rows(page, 0, 1, 2, 3, 4, 5, 7, 8, 9, 10));
        Assert.Equal("Number of rows: 4\r\nTotal value: 322\r\n* Converted from a foreign currency.", Summary(page));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkCustomerSales");
        Run(page, "2024-06-01", "2024-06-10");
        Assert.Equal("Acme Ltd|209\nUS Corp|50\nNordic AB|3", Rows(page, 0, 1));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkSalesOrderValues");
        Run(page, "2024-06-01", "2024-06-10");
        Assert.Equal("0002|2024-06-01|US Corp|80|*\n0003|2024-06-05|Nordic AB|12|", Rows(page, 1, 2, 3, 4, 5));
        Assert.Equal("Total value of the listed rows: 92\r\n* Order values in a foreign currency have been converted.", Summary(page));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkOpenSalesOrders");
        Assert.Equal("0001|Acme Ltd|2024-05-20|2024-06-15|P-100|3|10|7|\n0003|Nordic AB|2024-06-05|2024-06-20|P-100|3|4|0|\n0005|Acme Ltd|||P-500|0.2|100|0|\n0002|US Corp|2024-06-01||P-200|10|8|5|*", Rows(page, 0, 1, 2, 3, 4, 6, 7, 8, 9));
        Assert.Equal("Open order lines: 4\r\nTotal value: 142\r\n* Converted from a foreign currency.", Summary(page));
    }

    [Fact]
    public void AFromDateAfterTheThruDateIsSetToTheThruDate()
    {
        ReportPanel page = Open("Reports: sales");
        Link(page, "lnkSalesDespatch");
        Run(page, "2024-06-20", "2024-06-10");
        Assert.Equal(DateTime.Parse("2024-06-10"), Field<DateTimePicker>(page, "fromDt").Value);
        Assert.Equal("0002|2024-06-10", Rows(page, 0, 4));
    }

    [Fact]
    public void FinanceReportsListInvoicesDueDatesAndDeliveryNotes()
    {
        ReportPanel page = Open("Reports: finance");
        Link(page, "lnkDueDates");
        Assert.Equal(new DateTime(DateTime.Now.Year - 1, 1, 1), Field<DateTimePicker>(page, "fromDt").Value.Date);
        Run(page, "2024-06-01", "2024-07-31");
        Assert.Equal("5001|2024-05-26|" + Day("2024-06-25") + "|12\n6001|2024-06-07|" + Day("2024-06-30") + "|3\n5003|2024-06-10|" + Day("2024-07-10") + "|50\n5004|2024-06-12||0", Rows(page, 1, 2, 3, 5));
        Assert.Equal("Total of unpaid invoices: 65.00\r\nUnpaid invoices due within the selected dates are listed, those without a due date at the end.", Summary(page));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkInvoices");
        Run(page, "2024-06-01", "2024-06-30");
        Assert.Equal("5002|" + Day("2024-06-04") + "|" + Day("2024-07-04") + "|Acme Ltd|209|Paid\n6001|" + Day("2024-06-07") + "|" + Day("2024-06-30") + "|Nordic AB|3|\n5003|" + Day("2024-06-10") + "|" + Day("2024-07-10") + "|US Corp|50|\n5004|" + Day("2024-06-12") + "||Acme Ltd|0|", Rows(page, 1, 2, 3, 4, 5, 6));
        Assert.True(Grid(page).Columns[6].Visible);
        Assert.Equal("Total value of the listed rows: 262.00", Summary(page));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkDocuments");
        Run(page, "2024-06-01", "2024-06-30");
        List<string> notes = new List<string>(Rows(page, 1, 2, 3, 4, 5).Split('\n'));
        notes.Sort();
        Assert.Equal("2|0001-002|2024-06-03|Acme Ltd|209\n3|0002-001|2024-06-10|US Corp|50\n4|0003-001|2024-06-06|Nordic AB|3\n5|0001-003|2024-06-12|Acme Ltd|0", string.Join("\n", notes));
        Assert.Equal("Total value of the despatch notes in the period: 262.00", Summary(page));

        Field<Button>(page, "backButton").PerformClick();
        Link(page, "lnkReferencedDocuments");
        Run(page, "2024-06-04", "2024-06-07");
        notes = new List<string>(Rows(page, 1, 2, 3, 4, 5, 6).Split('\n'));
        notes.Sort();
        Assert.Equal("2|0001-002|5002|2024-06-04|Acme Ltd|209\n4|0003-001|6001|2024-06-07|Nordic AB|3", string.Join("\n", notes));
    }

    [Fact]
    public void InMultiCompanyModeTheReportsShowTheActiveSiteNamedOnItsButton()
    {
        Execute("UPDATE sites SET name='Branch', code='BR' WHERE site_id=2");
        AppData.LoadCurrentCompany();
        ReportPanel page = Open("Reports: sales");
        Button site = Field<Button>(page, "siteButton");
        Assert.True(site.Visible);
        Assert.Equal("MC", site.Text);
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            site.PerformClick();
            Assert.Equal(new[] { "The report shows this site only." }, dialogs.Texts);
        }
        Link(page, "lnkCustomerSales");
        Run(page, "2024-06-01", "2024-06-10");
        Assert.Equal("Acme Ltd|209\nUS Corp|50", Rows(page, 0, 1));

        page = Open("Reports: finance");
        Link(page, "lnkInvoices");
        Run(page, "2024-06-01", "2024-06-30");
        Assert.Equal("5002\n5003\n5004", Rows(page, 1));
    }

    [Fact]
    public void AReportIsExportedPrintedLeftAndRefreshedAfterItsRecords()
    {
        ReportPanel page = Open("Reports: warehouse");
        Link(page, "lnkRemainingOrders");
        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "report-export.csv");
        System.IO.File.Delete(file);
        using (DialogAnswerer dialogs = new DialogAnswerer(file))
        {
            Field<Button>(page, "exportButton").PerformClick();
        }
        string[] lines = System.IO.File.ReadAllLines(file);
        Assert.Contains("P-200,Bracket,Buy,Hardware,,B2,4,2.00,8.00,*", lines);
        Assert.Equal("miniMrp4 report", lines[lines.Length - 1]);

        int pages = 0;
        using (DialogAnswerer dialogs = new DialogAnswerer(new Action<Form>(delegate (Form preview)
        {
            System.Drawing.Printing.PrintDocument document = PrintedDocument(preview);
            System.Drawing.Printing.PreviewPrintController controller = new System.Drawing.Printing.PreviewPrintController();
            document.PrintController = controller;
            document.Print();
            pages = controller.GetPreviewPageInfo().Length;
            preview.Close();
        })))
        {
            Field<Button>(page, "printButton").PerformClick();
        }
        Assert.Equal(1, pages);

        Field<Button>(page, "backButton").PerformClick();
        Assert.Equal(0, Grid(page).RowCount);
        Assert.True(Field<Panel>(page, "pnlSide").Visible);
        Assert.False(Field<Panel>(page, "pnlTools").Visible);

        page = Open("Reports: sales");
        Link(page, "lnkSalesDespatch");
        Run(page, "2023-01-01", "2023-01-31");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(page, "printButton").PerformClick();
            Assert.Equal(new[] { "The report has no rows to print." }, dialogs.Texts);
        }

        page = Open("Reports: stock requirements");
        Link(page, "lnkRecords");
        RecordsView records = Find<RecordsView>(page, delegate (RecordsView r) { return true; });
        Assert.Same(page, records.Parent);
        Navigate(form, "Reports: sales");
        Assert.Equal(2, Field<int>(form, "activeTab"));
        Click(Field<Button>(records, "closeButton"));
        Pump(300);
        Assert.Equal(3, Field<int>(form, "activeTab"));
        Assert.Null(records.Parent);
    }

    private TransactionPanel OpenPriceTable(ReportPanel page, int row)
    {
        CellClick(page, 21, row);
        Pump(300);
        return Find<TransactionPanel>(page, delegate (TransactionPanel t) { return !t.IsDisposed; });
    }

    [Fact]
    public void ThePriceTableOfAnItemListsThisBatchsPricesAndTheOthers()
    {
        Execute("INSERT INTO hinnataulu (tunnus, asnimi_lah, asnimi_toim) VALUES (1003, 'A-300 prices', 'Assembly Works'), (1004, 'S-400 prices', 'Plate Works')");
        Execute("INSERT INTO dtara (tunnus, vientiera) VALUES (2, 2)");
        Execute("INSERT INTO hinnatauluhinta (hinnatauluhinta_tunn, vientiera_tunn, tuoteselaus, hinta_alv0, alennus, hekomm, skomentomuok, hinta_alv_yla) VALUES (1003, 1, 'Box', 25, 0, 0, 0, '2024-03-01'), (1003, 1, 'Old stock', 10, 0, 0, 1, '2000-01-01'), (1003, 1, 'Sale', 30, 5, 2, 2, NULL), (1003, 2, 'Branch box', 27, 0, 0, 0, NULL), (1003, 2, 'Branch sale', 40, 6, 4, 2, NULL), (1004, 2, 'Branch plate', 9, 0, 0, 0, NULL)");
        ReportPanel page = Open("Reports: stock requirements");
        Link(page, "lnkInternalWhRequirements");
        TransactionPanel prices = OpenPriceTable(page, 1);
        Assert.Equal("S-400 prices|Plate Works", Field<TextBox>(prices, "senderTextBox").Text + "|" + Field<TextBox>(prices, "sellerTextBox").Text);
        prices = OpenPriceTable(page, 0);
        Assert.Single(page.Controls.Find("bf", false));
        Assert.Equal("A-300 prices|Assembly Works", Field<TextBox>(prices, "senderTextBox").Text + "|" + Field<TextBox>(prices, "sellerTextBox").Text);
        DataGridView grid = Field<DataGridView>(prices, "priceGrid");
        string rows = string.Empty;
        for (int row = 0; row < grid.RowCount; row++)
        {
            object date = grid[3, row].Value;
            rows += (row > 0 ? "\n" : string.Empty) + string.Join("|", grid[1, row].Value, grid[2, row].Value, date is DateTime ? ((DateTime)date).ToString("yyyy-MM-dd") : string.Empty, grid[4, row].Value, grid[5, row].Value, grid[6, row].Value, grid[7, row].Value);
        }
        Assert.Equal("Box||2024-03-01|25|||\nOld stock|||10||0|Ei myytävissä\nSale|||30|5||(23)\nBranch box|2||27|||\nBranch sale|2||40|6|30|Realisaatio", rows);
        Assert.True(grid.Columns[2].Visible);
    }

    private static void AddPrice(TransactionPanel prices, string description, string price)
    {
        Field<TextBox>(prices, "descriptionTextBox").Text = description;
        Field<TextBox>(prices, "priceTextBox").Text = price;
        Field<Button>(prices, "addPriceButton").PerformClick();
        Pump(300);
    }

    [Fact]
    public void APriceIsAddedToTheItemsPriceTableUnlessItHasNoTextOrPrice()
    {
        ReportPanel page = Open("Reports: stock requirements");
        Link(page, "lnkInternalWhRequirements");
        TransactionPanel prices = OpenPriceTable(page, 1);
        Field<Button>(prices, "addProductButton").PerformClick();
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            AddPrice(prices, " ", "15");
            AddPrice(prices, "Plate kit", "0");
            Assert.Equal(new[] { "Tuote-/palveluseloste puuttuu", "Hintaa ei ole asetettu" }, dialogs.Texts);
        }
        Assert.Equal("0", Scalar("SELECT COUNT(*) FROM hinnatauluhinta"));
        AddPrice(prices, "Plate kit", "15");
        Assert.Equal("1004|1|Plate kit|15|2000-01-01", Scalar("SELECT CONCAT_WS('|', hinnatauluhinta_tunn, vientiera_tunn, tuoteselaus, hinta_alv0, hinta_alv_yla) FROM hinnatauluhinta"));
        Assert.Equal("S-400 Coated plate", Field<TextBox>(prices, "senderTextBox").Text);
        Assert.Equal("Plate kit", Field<DataGridView>(prices, "priceGrid")[1, 0].Value);

        Field<Button>(prices, "addProductButton").PerformClick();
        DateTimePicker start = Field<DateTimePicker>(prices, "startDatePicker");
        start.Value = new DateTime(2024, 9, 1);
        typeof(DateTimePicker).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(start, new object[] { EventArgs.Empty });
        AddPrice(prices, "Dated kit", "12");
        Assert.Equal("2024-09-01", Scalar("SELECT DATE_FORMAT(hinta_alv_yla, '%Y-%m-%d') FROM hinnatauluhinta WHERE tuoteselaus='Dated kit'"));
        Assert.Equal(2, Field<DataGridView>(prices, "priceGrid").RowCount);
    }

    [Fact]
    public void APriceRowOpensTheItemInTheBillOfMaterialsOfTheReportPage()
    {
        Execute("INSERT INTO hinnataulu (tunnus) VALUES (1003)");
        Execute("INSERT INTO hinnatauluhinta (tunnus, hinnatauluhinta_tunn, vientiera_tunn, tuoteselaus, hinta_alv0) VALUES (50, 1003, 1, 'Box', 4)");
        ReportPanel page = Open("Reports: stock requirements");
        Link(page, "lnkInternalWhRequirements");
        TransactionPanel prices = OpenPriceTable(page, 0);
        typeof(TransactionPanel).GetMethod("PriceGrid_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(prices, new object[] { null, new DataGridViewCellEventArgs(1, -1) });
        Assert.False(prices.IsDisposed);
        typeof(TransactionPanel).GetMethod("PriceGrid_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(prices, new object[] { null, new DataGridViewCellEventArgs(1, 0) });
        Pump(500);
        Assert.True(prices.IsDisposed);
        OrderGridControl bom = Find<OrderGridControl>(page, delegate (OrderGridControl o) { return true; });
        Assert.Same(page, bom.Parent);
        Assert.Equal("A-300", Field<TextBox>(bom, "textBox2").Text);
        Assert.Equal("4", Field<TextBox>(bom, "textBox4").Text);
    }
}
