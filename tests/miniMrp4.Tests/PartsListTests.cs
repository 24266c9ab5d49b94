using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The parts list (RecordGridPanel): search, sub-rows, cell edits, removal, levels, columns, export, sites,
// the quantity popups (RecordPopup) and the row menu's sub-screens.
public class PartsListTests : ProgramTest
{
    private readonly MainForm form = StartMainForm();

    public PartsListTests()
    {
        Execute("INSERT INTO drawings (drw_id, drw_number, drw_name, drw_revision, drw_class) VALUES (1001, 'A-100', 'Frame', 'B', '0'), (1002, 'A-200', 'Bolt', 'A', '0'), (1003, 'B-300', 'Panel', 'C', '-1')");
        Execute("INSERT INTO pmStudies (pms_masterDrawing) VALUES (1001), (1002), (1003)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master, itm_location, itm_quantityOnProperStock) VALUES (1001, 1, 'R1', 5), (1002, 1, 'B7', 100), (1003, 1, 'S2', 2)");
    }

    private RecordGridPanel Open(string entry)
    {
        Navigate(form, entry);
        Pump(300);
        return Find<RecordGridPanel>(form, delegate (RecordGridPanel p) { return p.Visible; });
    }

    private static void Call(object owner, string method, params object[] arguments)
    {
        owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, arguments);
    }

    private static DataGridView Grid(RecordGridPanel page)
    {
        return Field<DataGridView>(page, "grid");
    }

    private static int Row(RecordGridPanel page, string number)
    {
        DataGridView grid = Grid(page);
        for (int row = 0; row < grid.RowCount; row++)
        {
            if (string.Concat(grid[5, row].Value) == number)
            {
                return row;
            }
        }
        return -1;
    }

    private static void CellClick(object owner, string handler, int column, int row)
    {
        Call(owner, handler, null, new DataGridViewCellEventArgs(column, row));
        Pump(300);
    }

    // Selects a part's row through its "-" handle (which also pops up the row menu) and runs a menu item.
    private static void RowMenu(RecordGridPanel page, string number, string item)
    {
        Grid(page).CurrentCell = Grid(page)[5, Row(page, number)];
        CellClick(page, "GridCellClick", 1, Row(page, number));
        Field<ContextMenuStrip>(page, "rowContextMenu").Close();
        Field<ToolStripMenuItem>(page, item).PerformClick();
        Pump(300);
    }

    // Edits a cell as the user does after unlocking: the value typed, then the end of the edit.
    private static void Edit(RecordGridPanel page, int column, int row, object value)
    {
        Grid(page)[column, row].Value = value;
        page.GetType().GetField("cellEdited", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, true);
        Call(page, "GridCellEndEdit", null, new DataGridViewCellEventArgs(column, row));
    }

    private static void Search(RecordGridPanel page, string begins)
    {
        Field<TextBox>(page, "beginsTextBox").Text = begins;
        Call(page, "SearchBoxKeyPress", null, new KeyPressEventArgs((char)13));
    }

    [Fact]
    public void ListsAndSearchesPartsInBothModesWithCustomHeadersAndLevelFilter()
    {
        Execute("UPDATE Settings SET CustomColumnLocation='Bin'");
        RecordGridPanel page = Open("Parts (planning)");
        Assert.Equal(3, Grid(page).RowCount);
        Assert.Equal("Bin", Grid(page).Columns[27].HeaderText);
        Search(page, "A-*0");
        Assert.Equal(2, Grid(page).RowCount);
        Search(page, "B");
        Assert.Equal("B-300", Grid(page)[5, 0].Value);
        Assert.Equal("Level 2", Grid(page)[10, 0].Value);
        Search(page, string.Empty);
        Field<ToolStripMenuItem>(page, "includeLevel2MenuItem").PerformClick();
        Assert.Equal(-1, Row(page, "B-300"));
        Assert.Equal(2, Grid(page).RowCount);

        Execute("UPDATE drawings SET drw_reqProdFgApprovedDate='2026-01-01' WHERE drw_id=1002");
        page = Open("Parts (production)");
        Assert.Equal(1, Grid(page).RowCount);
        Assert.Equal("A-200", Grid(page)[5, 0].Value);
    }

    [Fact]
    public void ExpandsAndCollapsesAPartsRowsAtOtherSites()
    {
        Execute("UPDATE sites SET name='Plant 2' WHERE site_id=2");
        AppData.LoadCurrentCompany();
        Execute("INSERT INTO boxrecords (boxDrawing, company, qty) VALUES (1001, 1, 8)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master, itm_location, itm_specialTerm, itm_quantityOnProperStock) VALUES (2, 1001, 'East', 'overflow', 3)");
        RecordGridPanel page = Open("Parts (planning)");
        int row = Row(page, "A-100");
        Assert.Equal("+", Grid(page)[13, row].Value);
        Assert.Equal(8.0, Grid(page)[16, row].Value);
        Assert.True(Grid(page).Columns[13].Visible);
        CellClick(page, "GridCellClick", 13, row);
        Assert.Equal(4, Grid(page).RowCount);
        Assert.Equal("East - overflow [x]", Grid(page)[15, row + 1].Value);
        Assert.Equal(3.0, Grid(page)[16, row + 1].Value);
        CellClick(page, "GridCellClick", 13, row);
        Assert.Equal(3, Grid(page).RowCount);
        Assert.Equal("+", Grid(page)[13, row].Value);
        Assert.False(Field<ContextMenuStrip>(page, "rowContextMenu").Visible);
    }

    [Fact]
    public void EditsStockWithHistoryAndTotalsLocationAndRevisionAfterUnlocking()
    {
        Execute("INSERT INTO soheaders (so_id) VALUES (1)");
        Execute("INSERT INTO soitems (soi_orderId, soi_drawing, soi_qty, soi_delivered) VALUES (1, 1002, 30, 5)");
        Execute("INSERT INTO purchaseOrders (po_id, po_number) VALUES (1, 'P1')");
        Execute("INSERT INTO purchaseOrderLines (pul_orderId, pul_drawing, pul_qty, pul_received, pul_factor) VALUES (1, 1002, 10, 4, 2)");
        RecordGridPanel page = Open("Parts (planning)");
        int row = Row(page, "A-200");
        Field<Button>(page, "lockButton").PerformClick();
        Assert.False(Grid(page).ReadOnly);
        Edit(page, 16, row, "120");
        Assert.Equal("1002|20|100|1", Scalar("SELECT CONCAT_WS('|', itm_id, itm_remaining, itm_quantityCovered, itm_master) FROM subPartsHistory"));
        Assert.Equal("120|12|25|120", Scalar("SELECT CONCAT_WS('|', itm_quantityOnProperStock, itm_quantityCovered, itm_remaining, (SELECT qty FROM boxrecords WHERE boxDrawing=1002 AND company=1)) FROM subParts WHERE itm_drawing=1002"));
        Edit(page, 15, row, "C9");
        Edit(page, 7, row, "R2");
        Assert.Equal("C9|R2|", Scalar("SELECT CONCAT_WS('|', itm_location, itm_revision, itm_attachmentUrl) FROM subParts WHERE itm_drawing=1002"));
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Call(page, "GridCellBeginEdit", null, new DataGridViewCellCancelEventArgs(7, row));
            Edit(page, 7, row, "R3-longer-than-twenty-characters");
            Assert.Single(dialogs.Texts);
        }
        Assert.Equal("R2", Grid(page)[7, row].Value);

        Field<Button>(page, "addLineButton").PerformClick();
        row = Row(page, "A-200");
        Assert.Equal("C9", Grid(page)[8, row].Value);
        Assert.Equal("R2", Grid(page)[7, row].Value);
        Assert.Equal(120.0, Grid(page)[16, row].Value);
        Assert.Equal(12.0, Grid(page)[17, row].Value);
        Assert.Equal(25.0, Grid(page)[19, row].Value);
    }

    [Fact]
    public void SavesTwoTypedStockEditsInARowAndRefusesALetter()
    {
        RecordGridPanel page = Open("Parts (planning)");
        Field<Button>(page, "lockButton").PerformClick();
        Type(Grid(page), 16, Row(page, "A-200"), "12");
        Assert.Equal("12", Scalar("SELECT itm_quantityOnProperStock + 0 FROM subParts WHERE itm_drawing=1002"));
        Type(Grid(page), 16, Row(page, "A-200"), "7a.5");
        Assert.Equal("7.5", Scalar("SELECT itm_quantityOnProperStock + 0 FROM subParts WHERE itm_drawing=1002"));
    }

    [Fact]
    public void RefusesToRemoveAPartInUseAndRemovesAnUnusedOneInOneTransaction()
    {
        Execute("INSERT INTO soheaders (so_id) VALUES (1)");
        Execute("INSERT INTO soitems (soi_orderId, soi_drawing) VALUES (1, 1002)");
        Execute("INSERT INTO avls (avl_gDrawing1, avl_drawing1) VALUES (1001, 1003)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master, itm_location) VALUES (2, 1003, 'East')");
        RecordGridPanel page = Open("Parts (planning)");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            RowMenu(page, "A-200", "removeMenuItem");
            Assert.Equal(new[] { "Sorry, there are inter-references and it cannot be deleted:\n\n<<<The partnumber is requested by a sales order>>>" }, dialogs.Texts);
        }
        Assert.Equal(3, Grid(page).RowCount);
        using (DialogAnswerer dialogs = new DialogAnswerer("No"))
        {
            RowMenu(page, "B-300", "removeMenuItem");
            Assert.Equal(new[] { "Confirm that you want to delete B-300?" }, dialogs.Texts);
        }
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            RowMenu(page, "B-300", "removeMenuItem");
        }
        Pump(600);
        Assert.Equal(-1, Row(page, "B-300"));
        Assert.Equal("0|0|0|0", Scalar("SELECT CONCAT_WS('|', (SELECT COUNT(*) FROM subParts WHERE itm_drawing=1003), (SELECT COUNT(*) FROM subParts WHERE itm_master=1003), (SELECT COUNT(*) FROM pmStudies WHERE pms_masterDrawing=1003), (SELECT COUNT(*) FROM avls))"));
    }

    [Fact]
    public void ChangesAPartsLevel()
    {
        RecordGridPanel page = Open("Parts (planning)");
        RowMenu(page, "A-100", "level2AsLevel1MenuItem");
        Assert.Equal("-1", Scalar("SELECT drw_class FROM drawings WHERE drw_id=1001"));
        Assert.False(Grid(page).Rows[Row(page, "A-100")].Visible);
        RowMenu(page, "A-200", "parentLevel2MenuItem");
        Assert.Equal("-2", Scalar("SELECT drw_class FROM drawings WHERE drw_id=1002"));
    }

    [Fact]
    public void SavesTheVisibleColumnsAndSortsByHeader()
    {
        RecordGridPanel page = Open("Parts (planning)");
        Field<ToolStripMenuItem>(page, "customizeColumnsMenuItem").PerformClick();
        Field<CheckBox>(page, "partnumberCheckBox").Checked = false;
        Field<Button>(page, "columnsOkButton").PerformClick();
        Assert.StartsWith("NNY", Scalar("SELECT value FROM usersettings WHERE name='AssemblyColumnsVisible'"));
        Field<Button>(page, "addLineButton").PerformClick();
        Assert.False(Grid(page).Columns[6].Visible);
        Assert.True(Grid(page).Columns[8].Visible);

        Call(page, "GridColumnHeaderMouseClick", null, new DataGridViewCellMouseEventArgs(8, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        Assert.Equal("A-200", Grid(page)[5, 0].Value);
        Assert.Equal("B-300", Grid(page)[5, 2].Value);
        Call(page, "GridColumnHeaderMouseClick", null, new DataGridViewCellMouseEventArgs(5, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        Assert.Equal("A-100", Grid(page)[5, 0].Value);
        Assert.Equal("A-200", Grid(page)[5, 1].Value);
    }

    [Fact]
    public void ExportsTheListAndRefusesAnEmptyOne()
    {
        RecordGridPanel page = Open("Parts (planning)");
        bool previewed = false;
        using (DialogAnswerer dialogs = new DialogAnswerer(new Action<Form>(delegate (Form preview) { previewed = PrintedDocument(preview) != null; preview.Close(); })))
        {
            Field<Button>(page, "spreadoutButton").PerformClick();
        }
        Assert.True(previewed);
        Search(page, "Z");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Field<Button>(page, "spreadoutButton").PerformClick();
            Assert.Equal(new[] { "Empty sheet" }, dialogs.Texts);
        }
    }

    [Fact]
    public void SwitchesTheSiteInMultiCompanyMode()
    {
        Execute("UPDATE sites SET name='Plant 2' WHERE site_id=2");
        AppData.LoadCurrentCompany();
        Execute("INSERT INTO drawings (drw_id, drw_number, drw_masterCompany) VALUES (1004, 'C-400', 2)");
        Execute("INSERT INTO pmStudies (pms_masterDrawing, pms_company) VALUES (1004, 2)");
        Execute("INSERT INTO subParts (itm_drawing, itm_master) VALUES (1004, 2)");
        RecordGridPanel page = Open("Parts (planning)");
        Button siteButton = Field<Button>(page, "siteButton");
        Assert.True(siteButton.Visible);
        siteButton.PerformClick();
        Choose(Field<ComboBox>(page, "siteComboBox"), 1);
        Pump(300);
        Assert.Equal(1, Grid(page).RowCount);
        Assert.Equal("C-400", Grid(page)[5, 0].Value);
        Assert.Equal(2, Grid(page)[32, 0].Value);
    }

    [Fact]
    public void ListsAPartMadeAtTheSecondCompanyThere()
    {
        Execute("UPDATE sites SET name='Plant 2' WHERE site_id=2");
        AppData.LoadCurrentCompany();
        AppData.SetCurrentSite(2);
        Navigate(form, "New part");
        Pump(500);
        LedgerPanel card = Find<LedgerPanel>(form, delegate (LedgerPanel c) { return c.Visible; });
        Field<TextBox>(card, "nameTextBox").Text = "D-500";
        Field<TextBox>(card, "contactTextBox").Text = "Bracket";
        Field<Button>(card, "saveButton").PerformClick();
        Pump(300);
        RecordGridPanel page = Open("Parts (planning)");
        Assert.Equal(1, Grid(page).RowCount);
        Assert.Equal("D-500", Grid(page)[5, 0].Value);
    }

    [Fact]
    public void QuantityPopupsListTheDocumentsBehindAQuantityAndOpenOne()
    {
        Execute("INSERT INTO purchaseOrders (po_id, po_number) VALUES (1, 'P1')");
        Execute("INSERT INTO purchaseOrderLines (pul_orderId, pul_drawing, pul_qty, pul_received) VALUES (1, 1002, 10, 4)");
        Execute("INSERT INTO jobs (job_id, job_label, job_drawing, job_qty, job_status) VALUES (1, 'W-1', 1001, 3, 0), (2, 'W-2', 1002, 7, 2)");
        Execute("INSERT INTO jobLineQuantities (plq_job, plq_drawing, plq_qtyRequired) VALUES (1, 1002, 12)");
        Execute("INSERT INTO soheaders (so_id, so_ref) VALUES (1, 'Ref 7')");
        Execute("INSERT INTO soitems (soi_orderId, soi_drawing, soi_qty, soi_delivered) VALUES (1, 1002, 30, 5)");
        AppData.RecalculateItem(1002);
        RecordGridPanel page = Open("Parts (planning)");
        int row = Row(page, "A-200");
        Assert.Equal(13.0, Grid(page)[17, row].Value);
        Assert.Equal(37.0, Grid(page)[19, row].Value);

        CellClick(page, "GridCellClick", 19, row);
        RecordPopup popup = Find<RecordPopup>(page, delegate (RecordPopup p) { return true; });
        DataGridView documents = Field<DataGridView>(popup, "grid");
        Assert.Equal("Production|W-1|12", string.Join("|", documents[2, 0].Value, documents[3, 0].Value, documents[5, 0].Value));
        Assert.Equal("Customer demand|Ref 7|25", string.Join("|", documents[2, 1].Value, documents[3, 1].Value, documents[5, 1].Value));
        CellClick(popup, "Grid_CellClick", 2, 1);
        Pump(500);
        Assert.NotNull(Find<RecordManagerControl>(page, delegate (RecordManagerControl m) { return true; }));
        page.Controls.Remove(Find<RecordManagerControl>(page, delegate (RecordManagerControl m) { return true; }));
        AppData.SetCaption("Parts (planning)");

        CellClick(page, "GridCellClick", 17, row);
        popup = Find<RecordPopup>(page, delegate (RecordPopup p) { return !p.IsDisposed; });
        documents = Field<DataGridView>(popup, "grid");
        Assert.Equal("Production|W-2|In progress|7", string.Join("|", documents[2, 0].Value, documents[3, 0].Value, documents[7, 0].Value, documents[5, 0].Value));
        Assert.Equal("Purchase order|P1|6", string.Join("|", documents[2, 1].Value, documents[3, 1].Value, documents[5, 1].Value));
        CellClick(popup, "Grid_CellClick", 2, 1);
        DetailOverlay overlay = Find<DetailOverlay>(page, delegate (DetailOverlay o) { return true; });
        Assert.Equal("PO P1", AppData.GetCaption());
        Assert.Equal("A-200|Bolt|10|4", string.Join("|", Field<DataGridView>(overlay, "grid").Rows[0].Cells[0].Value, Field<DataGridView>(overlay, "grid").Rows[0].Cells[1].Value, Field<DataGridView>(overlay, "grid").Rows[0].Cells[3].Value, Field<DataGridView>(overlay, "grid").Rows[0].Cells[4].Value));
        Field<Button>(overlay, "closeButton").PerformClick();
        Assert.Equal("Parts (planning)", AppData.GetCaption());

        CellClick(page, "GridCellClick", 17, row);
        popup = Find<RecordPopup>(page, delegate (RecordPopup p) { return !p.IsDisposed; });
        CellClick(popup, "Grid_CellClick", 2, 0);
        Pump(500);
        Assert.NotNull(Find<OrderGridControl>(page, delegate (OrderGridControl o) { return true; }));
        Assert.Equal("Prod. order W-2", AppData.GetCaption());
    }

    [Fact]
    public void RowMenuSubScreensWorkForThePartAndAnOpenOneIsRefused()
    {
        Execute("UPDATE drawings SET drw_reqProdFgApprovedDate='2026-01-01'");
        Execute("INSERT INTO avls (avl_gDrawing1, avl_drawing1, avl_qty) VALUES (1001, 1003, 2), (1003, 1002, 4)");
        Execute("INSERT INTO supplierAddress (id, name, code) VALUES (1, 'Bolt Supplies', 'BS')");
        Execute("INSERT INTO partSuppliers (psu_drawing, psu_supplier, psu_partNumber, psu_preferred) VALUES (1002, 1, 'BS-M8', 1)");
        Execute("INSERT INTO soheaders (so_id) VALUES (1)");
        Execute("INSERT INTO soitems (soi_orderId, soi_drawing, soi_qty, soi_dueDate) VALUES (1, 1002, 130, '2027-01-10')");
        AppData.RecalculateItem(1002);
        RecordGridPanel page = Open("Parts (production)");

        RowMenu(page, "A-100", "tempRequirementMenuItem");
        SubjectEditor editor = Find<SubjectEditor>(page, delegate (SubjectEditor e) { return true; });
        Assert.Equal("Engineer of A-100", AppData.GetCaption());
        Find<TextBox>(editor, delegate (TextBox t) { return true; }).Text = "15";
        Find<Button>(editor, delegate (Button b) { return b.Text == "Calculate"; }).PerformClick();
        DataGridView requirements = Field<DataGridView>(editor, "grid");
        Assert.Equal("B-300|30|2|28", string.Join("|", requirements[0, 0].Value, requirements[2, 0].Value, requirements[3, 0].Value, requirements[6, 0].Value));
        Assert.Equal("A-200|120|100|130|150", string.Join("|", requirements[0, 1].Value, requirements[2, 1].Value, requirements[3, 1].Value, requirements[5, 1].Value, requirements[6, 1].Value));
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            RowMenu(page, "A-100", "openAvlMenuItem");
            Assert.Equal(new[] { "You are already working with Engineer of A-100 in another window." }, dialogs.Texts);
        }
        Field<Button>(editor, "closeButton").PerformClick();
        Assert.Equal("Parts (production)", AppData.GetCaption());

        RowMenu(page, "A-100", "addAvlMenuItem");
        OrderGridControl bom = Find<OrderGridControl>(page, delegate (OrderGridControl o) { return true; });
        Pump(500);
        Assert.Equal("A-100|B-300", string.Join("|", Field<DataGridView>(bom, "dataGridView1")[6, 0].Value, Field<DataGridView>(bom, "dataGridView1")[6, 1].Value));
        page.Controls.Remove(bom);
        AppData.SetCaption("Parts (production)");

        RowMenu(page, "A-200", "openAvlMenuItem");
        DetailPanel2 avl = Find<DetailPanel2>(page, delegate (DetailPanel2 d) { return true; });
        Assert.Equal("BS|Bolt Supplies|BS-M8|Y", string.Join("|", ((DataGridViewRow)Field<DataGridView>(avl, "grid").Rows[0]).Cells[0].Value, Field<DataGridView>(avl, "grid")[1, 0].Value, Field<DataGridView>(avl, "grid")[2, 0].Value, Field<DataGridView>(avl, "grid")[3, 0].Value));
        Field<Button>(avl, "closeButton").PerformClick();

        RowMenu(page, "A-200", "peggingMenuItem");
        AmountEditor pegging = Find<AmountEditor>(page, delegate (AmountEditor a) { return true; });
        Assert.Equal("Order no. 0001|130|-30", string.Join("|", Field<DataGridView>(pegging, "grid")[1, 0].Value, Field<DataGridView>(pegging, "grid")[3, 0].Value, Field<DataGridView>(pegging, "grid")[4, 0].Value));

        Execute("INSERT INTO hinnataulu (tunnus, asnimi_lah) VALUES (1002, 'Bolt prices')");
        Execute("INSERT INTO hinnatauluhinta (hinnatauluhinta_tunn, vientiera_tunn, tuoteselaus, hinta_alv0) VALUES (1002, 1, 'Box of 100', 25)");
        RowMenu(page, "A-200", "splitLineMenuItem");
        TransactionPanel prices = Find<TransactionPanel>(page, delegate (TransactionPanel t) { return true; });
        Assert.Equal("Box of 100", Find<DataGridView>(prices, "t_h_te_hintalista")[1, 0].Value);
    }

    [Fact]
    public void RowMenuIsLockedBelowTheEditLevel()
    {
        RecordGridPanel page = Open("Parts (planning)");
        AppData.CurrentUser.Level = 1;
        try
        {
            Grid(page).CurrentCell = Grid(page)[5, 0];
            CellClick(page, "GridCellClick", 1, 0);
            Field<ContextMenuStrip>(page, "rowContextMenu").Close();
            Assert.False(Field<ToolStripMenuItem>(page, "openStructureMenuItem").Enabled);
            Assert.False(Field<ToolStripMenuItem>(page, "removeMenuItem").Enabled);
            Assert.False(Field<ToolStripMenuItem>(page, "splitLineMenuItem").Enabled);
        }
        finally
        {
            AppData.CurrentUser.Level = 2;
        }
    }

    [Fact]
    public void AChildThatClosesRefreshesTheRowsOfChangedParts()
    {
        RecordGridPanel page = Open("Parts (planning)");
        int row = Row(page, "A-200");
        Execute("UPDATE subParts SET itm_location='Z9', itm_quantityOnProperStock=40 WHERE itm_drawing=1002");
        AppData.RecalculateItem(1002);
        AppData.MainWindow.RefreshEntry(1002);
        RowMenu(page, "A-100", "openAvlMenuItem");
        Field<Button>(Find<DetailPanel2>(page, delegate (DetailPanel2 d) { return true; }), "closeButton").PerformClick();
        Assert.Equal("Z9", Grid(page)[8, row].Value);
        Assert.Equal(40.0, Grid(page)[16, row].Value);
        Assert.Equal(1, form.TabCount);
    }

    [Fact]
    public void SplitTheLineOpensOnePriceTableThatRefreshesTheListWhenItCloses()
    {
        Execute("UPDATE drawings SET drw_reqProdFgApprovedDate='2026-01-01'");
        RecordGridPanel page = Open("Parts (production)");
        RowMenu(page, "A-200", "splitLineMenuItem");
        RowMenu(page, "A-200", "splitLineMenuItem");
        Assert.Single(page.Controls.Find("bf", false));
        int row = Row(page, "A-200");
        Execute("UPDATE subParts SET itm_location='Z9' WHERE itm_drawing=1002");
        AppData.MainWindow.RefreshEntry(1002);
        TransactionPanel prices = (TransactionPanel)page.Controls.Find("bf", false)[0];
        Field<Button>(prices, "closeButton").PerformClick();
        Assert.Null(prices.Parent);
        Assert.Equal("Z9", Grid(page)[8, row].Value);
    }
}
