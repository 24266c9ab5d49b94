using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The customer orders (RecordGridControl: open, closed and delivery notes) and the order editor
// (RecordManagerControl): list, open, create and edit, create and delete delivery notes, close and delete, print
// and export, the linked production orders, attachments and column widths.
public class CustomerOrderTests : ProgramTest
{
    private readonly MainForm form = StartMainForm();

    public CustomerOrderTests()
    {
        Execute("INSERT INTO customerAddress (id, name, code, adr1, adr2) VALUES (1, 'Acme Oy', 'AC', 'Main street 1', '00100 Helsinki'), (2, 'Beta Ltd', 'BE', 'Side road 2', 'Leeds')");
        Execute("INSERT INTO drawings (drw_id, drw_number, drw_name, drw_category, drw_salesPrice) VALUES (1001, 'A-100', 'Frame', 'Steel', 120), (1002, 'A-200', 'Bolt', 'Fasteners', 0.5), (1003, 'B-300', 'Cover', 'Steel', 35)");
        Execute("INSERT INTO pmStudies (pms_masterDrawing) VALUES (1001), (1002), (1003)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master, itm_location, itm_quantityOnProperStock) VALUES (1001, 1, 'R1', 5), (1002, 1, 'B7', 100), (1003, 1, 'C2', 10)");
        Execute("INSERT INTO soheaders (so_id, so_customer, so_ref, so_date, so_dueDate, so_subtotal, so_vatPercent, so_vatAmount) VALUES (1, 1, 'PO-77', '2026-01-05', '2026-01-20', 245, 24, 58.8), (2, 2, 'B-12', '2026-02-01', '2099-03-01', 140, 0, 0)");
        Execute("INSERT INTO soheaders (so_id, so_customer, so_ref, so_date, so_closed) VALUES (3, 1, 'Old one', '2025-05-05', 1)");
        Execute("INSERT INTO soitems (soi_id, soi_orderId, soi_drawing, soi_qty, soi_price, soi_delivered, soi_dueDate) VALUES (1, 1, 1001, 2, 120, 1, '2026-01-20'), (2, 1, 1002, 10, 0.5, 0, NULL), (3, 2, 1003, 4, 35, 0, NULL), (4, 3, 1001, 1, 100, 1, NULL)");
        Execute("INSERT INTO despatches (dsp_id, dsp_orderId, dsp_seq, dsp_date) VALUES (1, 1, 1, '2026-01-10')");
        Execute("INSERT INTO despatchLines (dsl_despatchId, dsl_orderItem, dsl_qty) VALUES (1, 1, 1)");
    }

    private static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    private static void Call(object owner, string method, params object[] arguments)
    {
        owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, arguments);
    }

    private RecordGridControl OpenList(string entry)
    {
        Navigate(form, entry);
        Pump(300);
        return Find<RecordGridControl>(form, delegate (RecordGridControl p) { return p.Visible; });
    }

    private static DataGridView Grid(Control owner)
    {
        return Field<DataGridView>(owner, owner is RecordGridControl ? "grid" : "mainGrid");
    }

    // Chooses a row of the list and clicks an entry of its row menu.
    private static void RowMenu(RecordGridControl page, int row, string item)
    {
        DataGridView grid = Grid(page);
        grid.CurrentCell = grid[4, row];
        Field<ToolStripMenuItem>(page, item).PerformClick();
        Pump(400);
    }

    private static RecordManagerControl Editor(Control owner)
    {
        return Find<RecordManagerControl>(owner, delegate (RecordManagerControl e) { return !e.IsDisposed; });
    }

    private static string Text(RecordManagerControl editor, string box)
    {
        return Field<Control>(editor, box).Text;
    }

    private static void ChooseCustomer(RecordManagerControl editor, string name)
    {
        ComboBox box = Field<ComboBox>(editor, "customerComboBox");
        Choose(box, box.FindString(name));
    }

    // Puts a part into a line through the item search, as the user does.
    private static void SearchLine(RecordManagerControl editor, int row, string code)
    {
        Call(editor, "MainGrid_CellClick", null, new DataGridViewCellEventArgs(3, row));
        Field<TextBox>(editor, "searchCodeTextBox").Text = code;
        Field<Button>(editor, "searchApplyButton").PerformClick();
        Call(editor, "SearchResultGrid_CellClick", null, new DataGridViewCellEventArgs(1, 0));
    }

    private static void Save(RecordManagerControl editor)
    {
        Field<Button>(editor, "saveButton").PerformClick();
        Pump(300);
    }

    private static void Close(RecordManagerControl editor)
    {
        Field<Button>(editor, "closeButton").PerformClick();
        Pump(300);
    }

    [Fact]
    public void ListsOpenOrdersWithOverdueDatesRedExpandsTheirLinesAndListsClosedOnes()
    {
        RecordGridControl page = OpenList("Open orders");
        DataGridView grid = Grid(page);
        Assert.Equal(2, grid.RowCount);
        Assert.Equal("0001|PO-77|Acme Oy", string.Join("|", grid[1, 0].Value, grid[4, 0].Value, grid[9, 0].Value));
        Assert.Equal(Color.Tomato, grid[11, 0].Style.BackColor);
        Assert.NotEqual(Color.Tomato, grid[11, 1].Style.BackColor);
        Call(page, "Grid_CellClick", null, new DataGridViewCellEventArgs(2, 0));
        Assert.Equal(4, grid.RowCount);
        Assert.Equal("A-100|2|1", string.Join("|", grid[5, 1].Value, grid[7, 1].Value, grid[8, 1].Value));
        Field<Button>(page, "btnRefresh").PerformClick();
        Assert.Equal(2, grid.RowCount);
        Assert.Equal(DataGridViewColumnSortMode.Automatic, grid.Columns[4].SortMode);
        Call(page, "Grid_CellClick", null, new DataGridViewCellEventArgs(2, 0));
        Call(page, "Grid_CellClick", null, new DataGridViewCellEventArgs(2, 0));
        Assert.Equal(2, grid.RowCount);
        Assert.False(grid.Columns[5].Visible);

        page = OpenList("Closed orders");
        grid = Grid(page);
        Assert.Equal(1, grid.RowCount);
        Assert.Equal("Old one", grid[4, 0].Value);
        Assert.False(grid.Columns[11].Visible);
    }

    [Fact]
    public void ShowsFiveHundredOrdersAPageAndAsksBeforeExpandingMoreThanFifty()
    {
        Execute("INSERT INTO soheaders (so_id, so_customer, so_ref) SELECT seq + 10, 1, CONCAT('R', seq) FROM seq_1_to_501");
        Execute("INSERT INTO soitems (soi_orderId, soi_drawing, soi_qty) SELECT seq + 10, 1002, 1 FROM seq_1_to_501");
        RecordGridControl page = OpenList("Open orders");
        DataGridView grid = Grid(page);
        Assert.Equal(500, grid.RowCount);
        Field<Button>(page, "btnMore").PerformClick();
        Pump(300);
        Assert.Equal(503, grid.RowCount);
        Assert.False(Field<Button>(page, "btnMore").Visible);
        using (DialogAnswerer dialogs = new DialogAnswerer("No"))
        {
            Call(page, "Grid_ColumnHeaderMouseClick", null, new DataGridViewCellMouseEventArgs(2, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            Assert.Equal(new[] { TextLookup.Get(-690273015) }, dialogs.Texts);
        }
        Assert.Equal(503, grid.RowCount);
    }

    [Fact]
    public void ListsEveryDeliveryNoteAcrossPagesAndFiltersTheInvoicedOnes()
    {
        Execute("INSERT INTO despatches (dsp_orderId, dsp_seq, dsp_date) SELECT 2, seq, '2026-02-10' FROM seq_1_to_500");
        Execute("UPDATE despatches SET dsp_invoiceId=7, dsp_invoiceDate='2026-02-20' WHERE dsp_id=1");
        RecordGridControl page = OpenList("Order records");
        DataGridView grid = Grid(page);
        Assert.Equal(500, grid.RowCount);
        Field<Button>(page, "btnMore").PerformClick();
        Pump(300);
        Assert.Equal(500, grid.RowCount);
        Click(Field<CheckBox>(page, "filterCheckBox"));
        Field<Button>(page, "btnMore").PerformClick();
        Pump(300);
        Assert.Equal(501, grid.RowCount);
        int row = grid.RowCount - 1;
        for (int index = 0; index < grid.RowCount; index++)
        {
            if (string.Concat(grid[4, index].Value) == "0001-001")
            {
                row = index;
            }
        }
        Assert.Equal("00001|0001|0001-001|Acme Oy|PO-77|0007", string.Join("|", grid[2, row].Value, grid[3, row].Value, grid[4, row].Value, grid[5, row].Value, grid[6, row].Value, grid[8, row].Value));
        Call(page, "Grid_CellClick", null, new DataGridViewCellEventArgs(2, row));
        Assert.True(grid.Columns[5].Visible);
    }

    [Fact]
    public void OpensAnOrderFromTheRowMenuAndRefusesOneThatIsOpenInAnotherTab()
    {
        RecordGridControl page = OpenList("Open orders");
        RowMenu(page, 0, "menuOpen");
        RecordManagerControl editor = Editor(page);
        Assert.Equal("Order no. 0001", AppData.GetCaption());
        Assert.Equal("Acme Oy (AC)|PO-77|245.00|58.80|303.80", string.Join("|", Text(editor, "customerComboBox"), Text(editor, "numberTextBox"), Text(editor, "subtotalTextBox"), Text(editor, "rateAmountTextBox"), Text(editor, "grandTotalTextBox")));
        DataGridView lines = Grid(editor);
        Assert.Equal(3, lines.RowCount);
        Assert.Equal("A-100|Frame|2|120.00|240.00|1", string.Join("|", lines[3, 0].Value, lines[4, 0].Value, lines[5, 0].Value, lines[6, 0].Value, lines[7, 0].Value, lines[9, 0].Value));

        RecordGridControl records = OpenList("Order records");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            RowMenu(records, 0, "menuOpen");
            Assert.Equal(new[] { "The customer order 0001 is already open in another tab." }, dialogs.Texts);
        }
        Assert.Null(Editor(records));

        Navigate(form, "Open orders");
        Close(editor);
        RowMenu(page, 1, "menuEdit");
        editor = Editor(page);
        Assert.Equal("Order no. 0002|B-12", Text(editor, "titleLabel") + "|" + Text(editor, "numberTextBox"));
        Assert.False(Field<TextBox>(editor, "numberTextBox").ReadOnly);
    }

    [Fact]
    public void AClosedOrderIsOnlyShown()
    {
        RecordGridControl page = OpenList("Closed orders");
        RowMenu(page, 0, "menuOpen");
        RecordManagerControl editor = Editor(page);
        Assert.Equal("Old one", Text(editor, "numberTextBox"));
        Assert.True(Field<TextBox>(editor, "numberTextBox").ReadOnly);
        Assert.True(Field<Label>(editor, "statusLabel").Visible);
        Field<TextBox>(editor, "notesTextBox").Text = "changed";
        Assert.False(Field<Button>(editor, "saveButton").Enabled);
    }

    [Fact]
    public void CreatesAnOrderWithItsLinesTotalsAndNotesAndRefusesOneWithoutCustomerOrLines()
    {
        Navigate(form, "New order");
        Pump(300);
        RecordManagerControl editor = Editor(form);
        Assert.Equal("New order", Text(editor, "titleLabel"));
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(editor, "printListButton").PerformClick();
            Assert.Equal(new[] { TextLookup.Get(-690252125) }, dialogs.Texts);
        }
        Field<TextBox>(editor, "numberTextBox").Text = "PO-900";
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Save(editor);
            Assert.Equal(new[] { "Choose the customer of the order before saving it." }, dialogs.Texts);
        }
        ChooseCustomer(editor, "Acme Oy");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Save(editor);
            Assert.Equal(new[] { "Add at least one line to the order before saving it." }, dialogs.Texts);
        }
        SearchLine(editor, 0, "A-2");
        DataGridView lines = Grid(editor);
        Assert.Equal("A-200|Bolt|1|0.50", string.Join("|", lines[3, 0].Value, lines[4, 0].Value, lines[5, 0].Value, lines[6, 0].Value));
        lines[5, 0].Value = "40";
        lines[3, 1].Value = "A-100";
        Pump(200);
        lines[5, 1].Value = "3";
        lines[6, 1].Value = "100";
        Assert.Equal(3, lines.RowCount);
        Field<TextBox>(editor, "ratePercentTextBox").Text = "24";
        Assert.Equal("320.00|320.00|76.80|396.80", string.Join("|", Text(editor, "summaryTextBox"), Text(editor, "subtotalTextBox"), Text(editor, "rateAmountTextBox"), Text(editor, "grandTotalTextBox")));
        Field<TextBox>(editor, "notesTextBox").Text = "Deliver before noon";
        Save(editor);
        Assert.Equal("4|1|PO-900|320|24|76.8", Scalar("SELECT CONCAT_WS('|', so_id, so_customer, so_ref, so_subtotal, so_vatPercent, so_vatAmount) FROM soheaders WHERE so_ref='PO-900'"));
        Assert.Equal("1002:40:0.5|1001:3:100", Scalar("SELECT GROUP_CONCAT(soi_drawing, ':', soi_qty, ':', soi_price ORDER BY soi_id SEPARATOR '|') FROM soitems WHERE soi_orderId=4"));
        Assert.Equal("Deliver before noon", Scalar("SELECT notes FROM notes WHERE kind='ORD' AND recordId=4"));
        Assert.Equal("50", Scalar("SELECT itm_remaining FROM subParts WHERE itm_drawing=1002"));
        Assert.Equal("Order no. 0004", AppData.GetCaption());
        Assert.False(Field<Button>(editor, "saveButton").Enabled);
    }

    [Fact]
    public void RefusesLettersInALinesQuantityAndPriceInEveryEdit()
    {
        Navigate(form, "New order");
        Pump(300);
        RecordManagerControl editor = Editor(form);
        SearchLine(editor, 0, "A-2");
        DataGridView lines = Grid(editor);
        Type(lines, 5, 0, "4x0");
        Type(lines, 6, 0, "2y5");
        Assert.Equal("40|25.00", string.Join("|", lines[5, 0].Value, lines[6, 0].Value));
    }

    [Fact]
    public void SavesAChangedOrderRefreshesItsListRowAndAsksBeforeClosingUnsaved()
    {
        RecordGridControl page = OpenList("Open orders");
        RowMenu(page, 0, "menuOpen");
        RecordManagerControl editor = Editor(page);
        Field<TextBox>(editor, "numberTextBox").Text = "PO-78";
        using (DialogAnswerer dialogs = new DialogAnswerer("No"))
        {
            Close(editor);
            Assert.Equal(new[] { "Close without saving the changes?" }, dialogs.Texts);
        }
        Assert.False(editor.IsDisposed);
        DataGridView lines = Grid(editor);
        lines.CurrentCell = lines[3, 1];
        Field<ToolStripMenuItem>(editor, "deleteLineMenuItem").PerformClick();
        Assert.Equal("240.00", Text(editor, "subtotalTextBox"));
        Save(editor);
        Assert.Equal("PO-78|1", Scalar("SELECT CONCAT_WS('|', so_ref, (SELECT COUNT(*) FROM soitems WHERE soi_orderId=1)) FROM soheaders WHERE so_id=1"));
        Close(editor);
        Assert.True(editor.IsDisposed);
        Assert.Equal("PO-78", Grid(page)[4, 0].Value);
        Assert.Equal("Open orders", AppData.GetCaption());
    }

    [Fact]
    public void SavesHeaderLinesAndNotesInOneTransaction()
    {
        Execute("ALTER TABLE soitems ADD CONSTRAINT smallLines CHECK (soi_qty < 100)");
        Navigate(form, "New order");
        Pump(300);
        RecordManagerControl editor = Editor(form);
        ChooseCustomer(editor, "Beta Ltd");
        Field<TextBox>(editor, "notesTextBox").Text = "Big one";
        SearchLine(editor, 0, "B-300");
        Grid(editor)[5, 0].Value = "500";
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Save(editor);
            Assert.Single(dialogs.Texts);
        }
        Assert.Equal("0|0", Scalar("SELECT CONCAT_WS('|', (SELECT COUNT(*) FROM soheaders WHERE so_id>3), (SELECT COUNT(*) FROM notes))"));
        Assert.Equal("New order", Text(editor, "titleLabel"));
        Assert.True(Field<Button>(editor, "saveButton").Enabled);
    }

    // "Create delivery note" in the order editor, the current site chosen as the stock location.
    private static void CreateDeliveryNote(RecordManagerControl editor)
    {
        Field<Button>(editor, "deliveryNoteButton").PerformClick();
        Assert.True(Field<Panel>(editor, "selectorPanel").Visible);
        Choose(Field<ComboBox>(Field<DropdownSelectorControl>(editor, "selectorDropdown"), "list"), 0);
        Field<Button>(editor, "selectorOkButton").PerformClick();
        Pump(300);
    }

    // The next delivery note delivers what the order's lines still lack, out of the site's stock; a second one
    // only the rest; an order with nothing left to deliver is refused.
    [Fact]
    public void CreatesTheOrdersNextDeliveryNoteFromTheEditorWithWhatIsUndelivered()
    {
        RecordGridControl page = OpenList("Open orders");
        RowMenu(page, 0, "menuOpen");
        RecordManagerControl editor = Editor(page);
        SearchLine(editor, 2, "B-300");
        Grid(editor)[5, 2].Value = "3";
        Save(editor);
        CreateDeliveryNote(editor);
        Assert.Equal("Delivery note 0001-002", Text(editor, "titleLabel"));
        // A delivery note has no VAT, as the order records open it: not the order's 24 %.
        Assert.Equal(Text(editor, "summaryTextBox"), Text(editor, "grandTotalTextBox"));
        Assert.Equal("A-100|1|2", string.Join("|", Grid(editor)[3, 0].Value, Grid(editor)[5, 0].Value, Grid(editor)[9, 0].Value));
        string notes = "SELECT GROUP_CONCAT(dsl_despatchId, ':', soi_drawing, ':', dsl_qty ORDER BY dsl_id SEPARATOR '|') FROM despatchLines JOIN soitems ON soi_id=dsl_orderItem WHERE dsl_despatchId>1";
        string figures = "SELECT GROUP_CONCAT(soi_delivered, ':', itm_quantityOnProperStock ORDER BY soi_id SEPARATOR '|') FROM soitems JOIN subParts ON itm_drawing=soi_drawing AND itm_master=1 WHERE soi_orderId=1";
        Assert.Equal("2:1001:1|2:1002:10|2:1003:3", Scalar(notes));
        Assert.Equal("2:4|10:90|3:7", Scalar(figures));
        Close(editor);

        RowMenu(page, 0, "menuOpen");
        editor = Editor(page);
        Grid(editor)[5, 2].Value = "5";
        Save(editor);
        CreateDeliveryNote(editor);
        Assert.Equal("2:1001:1|2:1002:10|2:1003:3|3:1003:2", Scalar(notes));
        Assert.Equal("2:4|10:90|5:5", Scalar(figures));
        Close(editor);

        RowMenu(page, 0, "menuOpen");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(Editor(page), "deliveryNoteButton").PerformClick();
            Assert.Equal(new[] { "Everything on this order has been delivered: there is nothing left for a delivery note." }, dialogs.Texts);
        }
    }

    // "Delete" of a delivery note opens it as a copy with its quantities negated: saved, it takes the note's
    // deliveries back (the delivered quantities and the stock); the note it refers to can't be deleted again.
    [Fact]
    public void DeletesADeliveryNoteByACopyThatTakesItsDeliveriesBackOnceOnly()
    {
        RecordGridControl page = OpenList("Order records");
        DataGridView grid = Grid(page);
        RowMenu(page, 0, "menuDelete");
        RecordManagerControl editor = Editor(page);
        Assert.True(editor.IsCopy);
        Assert.Equal("0001-001", editor.SourceCode);
        Assert.Equal("New delivery note of order 0001 (copy of 0001-001)", Text(editor, "titleLabel"));
        DataGridView lines = Grid(editor);
        Assert.Equal("A-100|-1|2", string.Join("|", lines[3, 0].Value, lines[5, 0].Value, lines[9, 0].Value));
        Assert.True(Field<Button>(editor, "saveButton").Enabled);
        Field<TextBox>(editor, "invoiceNumberTextBox").Text = "12";
        Save(editor);
        Assert.Equal("2|2|1|12", Scalar("SELECT CONCAT_WS('|', dsp_id, dsp_seq, dsp_sourceSeq, dsp_invoiceId) FROM despatches WHERE dsp_id=2"));
        Assert.Equal("1001:-1", Scalar("SELECT GROUP_CONCAT(soi_drawing, ':', dsl_qty) FROM despatchLines JOIN soitems ON soi_id=dsl_orderItem WHERE dsl_despatchId=2"));
        Assert.Equal("0|6|1", Scalar("SELECT CONCAT_WS('|', soi_delivered, (SELECT itm_quantityOnProperStock FROM subParts WHERE itm_drawing=1001 AND itm_master=1), (SELECT SUM(itm_remaining) FROM subPartsHistory WHERE itm_id=1001)) FROM soitems WHERE soi_id=1"));
        Assert.Equal("Delivery note 0001-002", Text(editor, "titleLabel"));
        Close(editor);
        Assert.Equal(2, grid.RowCount);

        for (int row = 0; row < grid.RowCount; row++)
        {
            if (string.Concat(grid[4, row].Value) == "0001-001")
            {
                using (DialogAnswerer dialogs = new DialogAnswerer())
                {
                    RowMenu(page, row, "menuDelete");
                    Assert.Equal(new[] { TextLookup.Get(-690273971) }, dialogs.Texts);
                }
            }
        }
        Assert.Null(Editor(page));
    }

    [Fact]
    public void ClosesAndDeletesOrdersAfterTheChecks()
    {
        Execute("INSERT INTO jobs (job_id, job_label, job_drawing, job_qty, job_orderId) VALUES (1, '0002-1', 1003, 4, 2)");
        Execute("INSERT INTO notes (kind, recordId, notes) VALUES ('ORD', 1, 'Note'), ('DSP', 1, 'Note')");
        RecordGridControl page = OpenList("Open orders");
        DataGridView grid = Grid(page);
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            RowMenu(page, 1, "menuClose");
            Assert.Equal(new[] { TextLookup.Get(-690272522) + "close" + TextLookup.Get(-690272560) + "close" + TextLookup.Get(-690272415) }, dialogs.Texts);
        }
        Execute("UPDATE jobs SET job_status=3");
        RowMenu(page, 1, "menuClose");
        Assert.Equal("1", Scalar("SELECT so_closed FROM soheaders WHERE so_id=2"));
        Assert.Equal(1, grid.RowCount);

        using (DialogAnswerer dialogs = new DialogAnswerer("No"))
        {
            RowMenu(page, 0, "menuDelete");
        }
        Assert.Equal("1", Scalar("SELECT COUNT(*) FROM soheaders WHERE so_id=1"));
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            RowMenu(page, 0, "menuDelete");
            Assert.Equal(new[] { TextLookup.Get(-690272735) }, dialogs.Texts);
        }
        Assert.Equal("0|0|0|0|0", Scalar("SELECT CONCAT_WS('|', (SELECT COUNT(*) FROM soheaders WHERE so_id=1), (SELECT COUNT(*) FROM soitems WHERE soi_orderId=1), (SELECT COUNT(*) FROM despatches), (SELECT COUNT(*) FROM despatchLines), (SELECT COUNT(*) FROM notes))"));
        Assert.Equal(0, grid.RowCount);
        Assert.Equal(2, Grid(OpenList("Closed orders")).RowCount);
    }

    // The order's tab (opened here from the delivery notes) is found among the main window's tabs.
    [Fact]
    public void RefusesToCloseOrDeleteAnOrderWhoseTabIsOpen()
    {
        Execute("UPDATE soheaders SET so_ref='' WHERE so_id=2");
        Execute("INSERT INTO despatches (dsp_orderId, dsp_seq, dsp_date) VALUES (2, 1, '2026-02-10')");
        RecordGridControl page = OpenList("Open orders");
        RecordGridControl records = OpenList("Order records");
        RowMenu(records, 1, "menuOpen");
        Assert.Equal("Order no. 0002", AppData.GetCaption());
        Navigate(form, "Open orders");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            RowMenu(page, 1, "menuClose");
            RowMenu(page, 1, "menuDelete");
            Assert.Equal(new[] { TextLookup.Get(-690272994) + "Order no. 0002" + TextLookup.Get(-690227540), TextLookup.Get(-690272713) + "Order no. 0002" + TextLookup.Get(-690227540) }, dialogs.Texts);
        }
        Assert.Equal("0|1", Scalar("SELECT CONCAT_WS('|', so_closed, COUNT(*)) FROM soheaders WHERE so_id=2"));
    }

    [Fact]
    public void PrintsTheOrderAndTheListAndExportsTheLines()
    {
        RecordGridControl page = OpenList("Open orders");
        RowMenu(page, 0, "menuOpen");
        RecordManagerControl editor = Editor(page);
        string printed = PrintedText(delegate { Field<Button>(editor, "printButton").PerformClick(); });
        Assert.Contains("Acme Oy", printed);
        // Each line with its rightmost column, and the totals, on the page.
        Assert.Matches(@"A-100 +Frame +2 +120\.00 +240\.00 +01/20/2026", printed);
        Assert.Matches(@"Total +303\.80", printed);
        Assert.Equal("Acme Oy|Main street 1|00100 Helsinki", string.Join("|", Field<System.Collections.Generic.List<string>>(editor, "printPartner")));

        bool previewed = false;
        using (DialogAnswerer dialogs = new DialogAnswerer(new Action<Form>(delegate (Form preview) { previewed = PrintedDocument(preview) != null; preview.Close(); })))
        {
            Field<Button>(editor, "printListButton").PerformClick();
        }
        Assert.True(previewed);

        string file = Path.Combine(Path.GetTempPath(), "order-lines.csv");
        File.Delete(file);
        using (DialogAnswerer dialogs = new DialogAnswerer(file))
        {
            Field<Button>(editor, "exportButton").PerformClick();
            Assert.Equal(1, dialogs.FileDialogs);
        }
        string[] rows = File.ReadAllLines(file);
        Assert.Equal(5, rows.Length);
        Assert.Equal("Order no. 0001", rows[0]);
        Assert.Equal("Acme Oy (AC)", rows[1]);
        Assert.StartsWith("Part number", rows[2]);
        Assert.StartsWith("A-100", rows[3]);
        using (CommandStub mail = new CommandStub("xdg-email"))
        {
            Field<Button>(editor, "mailButton").PerformClick();
            Assert.Single(mail.Calls());
        }
        Assert.True(File.Exists(AppData.MainWindow.MailAttachment));
        Assert.Contains("A-200", File.ReadAllText(AppData.MainWindow.MailAttachment));
    }

    [Fact]
    public void ListsTheLinesProductionOrdersAndOpensCopiesRemovesAndChangesThem()
    {
        Execute("INSERT INTO jobs (job_id, job_label, job_drawing, job_qty, job_orderId, job_date) VALUES (1, '0001-1', 1001, 2, 1, '2026-01-15')");
        RecordGridControl page = OpenList("Open orders");
        RowMenu(page, 0, "menuOpen");
        RecordManagerControl editor = Editor(page);
        DataGridView lines = Grid(editor);
        Call(editor, "MainGrid_CellClick", null, new DataGridViewCellEventArgs(2, 0));
        Field<ToolStripMenuItem>(editor, "productionOrdersMenuItem").PerformClick();
        Assert.True(Field<Panel>(editor, "linkPanel").Visible);
        DataGridView links = Field<DataGridView>(editor, "linkGrid");
        Assert.Equal(1, links.RowCount);
        Assert.Equal("0001-1|2", links[2, 0].Value + "|" + links[4, 0].Value);

        links.CurrentCell = links[4, 0];
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            links.BeginEdit(true);
            links.EditingControl.Text = "0";
            Assert.False(links.EndEdit());
            Assert.Equal(new[] { TextLookup.Get(-690351736) }, dialogs.Texts);
        }
        links.EditingControl.Text = "5";
        Assert.True(links.EndEdit());
        Assert.True(Field<Button>(editor, "linkSaveButton").Visible);
        Field<Button>(editor, "linkSaveButton").PerformClick();
        Assert.Equal("5", Scalar("SELECT job_qty FROM jobs WHERE job_id=1"));

        links.CurrentCell = links[2, 0];
        Field<ToolStripMenuItem>(editor, "linkCopyMenuItem").PerformClick();
        Assert.Equal(2, links.RowCount);
        Assert.Equal("1001|5|1|0", Scalar("SELECT CONCAT_WS('|', job_drawing, job_qty, job_orderId, job_status) FROM jobs WHERE job_id=2"));
        links.CurrentCell = links[2, 1];
        Field<ToolStripMenuItem>(editor, "linkRemoveMenuItem").PerformClick();
        Assert.Equal(1, links.RowCount);
        Assert.Equal("0", Scalar("SELECT job_orderId FROM jobs WHERE job_id=2"));

        links.CurrentCell = links[2, 0];
        Field<ToolStripMenuItem>(editor, "linkOpenMenuItem").PerformClick();
        Pump(500);
        Assert.NotNull(Find<OrderGridControl>(editor, delegate (OrderGridControl o) { return true; }));
    }

    [Fact]
    public void KeepsAttachmentsOfTheOrderAndItsColumnWidths()
    {
        string file = Path.Combine(Path.GetTempPath(), "drawing-for-order.pdf");
        File.WriteAllText(file, "pdf");
        RecordGridControl page = OpenList("Open orders");
        RowMenu(page, 0, "menuOpen");
        RecordManagerControl editor = Editor(page);
        Assert.True(Field<Button>(editor, "attachmentButton").Visible);
        Field<Button>(editor, "attachmentButton").PerformClick();
        AttachmentPanel attachments = Find<AttachmentPanel>(editor, delegate (AttachmentPanel p) { return true; });
        using (DialogAnswerer dialogs = new DialogAnswerer(file))
        {
            Find<Button>(attachments, delegate (Button b) { return b.Text == "Add..."; }).PerformClick();
        }
        Assert.True(Field<Button>(editor, "saveButton").Enabled);
        Grid(editor).Columns[4].Width = 321;
        Save(editor);
        Assert.Equal(file + "|ORD", Scalar("SELECT CONCAT_WS('|', att_file, att_kind) FROM attachments WHERE att_record=1"));
        Close(editor);

        RowMenu(page, 0, "menuOpen");
        editor = Editor(page);
        Assert.Equal(321, Grid(editor).Columns[4].Width);
        Field<Button>(editor, "attachmentButton").PerformClick();
        attachments = Find<AttachmentPanel>(editor, delegate (AttachmentPanel p) { return true; });
        Assert.Equal(1, Find<ListBox>(attachments, delegate (ListBox l) { return true; }).Items.Count);
    }

    [Fact]
    public void ThePartsListQuantityPopupOpensACustomerOrder()
    {
        AppData.RecalculateItem(1002);
        Navigate(form, "Parts (planning)");
        Pump(300);
        RecordGridPanel page = Find<RecordGridPanel>(form, delegate (RecordGridPanel p) { return p.Visible; });
        DataGridView grid = Field<DataGridView>(page, "grid");
        int row = 0;
        for (int index = 0; index < grid.RowCount; index++)
        {
            if (string.Concat(grid[5, index].Value) == "A-200")
            {
                row = index;
            }
        }
        Call(page, "GridCellClick", null, new DataGridViewCellEventArgs(19, row));
        Pump(300);
        RecordPopup popup = Find<RecordPopup>(page, delegate (RecordPopup p) { return !p.IsDisposed; });
        Call(popup, "Grid_CellClick", null, new DataGridViewCellEventArgs(2, 0));
        Pump(500);
        RecordManagerControl editor = Editor(page);
        Assert.Equal("Order no. 0001|PO-77", Text(editor, "titleLabel") + "|" + Text(editor, "numberTextBox"));
        Close(editor);
        Assert.True(editor.IsDisposed);
    }
}
