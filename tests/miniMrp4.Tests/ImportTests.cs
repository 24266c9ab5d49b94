using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

// The address import (FileImportControl) through the text-driver stand-in.
public class ImportTests : ProgramTest
{
    private readonly MainForm form;
    private readonly FileImportControl page;

    public ImportTests()
    {
        form = StartMainForm();
        Navigate(form, "Import addresses");
        page = Find<FileImportControl>(form, delegate (FileImportControl control) { return true; });
    }

    private static string WriteFile(string name, string contents)
    {
        string path = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllText(path, contents, Encoding.UTF8);
        return path;
    }

    // Chooses the kind and opens the file through the file dialog (its answerer answers it).
    private void Open(int kind)
    {
        Choose(Find<ComboBox>(page, "cboRecordType"), kind);
        Find<Button>(page, "openFileButton").PerformClick();
        Pump(100);
    }

    private void Map(int name, int code, int address)
    {
        Find<ComboBox>(page, "nameColumnComboBox").SelectedIndex = name;
        Find<ComboBox>(page, "codeColumnComboBox").SelectedIndex = code;
        Find<ComboBox>(page, "field2ComboBox").SelectedIndex = address;
    }

    // A click at the centre of each control of the column mapping reaches it (Mono leaves the hidden panel
    // where the designer put it, under the preview grid).
    private void AssertMappingCanBeClicked()
    {
        Panel mapping = Find<Panel>(page, "mappingPanel");
        foreach (string name in new[] { "nameColumnComboBox", "headerRowCheckBox", "updateExistingCheckBox", "restartButton", "btnGo" })
        {
            Control control = Find<Control>(mapping, name);
            Point centre = new Point(mapping.Left + control.Left + control.Width / 2, mapping.Top + control.Top + control.Height / 2);
            Assert.True(mapping.Parent.ClientRectangle.Contains(centre), name);
            Assert.Same(mapping, mapping.Parent.GetChildAtPoint(centre));
        }
    }

    private DataGridView Grid()
    {
        return Find<DataGridView>(page, delegate (DataGridView grid) { return true; });
    }

    private string Status(int row)
    {
        return "" + Grid()[11, row].Value;
    }

    [Fact]
    public void ImportsNewRecordsAndSkipsExistingOnes()
    {
        Execute("INSERT INTO customerAddress (name, code, adr1) VALUES ('Old Name', 'C2', 'Old street')");
        string file = WriteFile("customers.csv", "Code;Name;Street\r\nC1;\"Alpha; Co\";\"Main \"\"A\"\" 1\"\r\nC2;Beta Oy;Side 2\r\n");
        using (DialogAnswerer dialogs = new DialogAnswerer(file + "|2"))
        {
            Open(0);
            Map(2, 1, 3);
            Button action = Find<Button>(page, "btnGo");
            action.PerformClick();
            Assert.Equal(new object[] { "C1", "Alpha; Co", "Main \"A\" 1" }, new object[] { Grid()[0, 0].Value, Grid()[1, 0].Value, Grid()[2, 0].Value });
            action.PerformClick();
        }
        Assert.Equal("Added (new)", Status(0));
        Assert.Equal("Already exists, skipped", Status(1));
        Assert.Equal("Alpha; Co|Main \"A\" 1|C1", Scalar("SELECT CONCAT_WS('|', name, adr1, code) FROM customerAddress WHERE code='C1' AND seq=id"));
        Assert.Equal("Old Name", Scalar("SELECT name FROM customerAddress WHERE code='C2'"));
    }

    [Fact]
    public void RestartStartsOverWithTheNewKindAndUpdatesItsExistingRecordsKeepingBackslashes()
    {
        Execute("INSERT INTO customerAddress (name, code) VALUES ('A customer', 'X1')");
        Execute("INSERT INTO supplierAddress (name, code, adr1) VALUES ('Old Supplier', 'X1', 'Old street')");
        string file = Path.Combine(Path.GetTempPath(), "suppliers.csv");
        File.WriteAllText(file, "N1,Newbie,Stra\u00dfe 9\r\nX1,New Supplier\\,Unit 4\\B\r\n", Encoding.GetEncoding(1252));
        using (DialogAnswerer dialogs = new DialogAnswerer(file, file))
        {
            Open(0);
            Map(2, 1, 3);
            Find<Button>(page, "btnGo").PerformClick();
            Find<Button>(page, "restartButton").PerformClick();
            Find<ComboBox>(page, "encodingComboBox").SelectedIndex = Find<ComboBox>(page, "encodingComboBox").FindString("[1252]");
            Open(1);
            AssertMappingCanBeClicked();
            Find<CheckBox>(page, "headerRowCheckBox").Checked = false;
            Map(2, 1, 3);
            Click(Find<CheckBox>(page, "updateExistingCheckBox"));
            Find<Button>(page, "btnGo").PerformClick();
            Find<Button>(page, "btnGo").PerformClick();
        }
        Assert.Equal("Added (new)", Status(0));
        Assert.Equal("Updated", Status(1));
        Assert.Equal("New Supplier\\|Unit 4\\B", Scalar("SELECT CONCAT_WS('|', name, adr1) FROM supplierAddress WHERE code='X1'"));
        Assert.Equal("A customer", Scalar("SELECT name FROM customerAddress WHERE code='X1'"));
        Assert.Equal("Stra\u00dfe 9", Scalar("SELECT adr1 FROM supplierAddress WHERE code='N1'"));
    }

    [Fact]
    public void RefusesAnImportWithoutNameColumn()
    {
        using (DialogAnswerer dialogs = new DialogAnswerer(WriteFile("suppliers.csv", "S1,Supplier One\r\n")))
        {
            Open(1);
            Find<Button>(page, "btnGo").PerformClick();
            Assert.Equal(new[] { "The name column must be mapped to import Suppliers data." }, dialogs.Texts);
        }
    }
}
