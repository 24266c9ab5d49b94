using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The production order list (OrderListControl): the list and its site filter, inline edits, the row menu's
// bill of materials, shortages and steps back, print and export.
public class OrderListTests : ProgramTest
{
    private readonly MainForm form = StartMainForm();

    public OrderListTests()
    {
        Execute("UPDATE sites SET name='Branch', code='BR' WHERE site_id=2");
        AppData.LoadCurrentCompany();
        Execute("INSERT INTO customerAddress (id, name, code) VALUES (1, 'Acme Oy', 'ACME')");
        Execute("INSERT INTO drawings (drw_id, drw_number, drw_name, drw_make, drw_makeType, drw_category) VALUES (1001, 'A-100', 'Frame', 1, 'Make', 'Frames'), (1002, 'A-200', 'Bolt', 0, 'Buy', ''), (1003, 'C-400', 'Sheet', 0, 'Buy', '')");
        Execute("INSERT INTO pmStudies (pms_masterDrawing) VALUES (1001), (1002), (1003)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master, itm_quantityOnProperStock) VALUES (1001, 1, 0), (1002, 1, 30), (1003, 1, 20), (1001, 2, 0)");
        Execute("INSERT INTO avls (avl_gDrawing1, avl_drawing1, avl_qty) VALUES (1001, 1002, 4), (1001, 1003, 2)");
        Execute("INSERT INTO soheaders (so_id, so_customer, so_ref, so_masterCompany) VALUES (12, 1, 'REF-12', 1)");
        Execute("INSERT INTO jobs (job_id, job_orderId, job_label, job_drawing, job_masterCompany, job_date, job_qty, job_produced, job_scrapped, job_status, job_deleted) VALUES "
            + "(1, 12, 'W-1', 1001, 1, CURDATE() - INTERVAL 2 DAY, 5, 0, 0, 1, 0), (2, 0, 'W-2', 1001, 1, CURDATE() + INTERVAL 10 DAY, 4, 1, 1, 2, 0), "
            + "(3, 0, 'W-3', 1001, 1, CURDATE() + INTERVAL 15 DAY, 3, 0, 0, 0, 0), (4, 0, 'W-4', 1001, 1, NULL, 2, 0, 0, 0, 0), "
            + "(5, 0, 'W-5', 1001, 2, CURDATE() + INTERVAL 3 DAY, 1, 0, 0, 0, 0), (6, 12, 'W-6', 1001, 1, CURDATE(), 2, 2, 0, 3, 0), (7, 0, 'W-7', 1001, 1, NULL, 1, 0, 0, 0, 1)");
    }

    private OrderListControl Open(string entry)
    {
        Navigate(form, entry);
        Pump(500);
        return Find<OrderListControl>(form, delegate (OrderListControl o) { return o.Visible; });
    }

    private static DataGridView Grid(Control list)
    {
        return Field<DataGridView>(list, "datagrid");
    }

    private static void Call(object owner, string method, params object[] arguments)
    {
        owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, arguments);
    }

    private static string Column(DataGridView grid, int column)
    {
        string text = null;
        for (int row = 0; row < grid.RowCount; row++)
        {
            if (grid.Rows[row].Visible)
            {
                text = (text == null ? string.Empty : text + "|") + grid[column, row].Value;
            }
        }
        return text;
    }

    private static int Row(DataGridView grid, string label)
    {
        for (int row = 0; row < grid.RowCount; row++)
        {
            if (string.Concat(grid[4, row].Value) == label)
            {
                return row;
            }
        }
        return -1;
    }

    // Edits a cell as the user does: the text typed in its editor, then the edit ended.
    private static void Edit(DataGridView grid, int column, int row, string text)
    {
        grid.CurrentCell = grid[column, row];
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.EndEdit();
    }

    // Pops up a row's menu through its ">" button and runs one of its items.
    private static void RowMenu(OrderListControl list, string label, string item)
    {
        DataGridView grid = Grid(list);
        int row = Row(grid, label);
        grid.CurrentCell = grid[3, row];
        Call(list, "datagridCellClick", null, new DataGridViewCellEventArgs(3, row));
        Field<ContextMenuStrip>(list, "contextMenu").Close();
        Field<ToolStripMenuItem>(list, item).PerformClick();
        Pump(300);
    }

    // The row menu's bill of materials of an order, where a production step runs and the page closes again.
    private static void RunStep(OrderListControl list, string label, string radio)
    {
        RowMenu(list, label, "breakdownMenuItem");
        OrderGridControl bom = Find<OrderGridControl>(list, delegate (OrderGridControl o) { return true; });
        BillOfMaterialsTests.Step(bom, radio);
        Field<Button>(bom, "button_cancel").PerformClick();
        Pump(300);
    }

    [Fact]
    public void ListsTheSitesOpenOrdersNewestAtTheBottomOverdueInRedAndFiltersBySite()
    {
        OrderListControl list = Open("Production orders");
        DataGridView grid = Grid(list);
        Assert.Equal("W-1|W-2|W-3|W-4", Column(grid, 4));
        Assert.Equal("5|4|3|2", Column(grid, 10));
        Assert.Equal("5|0|0|0", Column(grid, 11));
        Assert.Equal("|2||", Column(grid, 12));
        Assert.Equal("|1||", Column(grid, 13));
        Assert.Equal("|1||", Column(grid, 14));
        Assert.Equal("Planned|WIP||", Column(grid, 15));
        Assert.Equal(Color.Tomato, grid[15, 0].Style.BackColor);
        Assert.Equal(Color.MediumAquamarine, grid[15, 2].Style.BackColor);
        Assert.Equal(DateTime.Today.AddDays(15), grid[5, 2].Value);
        Assert.Null(grid[5, 3].Value);
        Assert.Equal("4", Field<TextBox>(list, "recCount").Text);

        Button site = Field<Button>(list, "siteBttn");
        Assert.True(site.Visible);
        Assert.Equal("MC", site.Text);
        site.PerformClick();
        ComboBox sites = Field<ComboBox>(list, "siteCombo");
        Assert.Equal(new object[] { "MC", "BR" }, new System.Collections.ArrayList(sites.Items).ToArray());
        Choose(sites, 1);
        Pump(300);
        Assert.Equal("W-5", Column(grid, 4));
        Assert.Equal("BR", site.Text);
    }

    [Fact]
    public void PagesFiveHundredOrdersAndMoreLoadsOlderOnesWithTheFinished()
    {
        Execute("INSERT INTO jobs (job_label, job_drawing, job_date, job_qty) SELECT CONCAT('P-', seq), 1001, CURDATE(), 1 FROM seq_1_to_500");
        OrderListControl list = Open("Production orders");
        DataGridView grid = Grid(list);
        Assert.Equal(500, grid.RowCount);
        Assert.Equal("P-1", grid[4, 0].Value);
        Assert.Equal("P-500", grid[4, 499].Value);
        Button more = Field<Button>(list, "moreBttn");
        more.PerformClick();
        Assert.Equal(500, grid.RowCount);
        Assert.True(more.Visible);
        more.PerformClick();
        Assert.Equal(505, grid.RowCount);
        Assert.Equal("W-1|W-2|W-3|W-4|W-6|P-1", Column(grid, 4).Substring(0, 23));
        Assert.Equal("Completed", grid[15, 4].Value);
        Assert.Equal("P-500", grid[4, 504].Value);
        Assert.False(more.Visible);
    }

    [Fact]
    public void SavesAnEditedLabelDateAndQuantityAndRefusesAQuantityThatIsNoWholeNumberOfOneOrMore()
    {
        OrderListControl list = Open("Production orders");
        DataGridView grid = Grid(list);
        int row = Row(grid, "W-3");
        Edit(grid, 4, row, "Lot O'Neil");
        Call(list, "datagridCellClick", null, new DataGridViewCellEventArgs(5, row));
        DateTimePicker picker = Field<DateTimePicker>(list, "datePicker");
        Assert.True(picker.Visible);
        picker.Value = DateTime.Today.AddDays(20);
        Call(list, "datePicker_CloseUp", null, EventArgs.Empty);
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Edit(grid, 10, row, "2.5");
            grid.EditingControl.Text = "0";
            grid.EndEdit();
            Assert.True(grid.IsCurrentCellInEditMode);
            Assert.Equal(new[] { TextLookup.Get(-690351736), TextLookup.Get(-690351736) }, dialogs.Texts);
        }
        grid.EditingControl.Text = "6";
        grid.EndEdit();
        Edit(grid, 4, Row(grid, "W-4"), "W-4b");
        Button save = Field<Button>(list, "updateBttn");
        Assert.True(save.Enabled);
        save.PerformClick();
        Assert.False(save.Enabled);
        Assert.Equal("Lot O'Neil:" + DateTime.Today.AddDays(20).ToString("yyyy-MM-dd") + ":6,W-4b:2000-01-01:2", Scalar("SELECT GROUP_CONCAT(CONCAT_WS(':', job_label, job_date, job_qty) ORDER BY job_id) FROM jobs WHERE job_id IN (3, 4)"));
        // The product's incoming quantity at the site: the open orders' quantities still to make.
        Assert.Equal("15", Scalar("SELECT itm_quantityCovered FROM subParts WHERE itm_drawing=1001 AND itm_master=1"));
    }

    [Fact]
    public void OpensAnOrdersBillOfMaterialsUnlessItIsOpenInAnotherTab()
    {
        OrderListControl list = Open("Production orders");
        RowMenu(list, "W-1", "breakdownMenuItem");
        Assert.NotNull(Find<OrderGridControl>(list, delegate (OrderGridControl o) { return true; }));
        Assert.Equal("Prod. order W-1", AppData.GetCaption());

        OrderListControl linked = Open("Linked production orders");
        Assert.NotSame(list, linked);
        DataGridView grid = Grid(linked);
        Assert.Equal("W-1", Column(grid, 4));
        Assert.Equal("REF-12", grid[6, 0].Value);
        Assert.True(Field<ToolStripMenuItem>(linked, "orderMenuItem").Available);
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            RowMenu(linked, "W-1", "breakdownMenuItem");
            Assert.Equal(new[] { "The page Prod. order W-1 is already open. Close it first, then try again." }, dialogs.Texts);
        }
        Assert.Null(Find<OrderGridControl>(linked, delegate (OrderGridControl o) { return true; }));
    }

    [Fact]
    public void CancelsAReservationAndDeletesANewOrderEachAfterItsQuestion()
    {
        Execute("INSERT INTO jobLineQuantities (plq_job, plq_drawing, plq_company, plq_qtyRequired) VALUES (1, 1002, 1, 20), (1, 1003, 1, 10)");
        Execute("UPDATE subParts SET itm_allocated=20 WHERE itm_drawing=1002 AND itm_master=1");
        Execute("UPDATE drawings SET drw_allocated=20 WHERE drw_id=1002");
        OrderListControl list = Open("Production orders");
        DataGridView grid = Grid(list);
        using (DialogAnswerer dialogs = new DialogAnswerer("No", "Yes"))
        {
            RowMenu(list, "W-1", "phaseMenuItem");
            Assert.Equal("Cancel reservation", Field<ToolStripMenuItem>(list, "phaseMenuItem").Text);
            Assert.Equal("1|2", Scalar("SELECT CONCAT_WS('|', job_status, (SELECT COUNT(*) FROM jobLineQuantities)) FROM jobs WHERE job_id=1"));
            RowMenu(list, "W-1", "phaseMenuItem");
            Assert.Equal(new[] { TextLookup.Get(-690228248), TextLookup.Get(-690228248) }, dialogs.Texts);
        }
        Assert.Equal("0|0|0|0|0", Scalar("SELECT CONCAT_WS('|', job_status, (SELECT COUNT(*) FROM jobLineQuantities), itm_allocated, drw_allocated, itm_remaining) FROM jobs, subParts, drawings WHERE job_id=1 AND itm_drawing=1002 AND itm_master=1 AND drw_id=1002"));
        Assert.Equal("0", grid[16, Row(grid, "W-1")].Value);
        Assert.Equal(string.Empty, grid[15, Row(grid, "W-1")].Value);

        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            RowMenu(list, "W-4", "phaseMenuItem");
            Assert.Equal("Delete this order", Field<ToolStripMenuItem>(list, "phaseMenuItem").Text);
            Assert.Equal(new[] { TextLookup.Get(-690351075) }, dialogs.Texts);
        }
        Assert.Equal("1", Scalar("SELECT job_deleted FROM jobs WHERE job_id=4"));
        Assert.Equal("W-1|W-2|W-3", Column(grid, 4));
    }

    [Fact]
    public void StepsBackBookingsAndAnIssueRestoringTheStock()
    {
        OrderListControl list = Open("Production orders");
        DataGridView grid = Grid(list);
        RunStep(list, "W-3", "radioButton2");
        Assert.Equal("3|3|3|18|14", Scalar("SELECT CONCAT_WS('|', job_status, job_produced, (SELECT GROUP_CONCAT(itm_quantityOnProperStock ORDER BY itm_drawing SEPARATOR '|') FROM subParts WHERE itm_master=1)) FROM jobs WHERE job_id=3"));
        Assert.Equal("Completed", grid[15, Row(grid, "W-3")].Value);
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            RowMenu(list, "W-3", "phaseMenuItem");
            Assert.Equal(new[] { TextLookup.Get(-690350244) }, dialogs.Texts);
        }
        Assert.Equal("2|0|0|0|18|14|2", Scalar("SELECT CONCAT_WS('|', job_status, job_produced, job_scrapped, (SELECT GROUP_CONCAT(itm_quantityOnProperStock ORDER BY itm_drawing SEPARATOR '|') FROM subParts WHERE itm_master=1), (SELECT COUNT(*) FROM subPartsHistory WHERE itm_job=3)) FROM jobs WHERE job_id=3"));
        Assert.Equal("WIP", grid[15, Row(grid, "W-3")].Value);

        RowMenu(list, "W-3", "breakdownMenuItem");
        OrderGridControl bom = Find<OrderGridControl>(list, delegate (OrderGridControl o) { return true; });
        Field<TextBox>(bom, "textBox_newProducedQty").Text = "1";
        Field<TextBox>(bom, "textBox_newOtherQty").Text = "1";
        BillOfMaterialsTests.Step(bom, "radioButton2");
        Field<Button>(bom, "button_cancel").PerformClick();
        Pump(300);
        Assert.Equal("1", string.Concat(grid[14, Row(grid, "W-3")].Value));
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes", "Yes"))
        {
            RowMenu(list, "W-3", "phaseMenuItem");
            Assert.Equal("2|0|0|0", Scalar("SELECT CONCAT_WS('|', job_status, job_produced, job_scrapped, itm_quantityOnProperStock) FROM jobs, subParts WHERE job_id=3 AND itm_drawing=1001 AND itm_master=1"));
            RowMenu(list, "W-3", "phaseMenuItem");
            Assert.Equal(new[] { TextLookup.Get(-690229188) + "1" + TextLookup.Get(-690229236), TextLookup.Get(-690350416) }, dialogs.Texts);
        }
        Assert.Equal("0|0|30|20|0|30", Scalar("SELECT CONCAT_WS('|', job_status, (SELECT GROUP_CONCAT(itm_quantityOnProperStock ORDER BY itm_drawing SEPARATOR '|') FROM subParts WHERE itm_master=1), (SELECT COUNT(*) FROM subPartsHistory), (SELECT drw_stock FROM drawings WHERE drw_id=1002)) FROM jobs WHERE job_id=3"));
        Assert.Equal(string.Empty, grid[15, Row(grid, "W-3")].Value);
        // The product's incoming quantity at the site again counts the whole order.
        Assert.Equal("12", Scalar("SELECT itm_quantityCovered FROM subParts WHERE itm_drawing=1001 AND itm_master=1"));
    }

    [Fact]
    public void AStepBackThatFailsChangesNothing()
    {
        Execute("INSERT INTO jobLineQuantities (plq_job, plq_drawing, plq_company, plq_qtyRequired) VALUES (1, 1002, 1, 20)");
        Execute("UPDATE subParts SET itm_allocated=20 WHERE itm_drawing=1002 AND itm_master=1");
        Execute("CREATE TRIGGER keepReservations BEFORE DELETE ON jobLineQuantities FOR EACH ROW SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT='refused'");
        OrderListControl list = Open("Production orders");
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            Assert.ThrowsAny<Exception>(delegate { RowMenu(list, "W-1", "phaseMenuItem"); });
        }
        Assert.Equal("1|1|20", Scalar("SELECT CONCAT_WS('|', job_status, (SELECT COUNT(*) FROM jobLineQuantities), itm_allocated) FROM jobs, subParts WHERE job_id=1 AND itm_drawing=1002 AND itm_master=1"));
    }

    [Fact]
    public void ShowsTheShortagesOfAReservedOrderAtItsSiteAndKeepsTheirMarksThere()
    {
        Execute("UPDATE jobs SET job_status=1 WHERE job_id=5");
        Execute("INSERT INTO jobLineQuantities (plq_job, plq_drawing, plq_company, plq_qtyRequired) VALUES (5, 1002, 2, 4)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master, itm_quantityOnProperStock) VALUES (1002, 2, 1)");
        OrderListControl list = Open("Production orders");
        Field<Button>(list, "siteBttn").PerformClick();
        Choose(Field<ComboBox>(list, "siteCombo"), 1);
        Pump(300);
        RowMenu(list, "W-5", "shortagesMenuItem");
        Pump(500);
        RecordsView view = Find<RecordsView>(list, delegate (RecordsView v) { return true; });
        DataGridView grid = Field<DataGridView>(view, "grid");
        Assert.Equal("Material shortages, order W-5", Field<Label>(view, "titleLabel").Text);
        Assert.Equal("A-200", Column(grid, 2));
        Assert.Equal("1|4|-3", grid[8, 0].Value + "|" + grid[9, 0].Value + "|" + grid[11, 0].Value);
        Assert.True(grid.Columns[8].Visible);
        Assert.False(grid.Columns[7].Visible);
        Call(view, "Grid_CellClick", null, new DataGridViewCellEventArgs(13, 0));
        Field<Button>(view, "saveButton").PerformClick();
        Assert.Equal("0|1", Scalar("SELECT GROUP_CONCAT(itm_mark ORDER BY itm_master SEPARATOR '|') FROM subParts WHERE itm_drawing=1002"));
        Field<Button>(view, "closeButton").PerformClick();
        Assert.True(view.IsDisposed);
        Assert.Equal("Production orders", AppData.GetCaption());
    }

    [Fact]
    public void PrintsListsAndExportsTheOrders()
    {
        OrderListControl list = Open("Production orders");
        bool previewed = false;
        using (DialogAnswerer dialogs = new DialogAnswerer(new Action<Form>(delegate (Form preview) { previewed = PrintedDocument(preview) != null; preview.Close(); })))
        {
            Field<Button>(list, "printBttn").PerformClick();
        }
        Assert.True(previewed);

        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "order-list.csv");
        System.IO.File.Delete(file);
        using (DialogAnswerer dialogs = new DialogAnswerer(file))
        {
            Field<Button>(list, "exportBttn").PerformClick();
        }
        string[] lines = System.IO.File.ReadAllLines(file);
        Assert.Equal("Order list", lines[0]);
        Assert.StartsWith("Order ref.,Completion date,Part number", lines[1]);
        Assert.StartsWith("W-1,", lines[2]);
        Assert.Equal(6, lines.Length);

        using (CommandStub mail = new CommandStub("xdg-email"))
        {
            Field<Button>(list, "mailBttn").PerformClick();
            string attachment = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Order list.csv");
            Assert.Equal(new[] { "--subject Order list --attach " + attachment }, mail.Calls());
            Assert.Equal(lines, System.IO.File.ReadAllLines(attachment));
        }
        Assert.True(Grid(list).Columns[3].Visible);
    }
}
