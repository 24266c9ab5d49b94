using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Purchase documents: the supplier-side lists (RecordGridControl2, open and closed), the documents browser
// (RecordBrowser) and the document editor (EditPanel) both open.
public abstract class PurchaseDocumentTest : ProgramTest
{
    protected readonly MainForm form = StartMainForm();

    // Documents 1 and 3 share the number 12345 (an order and its goods receipt); 4 is closed; 5 is at site 2.
    protected PurchaseDocumentTest()
    {
        Execute("INSERT INTO supplierAddress (id, name, code, contact, Phone, Email) VALUES (1, 'Parts Inc', 'PINC', 'Ann', '123', 'a@p.com'), (2, 'Bolt AB', '', 'Bo', '456', 'b@b.se')");
        Execute("INSERT INTO drawings (drw_id, drw_number, drw_name) VALUES (1001, 'P-1', 'Frame'), (1002, 'P-2', 'Bolt'), (1003, 'P-3', 'Nut')");
        Execute("INSERT INTO subParts (itm_drawing, itm_master) VALUES (1001, 1), (1002, 1), (1003, 1), (1002, 2)");
        Execute("INSERT INTO purchaseOrders (po_id, po_number, po_series, po_sequence, po_supplier, po_date, po_dueDate, po_reference, po_closed, po_masterCompany) VALUES "
            + "(1, '12345', 'PO', 5, 1, '2024-04-01', '2024-04-20', 'R1', 0, 1), (2, '0006', 'PO', 6, 2, '2024-04-02', " + AppData.FormatSqlDate(DateTime.Today.AddDays(30)) + ", '', 0, 1), "
            + "(3, '12345', 'GR', 1, 1, '2024-04-10', NULL, '', 0, 1), (4, 'O''Brien', 'PO', 7, 1, '2024-04-03', NULL, '', 1, 1), (5, '0007', 'PO', 8, 2, '2024-04-04', NULL, '', 0, 2)");
        Execute("INSERT INTO purchaseOrderLines (pul_orderId, pul_drawing, pul_qty, pul_received) VALUES (1, 1002, 10, 0), (1, 1003, 5, 1), (2, 1002, 4, 0), (3, 1002, 2, 0), (4, 1001, 1, 0), (5, 1002, 7, 0)");
    }

    protected T OpenPage<T>(string entry) where T : Control
    {
        Navigate(form, entry);
        Pump(300);
        return Find<T>(form, delegate (T page) { return page.Visible; });
    }

    protected static int Row(DataGridView grid, int column, string value)
    {
        for (int row = 0; row < grid.RowCount; row++)
        {
            if (string.Concat(grid[column, row].Value) == value)
            {
                return row;
            }
        }
        return -1;
    }

    protected static List<string> Column(DataGridView grid, int column)
    {
        List<string> values = new List<string>();
        for (int row = 0; row < grid.RowCount; row++)
        {
            values.Add(string.Concat(grid[column, row].Value));
        }
        return values;
    }

    // Pops up the row menu through the row's menu cell, as a click on it does, and runs one of its items.
    protected static void RowMenu(Control page, string cellClick, int menuColumn, int row, string item)
    {
        DataGridView grid = Field<DataGridView>(page, "grid");
        grid.CurrentCell = grid[menuColumn + 2, row];
        page.GetType().GetMethod(cellClick, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, new DataGridViewCellEventArgs(menuColumn, row) });
        Field<ContextMenuStrip>(page, "rowMenu").Close();
        Field<ToolStripMenuItem>(page, item).PerformClick();
        Pump(300);
    }

    protected static void ListMenu(RecordGridControl2 page, string number, string item)
    {
        RowMenu(page, "OnGridCellClick", 1, Row(Field<DataGridView>(page, "grid"), 3, number), item);
    }

    protected static void BrowserMenu(RecordBrowser page, string number, string item)
    {
        RowMenu(page, "Grid_CellClick", 0, Row(Field<DataGridView>(page, "grid"), 3, number), item);
    }
}

public class PurchaseDocumentListTests : PurchaseDocumentTest
{
    [Fact]
    public void ListsOpenAndClosedDocumentsOverdueRedAndOpensOneUnlessItsTabIsOpen()
    {
        RecordGridControl2 closed = OpenPage<RecordGridControl2>("Closed purchase documents");
        DataGridView grid = Field<DataGridView>(closed, "grid");
        Assert.Equal(new[] { "O'Brien" }, Column(grid, 3));
        Assert.False(Field<ToolStripMenuItem>(closed, "editMenuItem").Enabled);

        RecordGridControl2 page = OpenPage<RecordGridControl2>("Open purchase documents");
        grid = Field<DataGridView>(page, "grid");
        Assert.Equal(new[] { "12345", "0006", "12345" }, Column(grid, 3));
        Assert.Equal(new[] { "Parts Inc", "Bolt AB", "Parts Inc" }, Column(grid, 6));
        Assert.Equal(Color.Tomato, grid[5, Row(grid, 3, "12345")].Style.BackColor);
        Assert.NotEqual(Color.Tomato, grid[5, Row(grid, 3, "0006")].Style.BackColor);

        ListMenu(page, "0006", "openMenuItem");
        DetailOverlay overlay = Find<DetailOverlay>(page, delegate (DetailOverlay o) { return true; });
        Assert.Equal("PO 0006", form.TabLabels[2].Text);
        Assert.Equal(1, Field<DataGridView>(overlay, "grid").RowCount);
        Find<Button>(overlay, delegate (Button b) { return b.Text == "Close"; }).PerformClick();
        Assert.Equal("Open purchase documents", form.TabLabels[2].Text);

        RecordBrowser browser = OpenPage<RecordBrowser>("Documents");
        BrowserMenu(browser, "12345", "openMenuItem");
        Assert.Equal("PO 12345", form.TabLabels[3].Text);
        Navigate(form, "Open purchase documents");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            ListMenu(page, "12345", "openMenuItem");
            Assert.Equal(new[] { "Purchase order 12345 is already open in another tab." }, dialogs.Texts);
        }
        Assert.Null(Find<DetailOverlay>(page, delegate (DetailOverlay o) { return true; }));
    }

    [Fact]
    public void EditsADocumentSavesItAndTheListShowsTheChange()
    {
        RecordGridControl2 page = OpenPage<RecordGridControl2>("Open purchase documents");
        ListMenu(page, "0006", "editMenuItem");
        EditPanel editor = Find<EditPanel>(page, delegate (EditPanel e) { return true; });
        Assert.Equal("PO 0006", form.TabLabels[1].Text);
        Assert.Equal("PO 0006  Bolt AB", Field<Label>(editor, "titleLabel").Text);
        Assert.Equal("6", Field<TextBox>(editor, "sequenceTextBox").Text);
        Choose(Field<ComboBox>(editor, "supplierComboBox"), 1);
        Field<DateTimePicker>(editor, "dueDatePicker").Checked = false;
        Field<DateTimePicker>(editor, "datePicker").Value = new DateTime(2024, 5, 6);
        Field<TextBox>(editor, "referenceTextBox").Text = "Call O'Neil";
        Field<Button>(editor, "saveButton").PerformClick();
        Assert.Equal("PO 0006  Parts Inc", Field<Label>(editor, "titleLabel").Text);
        Assert.Equal("1|2024-05-06|null|Call O'Neil|0006", Scalar("SELECT CONCAT_WS('|', po_supplier, po_date, COALESCE(po_dueDate, 'null'), po_reference, po_number) FROM purchaseOrders WHERE po_id=2"));

        Find<Button>(editor, delegate (Button b) { return b.Text == "Close"; }).PerformClick();
        Assert.Equal("Open purchase documents", form.TabLabels[1].Text);
        DataGridView grid = Field<DataGridView>(page, "grid");
        int row = Row(grid, 3, "0006");
        Assert.Equal("Parts Inc", grid[6, row].Value);
        Assert.Null(grid[5, row].Value);
        Assert.Equal(new DateTime(2024, 5, 6), grid[4, row].Value);
    }

    [Fact]
    public void ClosesADocumentAndDeletesItWithTheDocumentsOfItsNumberAfterTheConfirmation()
    {
        RecordGridControl2 page = OpenPage<RecordGridControl2>("Open purchase documents");
        DataGridView grid = Field<DataGridView>(page, "grid");
        using (DialogAnswerer dialogs = new DialogAnswerer("No"))
        {
            ListMenu(page, "0006", "closeMenuItem");
            Assert.StartsWith("Closing the purchase order marks it as finished", dialogs.Texts[0]);
        }
        Assert.Equal("0", Scalar("SELECT po_closed FROM purchaseOrders WHERE po_id=2"));
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            ListMenu(page, "0006", "closeMenuItem");
        }
        Assert.Equal("1", Scalar("SELECT po_closed FROM purchaseOrders WHERE po_id=2"));
        Assert.Equal(new[] { "12345", "12345" }, Column(grid, 3));
        // The closed document's 4 no longer come in; documents 1 and 3 still bring 12.
        Assert.Equal("12", Scalar("SELECT itm_quantityCovered FROM subParts WHERE itm_drawing=1002 AND itm_master=1"));

        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            ListMenu(page, "12345", "deleteMenuItem");
            Assert.Equal(new[] { "Delete the purchase order and all its lines? This can't be undone." }, dialogs.Texts);
        }
        Assert.Equal("2,4,5", Scalar("SELECT GROUP_CONCAT(po_id ORDER BY po_id) FROM purchaseOrders"));
        Assert.Equal("2,4,5", Scalar("SELECT GROUP_CONCAT(DISTINCT pul_orderId ORDER BY pul_orderId) FROM purchaseOrderLines"));
        Assert.Equal(0, grid.RowCount);
        Assert.Equal("0|0", Scalar("SELECT GROUP_CONCAT(itm_quantityCovered ORDER BY itm_drawing SEPARATOR '|') FROM subParts WHERE itm_drawing IN (1002, 1003) AND itm_master=1"));
    }

    [Fact]
    public void ADocumentOpenInAnotherTabIsNotClosed()
    {
        RecordBrowser browser = OpenPage<RecordBrowser>("Documents");
        BrowserMenu(browser, "12345", "openMenuItem");
        RecordGridControl2 page = OpenPage<RecordGridControl2>("Open purchase documents");
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            ListMenu(page, "12345", "closeMenuItem");
            Assert.Equal(new[] { "Cannot delete PO 12345 while it is open in another tab. Close the tab first." }, dialogs.Texts);
        }
        Assert.Equal("0", Scalar("SELECT po_closed FROM purchaseOrders WHERE po_id=1"));
    }

    [Fact]
    public void PrintsTheListWithoutItsMenuColumn()
    {
        Execute("UPDATE purchaseOrders SET po_closed=0");
        RecordGridControl2 closed = OpenPage<RecordGridControl2>("Closed purchase documents");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(closed, "printButton").PerformClick();
            Assert.Equal(new[] { "There are no rows in the list." }, dialogs.Texts);
        }
        RecordGridControl2 page = OpenPage<RecordGridControl2>("Open purchase documents");
        DataGridView grid = Field<DataGridView>(page, "grid");
        bool menuColumnShown = true;
        using (DialogAnswerer dialogs = new DialogAnswerer(new Action<Form>(delegate (Form preview)
        {
            menuColumnShown = grid.Columns[1].Visible;
            Assert.NotNull(PrintedDocument(preview));
            preview.Close();
        })))
        {
            Field<Button>(page, "printButton").PerformClick();
        }
        Assert.False(menuColumnShown);
        Assert.True(grid.Columns[1].Visible);
    }
}

public class DocumentsBrowserTests : PurchaseDocumentTest
{
    // A second company makes the program multi-company: the browser then filters by company.
    public DocumentsBrowserTests()
    {
        Execute("UPDATE sites SET name='Second site', code='S2' WHERE site_id=2");
        AppData.LoadCurrentCompany();
    }

    [Fact]
    public void ListsFiveHundredAPageWithMoreTheActiveOrAllOfTheCurrentCompany()
    {
        Execute("INSERT INTO purchaseOrders (po_number, po_series) SELECT CONCAT('N', seq), 'PO' FROM seq_1_to_500");
        RecordBrowser page = OpenPage<RecordBrowser>("Documents");
        DataGridView grid = Field<DataGridView>(page, "grid");
        Button more = Field<Button>(page, "moreButton");
        Assert.Equal(500, grid.RowCount);
        Assert.True(more.Visible);
        more.PerformClick();
        Assert.Equal(503, grid.RowCount);
        Assert.False(more.Visible);
        Assert.Equal(new[] { "GR 0001", "12345" }, new[] { grid[2, 2].Value, grid[3, 2].Value });
        Assert.Equal(-1, Row(grid, 3, "O'Brien"));
        Assert.Equal(-1, Row(grid, 3, "00007"));

        Field<RadioButton>(page, "allRadio").Checked = true;
        Assert.Equal(500, grid.RowCount);
        more.PerformClick();
        Assert.Equal(504, grid.RowCount);
        Assert.NotEqual(-1, Row(grid, 3, "O'Brien"));
        Assert.Equal(-1, Row(grid, 3, "00007"));
    }

    [Fact]
    public void ChoosingACompanyInTheSelectorFiltersTheList()
    {
        RecordBrowser page = OpenPage<RecordBrowser>("Documents");
        DataGridView grid = Field<DataGridView>(page, "grid");
        DropdownSelectorControl selector = Field<DropdownSelectorControl>(page, "criteriaSelector");
        int chosen = 0;
        selector.AddSelectionCallback(new DropdownSelectorControl.SelectionCallback(delegate { chosen++; }));
        Field<Button>(page, "criteriaButton").PerformClick();
        Assert.True(Field<Panel>(page, "criteriaPanel").Visible);
        Assert.Equal(3, selector.GetItemCount());
        Choose(Find<ComboBox>(selector, delegate (ComboBox box) { return true; }), 2);
        Assert.Equal(1, chosen);
        Assert.Equal(2, selector.GetSelectedIndex());
        Assert.Equal(2, selector.GetSelectedId());
        Field<Button>(page, "applyButton").PerformClick();
        Assert.Equal(new[] { "00007" }, Column(grid, 3));
        Assert.Equal("S2", Field<Button>(page, "criteriaButton").Text.Trim());

        Field<Button>(page, "criteriaButton").PerformClick();
        Choose(Find<ComboBox>(selector, delegate (ComboBox box) { return true; }), 0);
        Field<Button>(page, "applyButton").PerformClick();
        Assert.Equal(4, grid.RowCount);
    }

    [Fact]
    public void OpensADocumentInTheEditorUnlessItsTabIsOpenAndAClosedOneReadOnly()
    {
        RecordGridControl2 list = OpenPage<RecordGridControl2>("Open purchase documents");
        ListMenu(list, "12345", "editMenuItem");
        RecordBrowser page = OpenPage<RecordBrowser>("Documents");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            BrowserMenu(page, "12345", "openMenuItem");
            Assert.Equal(new[] { "The document PO 12345 is already open in another tab. Close it first." }, dialogs.Texts);
        }
        Assert.Null(Find<EditPanel>(page, delegate (EditPanel e) { return true; }));

        BrowserMenu(page, "00006", "openMenuItem");
        EditPanel editor = Find<EditPanel>(page, delegate (EditPanel e) { return true; });
        Assert.Equal("PO 00006", form.TabLabels[2].Text);
        Assert.Equal("PO 00006  Bolt AB", Field<Label>(editor, "titleLabel").Text);
        Assert.True(Field<Button>(editor, "saveButton").Enabled);
        Field<TextBox>(editor, "seriesTextBox").Text = "PX";
        Field<Button>(editor, "saveButton").PerformClick();
        Find<Button>(editor, delegate (Button b) { return b.Text == "Close"; }).PerformClick();
        Assert.Equal("Documents", form.TabLabels[2].Text);
        Assert.Equal("PX 0006", Field<DataGridView>(page, "grid")[2, 1].Value);

        Field<RadioButton>(page, "allRadio").Checked = true;
        BrowserMenu(page, "O'Brien", "openMenuItem");
        editor = Find<EditPanel>(page, delegate (EditPanel e) { return true; });
        Assert.Equal("PO 7", Field<TextBox>(editor, "seriesTextBox").Text + " " + Field<TextBox>(editor, "sequenceTextBox").Text);
        Assert.False(Field<Button>(editor, "saveButton").Enabled);
    }

    [Fact]
    public void DeletesADocumentWithItsLinesInOneTransactionAndShowsAnError()
    {
        RecordBrowser page = OpenPage<RecordBrowser>("Documents");
        DataGridView grid = Field<DataGridView>(page, "grid");
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            BrowserMenu(page, "00006", "deleteMenuItem");
            Assert.Equal(new[] { "Delete this document and all of its lines? This can't be undone." }, dialogs.Texts);
        }
        Assert.Equal("0", Scalar("SELECT COUNT(*) FROM purchaseOrders WHERE po_id=2"));
        Assert.Equal("0", Scalar("SELECT COUNT(*) FROM purchaseOrderLines WHERE pul_orderId=2"));
        Assert.Equal(-1, Row(grid, 3, "00006"));
        Assert.Equal("12", Scalar("SELECT itm_quantityCovered FROM subParts WHERE itm_drawing=1002 AND itm_master=1"));

        Execute("CREATE TRIGGER keepOrders BEFORE DELETE ON purchaseOrders FOR EACH ROW SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT='locked'");
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            BrowserMenu(page, "12345", "deleteMenuItem");
            Assert.Equal("Could not delete document: locked", dialogs.Texts[1]);
        }
        Assert.Equal("2", Scalar("SELECT COUNT(*) FROM purchaseOrderLines WHERE pul_orderId=1"));
        Assert.Equal(2, grid.RowCount);
    }

    [Fact]
    public void RemovesADocumentFromTheActiveListOnly()
    {
        RecordBrowser page = OpenPage<RecordBrowser>("Documents");
        DataGridView grid = Field<DataGridView>(page, "grid");
        ToolStripMenuItem remove = Field<ToolStripMenuItem>(page, "removeMenuItem");
        Assert.True(remove.Available);
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            BrowserMenu(page, "00006", "removeMenuItem");
            Assert.StartsWith("Remove this document from the active list?", dialogs.Texts[0]);
        }
        Assert.Equal("1", Scalar("SELECT po_closed FROM purchaseOrders WHERE po_id=2"));
        Assert.Equal(-1, Row(grid, 3, "00006"));
        Assert.Equal("12", Scalar("SELECT itm_quantityCovered FROM subParts WHERE itm_drawing=1002 AND itm_master=1"));
        Field<RadioButton>(page, "allRadio").Checked = true;
        Assert.NotEqual(-1, Row(grid, 3, "00006"));
        Assert.False(remove.Available);
    }

    [Fact]
    public void AReadOnlyUserViewsADocumentAndCannotDeleteIt()
    {
        AppData.CurrentUser.Level = 1;
        try
        {
            RecordBrowser page = OpenPage<RecordBrowser>("Documents");
            DataGridView grid = Field<DataGridView>(page, "grid");
            grid.CurrentCell = grid[2, 0];
            page.GetType().GetMethod("Grid_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
            Field<ContextMenuStrip>(page, "rowMenu").Close();
            Assert.Equal("Show", Field<ToolStripMenuItem>(page, "openMenuItem").Text);
            Assert.False(Field<ToolStripMenuItem>(page, "deleteMenuItem").Enabled);
            Assert.False(Field<ToolStripMenuItem>(page, "removeMenuItem").Enabled);
            Field<ToolStripMenuItem>(page, "openMenuItem").PerformClick();
            Pump(300);
            EditPanel editor = Find<EditPanel>(page, delegate (EditPanel e) { return true; });
            Assert.Equal("PO 12345  Parts Inc", Field<Label>(editor, "titleLabel").Text);
            Assert.False(Field<Button>(editor, "saveButton").Enabled);
        }
        finally
        {
            AppData.CurrentUser.Level = 2;
        }
    }
}
