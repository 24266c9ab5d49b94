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

    private static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    private static void Set(LedgerPanel card, string box, string text)
    {
        Field<Control>(card, box).Text = text;
    }

    // Opens a part's card from the parts list's row menu (Open Structure).
    private LedgerPanel OpenCard(string number)
    {
        Navigate(form, "Parts (planning)");
        Pump(300);
        RecordGridPanel page = Find<RecordGridPanel>(form, delegate (RecordGridPanel p) { return p.Visible; });
        DataGridView grid = Field<DataGridView>(page, "grid");
        for (int row = 0; row < grid.RowCount; row++)
        {
            if (string.Concat(grid[5, row].Value) == number)
            {
                grid.CurrentCell = grid[5, row];
            }
        }
        Field<ToolStripMenuItem>(page, "openStructureMenuItem").PerformClick();
        Pump(500);
        return Find<LedgerPanel>(page, delegate (LedgerPanel c) { return true; });
    }

    [Fact]
    public void OpensAPartAndSavesItsStockWithAHistoryRow()
    {
        LedgerPanel card = OpenCard("A-100");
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
}
