using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The part card (LedgerPanel): open, save, create, rename or copy, suppliers, the paged tabs, extra fields
// and notes, and the actions menu.
public class PartCardTests : ProgramTest
{
    private readonly MainForm form = StartMainForm();

    public PartCardTests()
    {
        Execute("INSERT INTO drawings (drw_id, drw_number, drw_name, drw_revision) VALUES (1001, 'A-100', 'Frame', 'B'), (1002, 'A-200', 'Bolt', 'A')");
        Execute("INSERT INTO pmStudies (pms_masterDrawing) VALUES (1001), (1002)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master, itm_location, itm_quantityOnProperStock) VALUES (1001, 1, 'R1', 5), (1002, 1, 'B7', 100)");
    }

    private static void Set(LedgerPanel card, string box, string text)
    {
        Field<Control>(card, box).Text = text;
    }

    [Fact]
    public void OpensAPartAndSavesItsStockWithAHistoryRow()
    {
        LedgerPanel card = OpenPartCard(form, "A-100");
        Assert.Equal("A-100|B|Frame|5|R1", string.Join("|", Field<TextBox>(card, "nameTextBox").Text, Field<TextBox>(card, "codeTextBox").Text, Field<TextBox>(card, "contactTextBox").Text, Field<TextBox>(card, "rateTextBox").Text, Field<TextBox>(card, "accountTextBox").Text));
        Set(card, "contactTextBox", string.Empty);
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(card, "saveButton").PerformClick();
            Assert.Equal(new[] { "Enter a part number and a description before saving the part." }, dialogs.Texts);
        }
        Set(card, "contactTextBox", "Frame, welded");
        Set(card, "rateTextBox", "9");
        Field<Button>(card, "saveButton").PerformClick();
        Pump(300);
        Assert.Equal("Frame, welded|9|9", Scalar("SELECT CONCAT_WS('|', drw_name, drw_stock, itm_quantityOnProperStock) FROM drawings JOIN subParts ON itm_drawing=drw_id AND itm_master=1 WHERE drw_id=1001"));
        Assert.Equal("4|5", Scalar("SELECT CONCAT_WS('|', itm_remaining, itm_quantityCovered) FROM subPartsHistory WHERE itm_id=1001"));
        Field<TabControl>(card, "tabControl").SelectedTab = Field<TabPage>(card, "ledgerTabPage");
        Pump(300);
        Assert.Equal(1, Field<DataGridView>(card, "ledgerGrid").RowCount);
    }

    [Fact]
    public void KeepsTheHistoryTabFilledAfterASave()
    {
        LedgerPanel card = OpenPartCard(form, "A-100");
        ShowTab(card, "ledgerTabPage");
        Set(card, "rateTextBox", "9");
        Field<Button>(card, "saveButton").PerformClick();
        Set(card, "rateTextBox", "7");
        Field<Button>(card, "saveButton").PerformClick();
        Pump(300);
        Assert.Equal(2, Field<DataGridView>(card, "ledgerGrid").RowCount);
    }

    [Fact]
    public void CreatesAPartThatThePartsListShowsAndRefusesADuplicate()
    {
        Navigate(form, "New part");
        Pump(500);
        LedgerPanel card = Find<LedgerPanel>(form, delegate (LedgerPanel c) { return c.Visible; });
        Set(card, "nameTextBox", "A-100");
        Set(card, "codeTextBox", "B");
        Set(card, "contactTextBox", "Another frame");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(card, "saveButton").PerformClick();
            Assert.Equal(new[] { "A part with this part number and revision already exists. Change the part number or the revision." }, dialogs.Texts);
        }
        Set(card, "nameTextBox", "C-300");
        Set(card, "rateTextBox", "3");
        Field<Button>(card, "saveButton").PerformClick();
        Pump(300);
        Assert.Equal("1003|C-300|3|1", Scalar("SELECT CONCAT_WS('|', drw_id, drw_number, itm_quantityOnProperStock, (SELECT COUNT(*) FROM pmStudies WHERE pms_masterDrawing=drw_id)) FROM drawings JOIN subParts ON itm_drawing=drw_id WHERE drw_number='C-300'"));
        Assert.True(Field<Panel>(card, "newRecordPanel").Visible);
        Field<Button>(card, "stayButton").PerformClick();
        Assert.False(Field<Panel>(card, "newRecordPanel").Visible);

        Navigate(form, "Parts (planning)");
        Pump(300);
        RecordGridPanel page = Find<RecordGridPanel>(form, delegate (RecordGridPanel p) { return p.Visible; });
        Assert.Equal(3, Field<DataGridView>(page, "grid").RowCount);
    }

    // A supplier row's cell edited as the user does: the value typed, then the end of the edit.
    private static void EndEdit(LedgerPanel card, DataGridView suppliers, int column, int row, string value)
    {
        suppliers[column, row].Value = value;
        typeof(LedgerPanel).GetMethod("itemsGrid_CellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(card, new object[] { null, new DataGridViewCellEventArgs(column, row) });
    }

    private static void ShowTab(LedgerPanel card, string tab)
    {
        Field<TabControl>(card, "tabControl").SelectedTab = Field<TabPage>(card, tab);
        Pump(300);
    }

    [Fact]
    public void SavesAChangedNumberAsACopyAndRenamesOtherwise()
    {
        LedgerPanel card = OpenPartCard(form, "A-100");
        Set(card, "nameTextBox", "A-101");
        Field<Button>(card, "saveButton").PerformClick();
        Assert.True(Field<Panel>(card, "renamePanel").Visible);
        Field<RadioButton>(card, "saveAsNewRadioButton").Checked = true;
        Field<Button>(card, "renameOkButton").PerformClick();
        Pump(300);
        Assert.Equal("A-100|A-101", Scalar("SELECT GROUP_CONCAT(drw_number ORDER BY drw_id SEPARATOR '|') FROM drawings WHERE drw_name='Frame'"));
        Set(card, "codeTextBox", "C");
        Field<Button>(card, "saveButton").PerformClick();
        Field<RadioButton>(card, "renameRadioButton").Checked = true;
        Field<Button>(card, "renameOkButton").PerformClick();
        Pump(300);
        Assert.Equal("A-101|C", Scalar("SELECT CONCAT_WS('|', drw_number, drw_revision) FROM drawings WHERE drw_id=1003"));
    }

    [Fact]
    public void AddsSuppliersChecksTheirCurrencyAndTakesThePreferredOnesCost()
    {
        Execute("INSERT INTO supplierAddress (id, name, code) VALUES (1, 'Bolt Supplies', 'BS'), (2, 'Steel Works', 'SW')");
        LedgerPanel card = OpenPartCard(form, "A-200");
        ShowTab(card, "itemsTabPage");
        Field<Button>(card, "addItemButton").PerformClick();
        DataGridView picker = Field<DataGridView>(card, "itemPickerGrid");
        Assert.Equal(2, picker.RowCount);
        typeof(LedgerPanel).GetMethod("itemPickerGrid_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(card, new object[] { null, new DataGridViewCellEventArgs(1, 0) });
        typeof(LedgerPanel).GetMethod("itemPickerGrid_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(card, new object[] { null, new DataGridViewCellEventArgs(1, 1) });
        DataGridView suppliers = Field<DataGridView>(card, "itemsGrid");
        EndEdit(card, suppliers, 10, 0, "2.50");
        EndEdit(card, suppliers, 10, 1, "3.00");
        EndEdit(card, suppliers, 11, 1, "eu1");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(card, "saveButton").PerformClick();
            Assert.Equal(new[] { "EU1" + TextLookup.Get(-690265775) }, dialogs.Texts);
        }
        EndEdit(card, suppliers, 11, 1, "eur");
        suppliers.CurrentCell = suppliers[3, 1];
        Field<ToolStripMenuItem>(card, "makePrimaryMenuItem").PerformClick();
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            Field<Button>(card, "saveButton").PerformClick();
        }
        Pump(300);
        Assert.Equal("EUR", Scalar("SELECT groupCode FROM supplierAddress WHERE id=2"));
        Assert.Equal("2:1|1:0", Scalar("SELECT GROUP_CONCAT(psu_supplier, ':', psu_preferred ORDER BY psu_preferred DESC SEPARATOR '|') FROM partSuppliers WHERE psu_drawing=1002"));
        Assert.Equal("3", Scalar("SELECT drw_costPrice FROM drawings WHERE drw_id=1002"));
    }

    [Fact]
    public void CostsAnAssemblyFromItsPartsInTheirSuppliersCurrency()
    {
        Execute("INSERT INTO supplierAddress (id, name, code, rate) VALUES (1, 'Bolt Supplies', 'BS', 2)");
        Execute("INSERT INTO partSuppliers (psu_drawing, psu_supplier, psu_preferred) VALUES (1002, 1, 1)");
        Execute("INSERT INTO avls (avl_gDrawing1, avl_drawing1, avl_qty) VALUES (1001, 1002, 4)");
        Execute("UPDATE drawings SET drw_costPrice=2.5 WHERE drw_id=1002");
        AppData.NotifyDataChanged();
        LedgerPanel card = OpenPartCard(form, "A-100");
        Choose(Field<ComboBox>(card, "modeComboBox"), 1);
        Assert.Equal("5.00", Field<TextBox>(card, "balanceTextBox").Text);
    }

    [Fact]
    public void ListsWhereUsedOrdersAndProductionOrdersAndStartsAProductionOrder()
    {
        Execute("INSERT INTO avls (avl_gDrawing1, avl_drawing1, avl_qty) VALUES (1001, 1002, 4)");
        Execute("INSERT INTO soheaders (so_id, so_ref) VALUES (1, 'Ref 7'), (2, 'Ref 8')");
        Execute("UPDATE soheaders SET so_closed=1 WHERE so_id=2");
        Execute("INSERT INTO soitems (soi_orderId, soi_drawing, soi_qty) VALUES (1, 1002, 30), (2, 1002, 5)");
        LedgerPanel card = OpenPartCard(form, "A-200");
        ShowTab(card, "linkedTabPage");
        Assert.Equal("A-100", Field<DataGridView>(card, "linkedGrid")[0, 0].Value);
        ShowTab(card, "jobsTabPage");
        Assert.Equal(1, Field<DataGridView>(card, "jobsGrid").RowCount);
        Field<RadioButton>(card, "jobsAllRadioButton").Checked = true;
        Pump(300);
        Assert.Equal(2, Field<DataGridView>(card, "jobsGrid").RowCount);

        Field<ToolStripMenuItem>(card, "stampMenuItem").PerformClick();
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(card, "stampOkButton").PerformClick();
            Assert.Equal(new[] { TextLookup.Get(-690264361) }, dialogs.Texts);
        }
        Field<TextBox>(card, "stampTextBox").Text = "W-9";
        Field<TextBox>(card, "stampCountTextBox").Text = "6";
        Field<Button>(card, "stampOkButton").PerformClick();
        Pump(500);
        Assert.Equal("W-9|1002|6|0", Scalar("SELECT CONCAT_WS('|', job_label, job_drawing, job_qty, job_status) FROM jobs"));
        Assert.Equal("6", Scalar("SELECT itm_quantityCovered FROM subParts WHERE itm_drawing=1002 AND itm_master=1"));
        Assert.NotNull(Find<OrderGridControl>(card, delegate (OrderGridControl o) { return true; }));
    }

    [Fact]
    public void SavesNotesAndExtraFieldsWithTheirCaptions()
    {
        LedgerPanel card = OpenPartCard(form, "A-100");
        Set(card, "notesTextBox", "Keep dry");
        ShowTab(card, "addressTabPage");
        Set(card, "addressCaption1TextBox", "Colour");
        Set(card, "address1TextBox", "Red");
        Field<Button>(card, "saveButton").PerformClick();
        Pump(300);
        Assert.Equal("Keep dry|Colour|Red", Scalar("SELECT CONCAT_WS('|', (SELECT notes FROM notes WHERE kind='PRT' AND recordId=1001), (SELECT caption1 FROM partFieldCaptions), drw_field1) FROM drawings WHERE drw_id=1001"));
    }

    [Fact]
    public void LocksEditingBelowTheEditLevelAndClosesForAnUnknownPart()
    {
        AppData.CurrentUser.Level = 1;
        try
        {
            LedgerPanel card = OpenPartCard(form, "A-100");
            Assert.True(Field<TextBox>(card, "nameTextBox").ReadOnly);
            Assert.False(Field<Button>(card, "addItemButton").Enabled);
        }
        finally
        {
            AppData.CurrentUser.Level = 2;
        }
        RecordGridPanel page = Find<RecordGridPanel>(form, delegate (RecordGridPanel p) { return p.Visible; });
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            LedgerPanel unknown = new LedgerPanel(9999, 1);
            page.Controls.Add(unknown);
            Pump(500);
            Assert.Equal(new[] { TextLookup.Get(-690260166) }, dialogs.Texts);
            Assert.Null(unknown.Parent);
        }
    }

    [Fact]
    public void AttachesFilesThatThePartsListShowsAndCostsAnAssemblyFromItsParts()
    {
        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "drawing-A100.pdf");
        System.IO.File.WriteAllText(file, "drawing");
        Execute("INSERT INTO avls (avl_gDrawing1, avl_drawing1, avl_qty) VALUES (1001, 1002, 4)");
        Execute("UPDATE drawings SET drw_costPrice=2.5 WHERE drw_id=1002");
        LedgerPanel card = OpenPartCard(form, "A-100");
        ShowTab(card, "attachmentsTabPage");
        AttachmentPanel files = Find<AttachmentPanel>(card, delegate (AttachmentPanel a) { return true; });
        using (DialogAnswerer dialogs = new DialogAnswerer(file))
        {
            Find<Button>(files, delegate (Button b) { return b.Text == "Add..."; }).PerformClick();
        }
        Choose(Field<ComboBox>(card, "modeComboBox"), 1);
        Assert.Equal("10.00", Field<TextBox>(card, "balanceTextBox").Text);
        Field<Button>(card, "saveButton").PerformClick();
        Pump(300);
        Assert.Equal(file + "|10", Scalar("SELECT CONCAT_WS('|', att_file, drw_costPrice) FROM attachments JOIN drawings ON drw_id=att_record WHERE att_record=1001"));
        Assert.Equal("1,drawing-A100.pdf," + file, Scalar("SELECT itm_attachmentUrl FROM subParts WHERE itm_drawing=1001"));

        AttachmentPanel popup = new AttachmentPanel(1001, true);
        card.Controls.Add(popup);
        Pump(200);
        Assert.Equal(1, Find<ListBox>(popup, delegate (ListBox l) { return true; }).Items.Count);
        Assert.False(Find<Button>(popup, delegate (Button b) { return b.Text == "Remove"; }).Visible);
    }

    [Fact]
    public void SavesATypedChangeToASavedSupplierRowAndRefusesALetterInItsPrice()
    {
        Execute("INSERT INTO supplierAddress (id, name, code) VALUES (1, 'Bolt Supplies', 'BS')");
        Execute("INSERT INTO partSuppliers (psu_drawing, psu_supplier, psu_partNumber, psu_preferred, psu_price) VALUES (1002, 1, 'BS-M8', 1, 2)");
        LedgerPanel card = OpenPartCard(form, "A-200");
        ShowTab(card, "itemsTabPage");
        DataGridView suppliers = Field<DataGridView>(card, "itemsGrid");
        Type(suppliers, 6, 0, "BS-M10");
        Field<Button>(card, "saveButton").PerformClick();
        Type(suppliers, 10, 0, "7a.5");
        Field<Button>(card, "saveButton").PerformClick();
        Pump(300);
        Assert.Equal("BS-M10|7.5", Scalar("SELECT CONCAT_WS('|', psu_partNumber, psu_price + 0) FROM partSuppliers WHERE psu_drawing=1002"));
    }

    [Fact]
    public void ShowsTheManufacturersMarkOnItsSavedSupplierRow()
    {
        Execute("INSERT INTO supplierAddress (id, name, code) VALUES (1, 'Bolt Supplies', 'BS'), (2, 'Steel Works', 'SW')");
        Execute("INSERT INTO partSuppliers (psu_drawing, psu_supplier, psu_partNumber, psu_preferred) VALUES (1002, 1, 'BS-M8', 1), (1002, 2, 'SW-8', 0)");
        Execute("UPDATE drawings SET drw_primarySupplier='2,SW,SW-8' WHERE drw_id=1002");
        LedgerPanel card = OpenPartCard(form, "A-200");
        ShowTab(card, "itemsTabPage");
        DataGridView suppliers = Field<DataGridView>(card, "itemsGrid");
        Assert.Equal("BS-M8:|SW-8:(M)", suppliers[6, 0].Value + ":" + suppliers[5, 0].Value + "|" + suppliers[6, 1].Value + ":" + suppliers[5, 1].Value);
    }

    [Fact]
    public void MarksTheManufacturerRemovesASupplierAndListsPurchaseOrders()
    {
        Execute("INSERT INTO supplierAddress (id, name, code) VALUES (1, 'Bolt Supplies', 'BS'), (2, 'Steel Works', 'SW')");
        Execute("INSERT INTO partSuppliers (psu_drawing, psu_supplier, psu_partNumber, psu_preferred) VALUES (1002, 1, 'BS-M8', 1), (1002, 2, 'SW-8', 0)");
        Execute("INSERT INTO purchaseOrders (po_id, po_number, po_supplier) VALUES (1, 'P0001', 1)");
        Execute("INSERT INTO purchaseOrderLines (pul_orderId, pul_drawing, pul_qty) VALUES (1, 1002, 40)");
        LedgerPanel card = OpenPartCard(form, "A-200");
        ShowTab(card, "ordersTabPage");
        Assert.Equal(1, Field<DataGridView>(card, "ordersGrid").RowCount);
        ShowTab(card, "itemsTabPage");
        DataGridView suppliers = Field<DataGridView>(card, "itemsGrid");
        suppliers.CurrentCell = suppliers[3, 0];
        Field<ToolStripMenuItem>(card, "markMenuItem").PerformClick();
        suppliers.CurrentCell = suppliers[3, 1];
        suppliers.Rows[1].Selected = true;
        Field<ToolStripMenuItem>(card, "removeMenuItem").PerformClick();
        Field<Button>(card, "saveButton").PerformClick();
        Pump(300);
        Assert.Equal("1,BS,BS-M8", Scalar("SELECT drw_primarySupplier FROM drawings WHERE drw_id=1002"));
        Assert.Equal("1", Scalar("SELECT GROUP_CONCAT(psu_supplier) FROM partSuppliers WHERE psu_drawing=1002"));

        Field<ToolStripMenuItem>(card, "subjectMenuItem").PerformClick();
        Assert.NotNull(Find<SubjectEditor>(card, delegate (SubjectEditor s) { return true; }));
        Field<ToolStripMenuItem>(card, "detailsMenuItem").PerformClick();
        Pump(300);
        Assert.Equal("BS", Field<DataGridView>(Find<DetailPanel2>(card, delegate (DetailPanel2 d) { return true; }), "grid")[0, 0].Value);
    }
}
