using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

// The bill of materials and production steps (OrderGridControl), and the export of its grid (ExportForm).
public class BillOfMaterialsTests : ProgramTest
{
    private readonly MainForm form = StartMainForm();

    public BillOfMaterialsTests()
    {
        Execute("INSERT INTO supplierAddress (id, name, code, rate) VALUES (1, 'Bolt Supplies', 'BS', 2)");
        Execute("INSERT INTO drawings (drw_id, drw_number, drw_name, drw_make, drw_makeType, drw_costPrice, drw_primarySupplier) VALUES (1001, 'A-100', 'Frame', 1, 'Make', 0, ''), (1002, 'A-200', 'Bolt', 0, 'Buy', 2.5, '1,BS,BS-M8'), (1003, 'B-300', 'Panel', 1, 'Make', 0, ''), (1004, 'C-400', 'Sheet', 0, 'Buy', 7, '')");
        Execute("INSERT INTO partSuppliers (psu_drawing, psu_supplier, psu_partNumber, psu_preferred, psu_price) VALUES (1002, 1, 'BS-M8', 1, 2.5)");
        Execute("INSERT INTO pmStudies (pms_masterDrawing) VALUES (1001), (1002), (1003), (1004)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master, itm_quantityOnProperStock) VALUES (1001, 1, 0), (1002, 1, 100), (1003, 1, 1), (1004, 1, 50)");
        Execute("INSERT INTO avls (avl_gDrawing1, avl_drawing1, avl_qty) VALUES (1001, 1002, 4), (1001, 1003, 2), (1003, 1004, 3)");
    }

    private static DataGridView Grid(OrderGridControl bom)
    {
        return Field<DataGridView>(bom, "dataGridView1");
    }

    // The part's bill of materials from its card's actions menu.
    private OrderGridControl OpenBom(string number)
    {
        LedgerPanel card = OpenPartCard(form, number);
        Field<ToolStripMenuItem>(card, "ordersGridMenuItem").PerformClick();
        Pump(500);
        return Find<OrderGridControl>(card, delegate (OrderGridControl o) { return true; });
    }

    private static string Column(DataGridView grid, int column)
    {
        string text = string.Empty;
        for (int row = 0; row < grid.RowCount; row++)
        {
            text += (row > 0 ? "|" : string.Empty) + grid[column, row].Value;
        }
        return text;
    }

    [Fact]
    public void ExplodesForAQuantityWithCostsAndStopsACircularBill()
    {
        OrderGridControl bom = OpenBom("A-100");
        Field<TextBox>(bom, "textBox4").Text = "3";
        Field<Button>(bom, "button_refresh").PerformClick();
        Pump(300);
        Assert.Equal("A-100|A-200|B-300|C-400", Column(Grid(bom), 6));
        Assert.Equal("|12|6|18", Column(Grid(bom), 23));
        Assert.Equal("|1.25||7", Column(Grid(bom), 28));
        Assert.Equal(141.0, AppData.ToNumber(Field<TextBox>(bom, "textBox_totalCJ_").Text));
        Field<TextBox>(bom, "textBox4").Text = "x";
        Field<Button>(bom, "button_refresh").PerformClick();
        Assert.Equal("1", Field<TextBox>(bom, "textBox4").Text);

        Execute("INSERT INTO avls (avl_gDrawing1, avl_drawing1, avl_qty) VALUES (1003, 1001, 1)");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(bom, "button_refresh").PerformClick();
            Assert.Equal(new[] { TextLookup.Get(-690282912) }, dialogs.Texts);
        }
        Assert.InRange(Grid(bom).RowCount, 20, 80);
    }

    // A new production order for the part, from its card, opened in the bill of materials.
    private OrderGridControl StartProductionOrder(string number, string quantity)
    {
        LedgerPanel card = OpenPartCard(form, number);
        Field<ToolStripMenuItem>(card, "stampMenuItem").PerformClick();
        Field<TextBox>(card, "stampTextBox").Text = "W-1";
        Field<TextBox>(card, "stampCountTextBox").Text = quantity;
        Field<Button>(card, "stampOkButton").PerformClick();
        Pump(500);
        return Find<OrderGridControl>(card, delegate (OrderGridControl o) { return true; });
    }

    // The production order opened again as the parts list's popup opens it (RecordGridPanel.OpenRecord).
    private OrderGridControl OpenProductionOrder(int partId)
    {
        RecordGridPanel page = Find<RecordGridPanel>(form, delegate (RecordGridPanel p) { return p.Visible; });
        typeof(RecordGridPanel).GetMethod("OpenRecord", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { 2, AppData.ToInt(Scalar("SELECT MAX(job_id) FROM jobs")), partId });
        Pump(500);
        return Find<OrderGridControl>(page, delegate (OrderGridControl o) { return !o.IsDisposed && o.Parent == page; });
    }

    internal static void Step(OrderGridControl bom, string radio)
    {
        RadioButton button = Field<RadioButton>(bom, radio);
        button.Checked = true;
        typeof(OrderGridControl).GetMethod("radioButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(bom, new object[] { button, EventArgs.Empty });
        Field<Button>(bom, "button_lock").PerformClick();
        Pump(300);
    }

    [Fact]
    public void RunsAProductionOrdersStepsEachInOneTransaction()
    {
        OrderGridControl bom = StartProductionOrder("B-300", "2");
        Assert.True(Field<Panel>(bom, "panel_lockThisNote").Visible);
        Step(bom, "radioButton1");
        Assert.Equal("1|6", Scalar("SELECT CONCAT_WS('|', job_status, (SELECT itm_allocated FROM subParts WHERE itm_drawing=1004 AND itm_master=1)) FROM jobs"));
        bom = OpenProductionOrder(1003);
        Step(bom, "radioButton3");
        Assert.Equal("2|44|-6", Scalar("SELECT CONCAT_WS('|', job_status, (SELECT itm_quantityOnProperStock FROM subParts WHERE itm_drawing=1004 AND itm_master=1), (SELECT itm_remaining FROM subPartsHistory WHERE itm_id=1004)) FROM jobs"));
        bom = OpenProductionOrder(1003);
        Field<TextBox>(bom, "textBox_newProducedQty").Text = "3";
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Step(bom, "radioButton2");
            Assert.Equal(new[] { TextLookup.Get(-690290369) }, dialogs.Texts);
        }
        Field<TextBox>(bom, "textBox_newProducedQty").Text = "2";
        Step(bom, "radioButton2");
        Assert.Equal("3|2|3", Scalar("SELECT CONCAT_WS('|', job_status, job_produced, (SELECT itm_quantityOnProperStock FROM subParts WHERE itm_drawing=1003 AND itm_master=1)) FROM jobs"));
    }

    [Fact]
    public void ReservesAndIssuesAComponentWithAttachmentsInFull()
    {
        Execute("UPDATE subParts SET itm_attachmentUrl='1,sheet.pdf,/tmp/sheet.pdf' WHERE itm_drawing=1004");
        Execute("INSERT INTO usersettings (name, value, extra) VALUES ('BOMListColumns', 'YYYYYNNNNNNNYNYNN', 'NYYYYNNNNNNNYNNNN')");
        OrderGridControl bom = StartProductionOrder("B-300", "2");
        Assert.IsType<Bitmap>(Grid(bom)[10, 1].Value);
        Step(bom, "radioButton1");
        Step(OpenProductionOrder(1003), "radioButton3");
        Assert.Equal("2|44|-6", Scalar("SELECT CONCAT_WS('|', job_status, (SELECT itm_quantityOnProperStock FROM subParts WHERE itm_drawing=1004 AND itm_master=1), (SELECT itm_remaining FROM subPartsHistory WHERE itm_id=1004)) FROM jobs"));
    }

    private static string Visible(DataGridView grid)
    {
        string text = string.Empty;
        for (int row = 0; row < grid.RowCount; row++)
        {
            if (grid.Rows[row].Visible)
            {
                text += (text == string.Empty ? string.Empty : "|") + grid[6, row].Value + ":" + grid[23, row].Value + ":" + grid[24, row].Value;
            }
        }
        return text;
    }

    [Fact]
    public void ShowsOneOrAllLevelsAndASummaryAndExportsTheGrid()
    {
        Execute("INSERT INTO avls (avl_gDrawing1, avl_drawing1, avl_qty) VALUES (1003, 1002, 1)");
        OrderGridControl bom = OpenBom("A-100");
        Field<TextBox>(bom, "textBox4").Text = "2";
        Field<Button>(bom, "button_refresh").PerformClick();
        Assert.Equal("A-100::|A-200:8:|B-300:4:|A-200:4:|C-400:12:", Visible(Grid(bom)));
        Field<ToolStripMenuItem>(bom, "TsiSingleLevel").PerformClick();
        Assert.Equal("A-100::|A-200:8:|B-300:4:", Visible(Grid(bom)));
        Field<ToolStripMenuItem>(bom, "TsiMultiLevel").PerformClick();
        Field<ToolStripMenuItem>(bom, "TsiPrintPlus").PerformClick();
        Assert.Equal("A-200:4:12|C-400:12:12", Visible(Grid(bom)));

        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bom-export.csv");
        System.IO.File.Delete(file);
        using (DialogAnswerer dialogs = new DialogAnswerer(file))
        {
            Field<ToolStripMenuItem>(bom, "TsiSave2Excel").PerformClick();
        }
        string[] lines = System.IO.File.ReadAllLines(file);
        Assert.Contains(lines, delegate (string line) { return line.StartsWith("A-200,") && line.Contains(",12,"); });
        Assert.Contains(lines, delegate (string line) { return line.StartsWith("Part number,"); });
    }

    [Fact]
    public void SavesTheChosenColumnsAndListsAPartsAttachments()
    {
        Execute("INSERT INTO attachments (att_record, att_file) VALUES (1002, '/tmp/bolt.pdf')");
        Execute("UPDATE subParts SET itm_attachmentUrl='1,bolt.pdf,/tmp/bolt.pdf' WHERE itm_drawing=1002");
        OrderGridControl bom = OpenBom("A-100");
        Field<ToolStripMenuItem>(bom, "TsiColumns").PerformClick();
        Field<CheckBox>(bom, "checkBox31").Checked = true;
        Field<CheckBox>(bom, "checkBox8").Checked = true;
        Field<Button>(bom, "button_ListOfColumns").PerformClick();
        Assert.Equal("YYYYYNNNNNNNYNYNN|NYYYYNNNNNNNYNNNN", Scalar("SELECT CONCAT(value, '|', extra) FROM usersettings WHERE name='BOMListColumns'"));
        Assert.True(Grid(bom).Columns[10].Visible);
        Assert.True(Grid(bom).Columns[12].Visible);

        Field<ToolStripMenuItem>(bom, "TsiSingleLevel").PerformClick();
        Assert.IsType<Bitmap>(Grid(bom)[10, 1].Value);
        typeof(OrderGridControl).GetMethod("dataGridView1_CellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(bom, new object[] { null, new DataGridViewCellEventArgs(10, 1) });
        Pump(300);
        AttachmentPanel files = Find<AttachmentPanel>(bom, delegate (AttachmentPanel a) { return true; });
        Assert.Equal("/tmp/bolt.pdf", Find<ListBox>(files, delegate (ListBox l) { return true; }).Items[0]);
    }

    [Fact]
    public void RefusesProductionStepsBelowTheirLevel()
    {
        StartProductionOrder("B-300", "2");
        AppData.CurrentUser.Level = 1;
        try
        {
            OrderGridControl bom = OpenProductionOrder(1003);
            Assert.False(Field<Panel>(bom, "panel_lockThisNote").Visible);
            Assert.False(Field<Button>(bom, "button_notBulk").Visible);
        }
        finally
        {
            AppData.CurrentUser.Level = 2;
        }
    }

    [Fact]
    public void BookingChecksItsQuantitiesAndSendsTheListByMail()
    {
        OrderGridControl bom = StartProductionOrder("B-300", "2");
        Field<TextBox>(bom, "textBox_newProducedQty").Text = "1";
        using (DialogAnswerer dialogs = new DialogAnswerer("Cancel"))
        {
            Step(bom, "radioButton2");
            Assert.Equal(new[] { TextLookup.Get(-690289928) + "1" + TextLookup.Get(-690289885) }, dialogs.Texts);
        }
        Field<TextBox>(bom, "textBox_newProducedQty").Text = "-1";
        using (DialogAnswerer dialogs = new DialogAnswerer("OK"))
        {
            Step(bom, "radioButton2");
            Assert.Equal(TextLookup.Get(-690290540), dialogs.Texts[dialogs.Texts.Count - 1]);
        }
        Field<TextBox>(bom, "textBox_newProducedQty").Text = "0";
        Field<TextBox>(bom, "textBox_newOtherQty").Text = "0";
        using (DialogAnswerer dialogs = new DialogAnswerer("OK"))
        {
            Step(bom, "radioButton2");
            Assert.Equal(TextLookup.Get(-690290456), dialogs.Texts[dialogs.Texts.Count - 1]);
        }
        Assert.Equal("0|0", Scalar("SELECT CONCAT_WS('|', job_status, job_produced) FROM jobs"));

        using (CommandStub mail = new CommandStub("xdg-email"))
        {
            Field<ToolStripMenuItem>(bom, "TsiSend2Mail").PerformClick();
            Assert.Contains("--attach " + AppData.MainWindow.MailAttachment, mail.Calls()[0]);
            Assert.Contains("B-300,", System.IO.File.ReadAllText(AppData.MainWindow.MailAttachment));
        }
    }
}
