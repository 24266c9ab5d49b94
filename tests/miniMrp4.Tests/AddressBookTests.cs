using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The address book: the record card (RecordEditorPanel) and the data-maintenance lists (RecordGridPanel2).
public class AddressBookTests : ProgramTest
{
    private readonly MainForm form = StartMainForm();

    private static void Fill(Control editor, string box, string text)
    {
        Find<TextBox>(editor, box).Text = text;
    }

    private static void Save(Control editor)
    {
        Find<Button>(editor, "btnSave").PerformClick();
    }

    // Opens a data-maintenance list and its first record's card through the row menu.
    private RecordEditorPanel OpenCard(string list)
    {
        Navigate(form, list);
        RecordGridPanel2 page = Find<RecordGridPanel2>(form, delegate (RecordGridPanel2 p) { return p.Visible; });
        MenuItem(page, "gridDataRenewContextMenuKeep").PerformClick();
        Pump(200);
        return Find<RecordEditorPanel>(page, "dataEntryKeep");
    }

    private static ToolStripMenuItem MenuItem(RecordGridPanel2 page, string field)
    {
        return (ToolStripMenuItem)typeof(RecordGridPanel2).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
    }

    [Fact]
    public void CreatesARecordOfEachKindWithItsNotes()
    {
        string[] tables = { "supplierAddress", "customerAddress", "otherAddress" };
        string[] kinds = { "SUP", "CUS", "OTH" };
        for (int kind = 1; kind <= 3; kind++)
        {
            Navigate(form, "New address");
            Pump(300);
            RecordEditorPanel editor = Find<RecordEditorPanel>(form, "dataEntryKeep");
            using (DialogAnswerer dialogs = new DialogAnswerer())
            {
                Choose(Find<ComboBox>(editor, "cboRecordType"), kind - 1);
                Fill(editor, "nameBox", "Name " + kind);
                Save(editor);
                Assert.Equal(new[] { "Please fill in the name and the code fields." }, dialogs.Texts);
            }
            Fill(editor, "codeBox", "K" + kind);
            Fill(editor, "addressLine1Box", "Road " + kind);
            Fill(editor, "notesBox", "Note " + kind);
            Save(editor);
            Assert.True(Find<Panel>(editor, "savedPanel").Visible);
            Assert.Equal("Name " + kind + "|K" + kind + "|Road " + kind, Scalar("SELECT CONCAT_WS('|', name, code, adr1) FROM " + tables[kind - 1] + " WHERE seq=id"));
            Assert.Equal("Note " + kind, Scalar("SELECT notes FROM notes WHERE kind='" + kinds[kind - 1] + "'"));
            if (kind == 1)
            {
                Find<Button>(editor, "continueButton").PerformClick();
                Assert.False(Find<Panel>(editor, "savedPanel").Visible);
            }
            if (kind == 2)
            {
                Find<Button>(editor, "newButton").PerformClick();
                RecordEditorPanel next = Find<RecordEditorPanel>(editor, "dataEntryKeep");
                Assert.Equal(2, next.GetSelectedKind());
                Assert.Equal(-1, next.GetRecordId());
            }
            Find<Button>(form, "closeTabButton").PerformClick();
        }
    }

    [Fact]
    public void EditsARecordItsNotesAndGroupCodeAndCarriesAChangedSupplierCode()
    {
        Execute("INSERT INTO supplierAddress (name, code) VALUES ('Parts Ltd', 'S1')");
        Execute("INSERT INTO notes (kind, recordId, notes) VALUES ('SUP', 1, 'old note')");
        Execute("INSERT INTO drawings (drw_number, drw_primarySupplier) VALUES ('P-1', '1,S1,PN-9')");
        RecordEditorPanel editor = OpenCard("Data: orders");
        Assert.Equal("Parts Ltd", Find<TextBox>(editor, "nameBox").Text);
        Assert.Equal("old note", Find<TextBox>(editor, "notesBox").Text);
        Assert.Equal("MIS1", form.TabLabels[1].Text);
        ComboBox groupCode = Find<ComboBox>(editor, "groupCodeBox");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            groupCode.Text = "a1";
            Assert.Single(dialogs.Texts);
            Assert.Equal(string.Empty, groupCode.Text);
        }
        groupCode.Text = "AB";
        Fill(editor, "nameBox", "Parts Oy");
        Fill(editor, "notesBox", "new note");
        TextBox code = Find<TextBox>(editor, "codeBox");
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(code, new object[] { new KeyEventArgs(Keys.D9) });
        code.Text = "S9";
        Save(editor);
        Assert.Equal("Parts Oy|S9|AB", Scalar("SELECT CONCAT_WS('|', name, code, groupCode) FROM supplierAddress WHERE id=1"));
        Assert.Equal("new note", Scalar("SELECT notes FROM notes WHERE kind='SUP' AND recordId=1"));
        Assert.Equal("1", Scalar("SELECT uses FROM groupCodes WHERE code='AB'"));
        Assert.Equal("1,S9,PN-9", Scalar("SELECT drw_primarySupplier FROM drawings"));
        Fill(editor, "notesBox", string.Empty);
        Save(editor);
        Assert.Equal(string.Empty, Scalar("SELECT notes FROM notes WHERE kind='SUP' AND recordId=1"));
    }

    [Fact]
    public void TheCardRefusesASecondCopyAsksBeforeClosingUnsavedAndLocksForReadOnlyUsers()
    {
        Execute("INSERT INTO customerAddress (name, code) VALUES ('Acme', 'C1')");
        RecordEditorPanel editor = OpenCard("Data: items");
        RecordGridPanel2 page = (RecordGridPanel2)editor.Parent;
        using (DialogAnswerer dialogs = new DialogAnswerer("No"))
        {
            MenuItem(page, "gridDataRenewContextMenuKeep").PerformClick();
            Fill(editor, "nameBox", "Acme Oy");
            Find<Button>(editor, "closeButton").PerformClick();
            Assert.Equal(new[] { "The record MIC1 is already open in another tab. Close it first.", TextLookup.Get(-690246663) }, dialogs.Texts);
        }
        Assert.Same(page, editor.Parent);
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes"))
        {
            Find<Button>(editor, "closeButton").PerformClick();
        }
        Assert.Null(editor.Parent);
        Assert.Equal("Data: items", form.TabLabels[1].Text);

        AppData.CurrentUser.Level = 1;
        try
        {
            editor = OpenCard("Data: items");
            Assert.True(Find<TextBox>(editor, "nameBox").ReadOnly);
            Save(editor);
            Assert.Equal("Acme", Scalar("SELECT name FROM customerAddress"));
        }
        finally
        {
            AppData.CurrentUser.Level = 2;
        }
    }

    [Fact]
    public void MailAndWebsiteButtonsHandTheAddressToTheShell()
    {
        // The system's shell here is a script in front of the PATH that writes down what it was given.
        using (CommandStub shell = new CommandStub("xdg-open"))
        {
            Execute("INSERT INTO customerAddress (name, code, Email, website) VALUES ('Acme', 'C1', 'sales@acme.example', 'http://acme.example')");
            RecordEditorPanel editor = OpenCard("Data: items");
            Find<Button>(editor, "sendMailButton").PerformClick();
            Find<Button>(editor, "openWebsiteButton").PerformClick();
            string[] opened = shell.Calls();
            System.Array.Sort(opened);
            Assert.Equal(new[] { "http://acme.example", "mailto:sales@acme.example" }, opened);
        }
    }

    [Fact]
    public void DeletesARecordNothingUsesAndRefusesOneInUse()
    {
        Execute("INSERT INTO supplierAddress (name, code) VALUES ('Used', 'U1'), ('Unused', 'U2')");
        Execute("INSERT INTO notes (kind, recordId, notes) VALUES ('SUP', 2, 'x')");
        Execute("INSERT INTO purchaseOrders (po_number, po_supplier) VALUES ('1', 1)");
        Navigate(form, "Data: orders");
        RecordGridPanel2 page = Find<RecordGridPanel2>(form, delegate (RecordGridPanel2 p) { return true; });
        DataGridView grid = Find<DataGridView>(page, delegate (DataGridView g) { return true; });
        using (DialogAnswerer dialogs = new DialogAnswerer("OK", "Yes"))
        {
            grid.CurrentCell = grid[3, 0];
            MenuItem(page, "gridDataRenewContextMenuDelete").PerformClick();
            grid.CurrentCell = grid[3, 1];
            MenuItem(page, "gridDataRenewContextMenuDelete").PerformClick();
            Assert.Equal(2, dialogs.Texts.Count);
            Assert.StartsWith("The 指図データ cannot be deleted because it is used in Purchase orders", dialogs.Texts[0]);
        }
        Assert.Equal(1, grid.RowCount);
        Assert.Equal("Used", Scalar("SELECT GROUP_CONCAT(name) FROM supplierAddress"));
        Assert.Equal("0", Scalar("SELECT COUNT(*) FROM notes"));
    }
}

// Printing a list (AppData.PrintGrid) and keeping its column widths, on the data-maintenance list.
public class DataListPrintTests : ProgramTest
{
    [Fact]
    public void PrintsTheListToThePrinterAnEmptyListGivesItsMessageAndWidthsAreKept()
    {
        MainForm form = StartMainForm();
        Navigate(form, "Data: structures");
        RecordGridPanel2 page = Find<RecordGridPanel2>(form, delegate (RecordGridPanel2 p) { return true; });
        Button print = Find<Button>(page, "buttonDataRenewNext");
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            print.PerformClick();
            Assert.Equal(new[] { "There are no rows in the list." }, dialogs.Texts);
        }
        Execute("INSERT INTO otherAddress (name, code) SELECT CONCAT('Printed Name ', seq), CONCAT('P', seq) FROM seq_1_to_90");
        page.LoadRecords(3);
        DataGridView grid = Find<DataGridView>(page, delegate (DataGridView g) { return true; });
        grid.Columns[3].Width = 222;
        string printed = PrintedText(delegate { print.PerformClick(); });
        // Every row once, each on its line with its rightmost column (the code), on the pages.
        Assert.Equal(90, System.Text.RegularExpressions.Regex.Matches(printed, @"Printed Name (\d+) .* P\1\s*$", System.Text.RegularExpressions.RegexOptions.Multiline).Count);
        page.LoadRecords(3);
        Assert.Equal(222, grid.Columns[3].Width);
    }
}
