using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The shortage list (RecordsView) as the main window's page: the reserved components of production orders
// against stock and incoming purchase lines of the site, its marks, print and export.
public class ShortageListTests : ProgramTest
{
    private readonly MainForm form = StartMainForm();

    public ShortageListTests()
    {
        Execute("UPDATE sites SET name='Branch', code='BR' WHERE site_id=2");
        AppData.LoadCurrentCompany();
        Execute("INSERT INTO supplierAddress (id, name, code) VALUES (1, 'Bolt Supplies', 'BS')");
        Execute("INSERT INTO drawings (drw_id, drw_number, drw_name, drw_make, drw_leadDays) VALUES (1001, 'A-100', 'Frame', 1, ''), (1002, 'A-200', 'Bolt', 0, '5'), (1003, 'C-400', 'Sheet', 0, '10')");
        Execute("INSERT INTO partSuppliers (psu_drawing, psu_supplier, psu_partNumber, psu_preferred) VALUES (1002, 1, 'BS-M8', 1)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master, itm_quantityOnProperStock, itm_mark) VALUES (1002, 1, 30, 0), (1003, 1, 20, 0), (1002, 2, 7, 1)");
        Execute("INSERT INTO jobs (job_id, job_label, job_drawing, job_masterCompany, job_date, job_qty, job_status) VALUES (1, 'W-1', 1001, 1, CURDATE() + INTERVAL 2 DAY, 5, 1), (2, 'W-2', 1001, 1, CURDATE() + INTERVAL 10 DAY, 4, 1), (3, 'W-3', 1001, 2, CURDATE() + INTERVAL 3 DAY, 1, 1)");
        Execute("INSERT INTO jobLineQuantities (plq_job, plq_drawing, plq_company, plq_qtyRequired) VALUES (1, 1002, 1, 20), (1, 1003, 1, 10), (2, 1002, 1, 16), (2, 1003, 1, 8), (3, 1002, 2, 4)");
        Execute("INSERT INTO purchaseOrders (po_id, po_number, po_supplier, po_masterCompany) VALUES (1, '0005', 1, 1), (2, '0006', 1, 2)");
        Execute("INSERT INTO purchaseOrderLines (pul_orderId, pul_drawing, pul_qty, pul_received, pul_dueDate) VALUES (1, 1002, 10, 0, CURDATE() + INTERVAL 12 DAY), (2, 1002, 50, 0, CURDATE() + INTERVAL 5 DAY)");
    }

    private RecordsView Open()
    {
        Navigate(form, "Shortages");
        Pump(800);
        return Find<RecordsView>(form, delegate (RecordsView v) { return true; });
    }

    private static DataGridView Grid(RecordsView view)
    {
        return Field<DataGridView>(view, "grid");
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
            text = (text == null ? string.Empty : text + "|") + grid[column, row].Value;
        }
        return text;
    }

    // Picks the date in the picker as the user does.
    private static void PickDate(RecordsView view, DateTime date)
    {
        Field<DateTimePicker>(view, "datePicker").Value = date;
        Field<Button>(view, "refreshButton").PerformClick();
    }

    [Fact]
    public void SetsTheDemandAgainstStockAndIncomingLinesOfTheSiteAndFlagsTheFirstShortage()
    {
        RecordsView view = Open();
        DataGridView grid = Grid(view);
        Assert.Equal(DateTime.Today.AddMonths(1).ToShortDateString(), Field<TextBox>(view, "dateTextBox").Text);
        // A separator, the item's header with its stock, then its lines by date; the other site's purchase
        // line does not count.
        Assert.Equal("||WO: W-1|WO: W-2|PO 0005", Column(grid, 7));
        Assert.Equal("|A-200|||", Column(grid, 2));
        Assert.Equal("|30|10|-6|4", Column(grid, 11));
        Assert.Equal("||||10", Column(grid, 10));
        Assert.Equal(Color.Beige, grid.Rows[1].DefaultCellStyle.BackColor);
        Assert.Equal(Color.Coral, grid[11, 3].Style.BackColor);
        Assert.Equal("5", grid[15, 3].Value);
        Assert.Equal(DateTime.Today.AddDays(4).ToShortDateString(), grid[16, 3].Value);
        Assert.Equal(Color.Orange, grid[16, 3].Style.BackColor);
        Assert.Equal("N", grid[14, 3].Value);
        Assert.Null(grid[14, 2].Value);

        Field<ToolStripMenuItem>(view, "shortagesMenuItem").PerformClick();
        Assert.Equal("|A-200|||||C-400||", Column(grid, 2));
        Assert.Equal("|20|10|2", Column(grid, 11).Substring(Column(grid, 11).Length - 8));
        Field<ToolStripMenuItem>(view, "shortagesMenuItem").PerformClick();

        PickDate(view, DateTime.Today.AddDays(5));
        Assert.Equal(0, grid.RowCount);
    }

    [Fact]
    public void RefusesADateThatIsNotInTheFuture()
    {
        RecordsView view = Open();
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            PickDate(view, DateTime.Today);
            Assert.Equal(new[] { TextLookup.Get(-690239283), TextLookup.Get(-690241382) }, dialogs.Texts);
        }
        Assert.Equal(DateTime.Today.AddMonths(1).ToShortDateString(), Field<TextBox>(view, "dateTextBox").Text);
        Assert.Equal(5, Grid(view).RowCount);
    }

    [Fact]
    public void KeepsTheHandledMarksOfTheSiteAndAsksBeforeClosingWithUnsavedOnes()
    {
        RecordsView view = Open();
        DataGridView grid = Grid(view);
        Button save = Field<Button>(view, "saveButton");
        Call(view, "Grid_CellClick", null, new DataGridViewCellEventArgs(13, 3));
        Assert.Equal("Y", grid[14, 3].Value);
        Assert.True(save.Enabled);
        save.PerformClick();
        Assert.False(save.Enabled);
        Assert.Equal("1002:1:1,1002:2:1,1003:1:0", Scalar("SELECT GROUP_CONCAT(CONCAT_WS(':', itm_drawing, itm_master, itm_mark) ORDER BY itm_drawing, itm_master) FROM subParts"));
        Field<Button>(view, "refreshButton").PerformClick();
        Assert.Equal("Y", grid[14, 3].Value);

        Call(view, "Grid_CellClick", null, new DataGridViewCellEventArgs(13, 3));
        Assert.Equal("N", grid[14, 3].Value);
        using (DialogAnswerer dialogs = new DialogAnswerer("No", "Yes"))
        {
            Field<Button>(view, "closeButton").PerformClick();
            Assert.False(view.IsDisposed);
            Field<Button>(view, "closeButton").PerformClick();
            Assert.Equal(new[] { TextLookup.Get(-690238526), TextLookup.Get(-690238526) }, dialogs.Texts);
        }
        Assert.True(view.IsDisposed);
        Assert.Equal(0, form.TabCount);
        Assert.Equal("1", Scalar("SELECT itm_mark FROM subParts WHERE itm_drawing=1002 AND itm_master=1"));
    }

    [Fact]
    public void AClearedMarkStaysClearedAfterASaveAndGo()
    {
        Execute("UPDATE subParts SET itm_mark=1 WHERE itm_drawing=1002 AND itm_master=1");
        RecordsView view = Open();
        Call(view, "Grid_CellClick", null, new DataGridViewCellEventArgs(13, 3));
        Field<Button>(view, "saveButton").PerformClick();
        Field<Button>(view, "refreshButton").PerformClick();
        Assert.Equal("N", Grid(view)[14, 3].Value);
    }

    [Fact]
    public void PrintsAndExportsTheListAndAnEmptyListGivesItsMessage()
    {
        RecordsView view = Open();
        PickDate(view, DateTime.Today.AddDays(1));
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(view, "printButton").PerformClick();
            Assert.Equal(new[] { TextLookup.Get(-690252125) }, dialogs.Texts);
        }
        PickDate(view, DateTime.Today.AddMonths(1));
        bool previewed = false;
        using (DialogAnswerer dialogs = new DialogAnswerer(new Action<Form>(delegate (Form preview) { previewed = PrintedDocument(preview) != null; preview.Close(); })))
        {
            Field<Button>(view, "printButton").PerformClick();
        }
        Assert.True(previewed);

        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "shortages.csv");
        System.IO.File.Delete(file);
        using (DialogAnswerer dialogs = new DialogAnswerer(file))
        {
            Field<Button>(view, "exportButton").PerformClick();
        }
        string[] lines = System.IO.File.ReadAllLines(file);
        Assert.StartsWith("Part no.,Item,Supplier,Supplier code,Due date,Source,Required qty.,Incoming qty.,Balance,Lead time (days),Order before", lines[0]);
        Assert.Contains(lines, delegate (string line) { return line.StartsWith("A-200,Bolt,Bolt Supplies,BS-M8,") && line.EndsWith(",30,,"); });
        Assert.Equal("Shortage list", lines[lines.Length - 1]);
        Assert.True(Grid(view).Columns[13].Visible);

        using (CommandStub mail = new CommandStub("xdg-email"))
        {
            Field<Button>(view, "mailButton").PerformClick();
            string attachment = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "export.csv");
            Assert.Equal(new[] { "--subject  --attach " + attachment }, mail.Calls());
            Assert.Equal(lines, System.IO.File.ReadAllLines(attachment));
        }
    }
}
