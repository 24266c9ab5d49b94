using System;
using System.Windows.Forms;
using Xunit;

// The company slots dialog (miniMrp4.SlotEditorForm), opened from the main window.
public class SlotEditorTests : ProgramTest
{
    private readonly MainForm form = StartMainForm();

    // Opens the dialog from the main window and hands it to the test while it is shown.
    private void WithSlotsDialog(Action<Form> drive)
    {
        using (DialogAnswerer dialogs = new DialogAnswerer(new Action<Form>(delegate (Form dialog)
        {
            drive(dialog);
            dialog.Close();
        })))
        {
            Navigate(form, "Company slots");
        }
    }

    private static void Tick(Form dialog, int slot)
    {
        Click(Find<CheckBox>(dialog, "checkBoxActive_" + slot));
    }

    private static void Fill(Form dialog, int slot, string name, string address, string code)
    {
        Find<TextBox>(dialog, "txtCompany_" + slot).Text = name;
        Find<TextBox>(dialog, "txtCompanyAdr_" + slot).Text = address;
        Find<TextBox>(dialog, "txtCodeBox_" + slot).Text = code;
    }

    [Fact]
    public void ShowsTheSixSlotsOfTheTable()
    {
        Execute("UPDATE sites SET name='Plant Four', adr1='Road 4', adr6='Finland', phone='555', code='P4' WHERE site_id=4");
        WithSlotsDialog(delegate (Form dialog)
        {
            Assert.Equal("My company", Find<TextBox>(dialog, "txtCompany_1").Text);
            Assert.Equal("Plant Four", Find<TextBox>(dialog, "txtCompany_4").Text);
            Assert.Equal(new[] { "Road 4", "", "", "", "", "Finland", "555", "" }, Find<TextBox>(dialog, "txtCompanyAdr_4").Lines);
            Assert.Equal("P4", Find<TextBox>(dialog, "txtCodeBox_4").Text);
            Assert.True(Find<CheckBox>(dialog, "checkBoxActive_1").Checked);
            Assert.False(Find<Button>(dialog, "btnSave_4").Visible);
        });
    }

    [Fact]
    public void SaveUpdatesTheSlotsRowOrInsertsIt()
    {
        Execute("DELETE FROM sites WHERE site_id=5");
        WithSlotsDialog(delegate (Form dialog)
        {
            Fill(dialog, 2, "Firma B", "Str 1\r\n12345 Ort", "FB");
            Assert.True(Find<Button>(dialog, "btnSave_2").Visible);
            Find<Button>(dialog, "btnSave_2").PerformClick();
            Assert.False(Find<Button>(dialog, "btnSave_2").Visible);
            Fill(dialog, 5, "O'Brien Ltd", "Quay 5", "OB");
            Find<Button>(dialog, "btnSave_5").PerformClick();
        });
        Assert.Equal("Firma B|Str 1|12345 Ort|FB", Scalar("SELECT CONCAT_WS('|', name, adr1, adr2, code) FROM sites WHERE site_id=2"));
        Assert.Equal("O'Brien Ltd|Quay 5|OB", Scalar("SELECT CONCAT_WS('|', name, adr1, code) FROM sites WHERE site_id=5"));
        Assert.Equal(1, AppData.CurrentSiteId);
        // The slots named in the dialog are offered by the pages' site lists at once.
        Assert.Equal(new[] { "MC", "FB", "OB" }, AppData.SiteNames);
    }

    [Fact]
    public void TickingAnotherSlotAndSavingMakesItTheCurrentCompany()
    {
        WithSlotsDialog(delegate (Form dialog)
        {
            Fill(dialog, 1, "My company", "", "MC");
            Find<Button>(dialog, "btnSave_1").PerformClick();
            Assert.False(AppData.MultiSiteEnabled);
            Fill(dialog, 3, "Plant Three", "", "P3");
            Tick(dialog, 3);
            Assert.False(Find<CheckBox>(dialog, "checkBoxActive_1").Checked);
            Find<Button>(dialog, "btnSave_3").PerformClick();
        });
        Assert.Equal(3, AppData.CurrentSiteId);
        Assert.Equal("P3", AppData.CurrentSiteCode);
        Assert.True(AppData.MultiSiteEnabled);
        Assert.Equal("Company 3: P3", Find<Label>(form, "siteLabel").Text);
        AppData.CurrentSiteId = 1;
        AppData.MultiSiteEnabled = false;
        AppData.LoadCurrentCompany();
        Assert.Equal(3, AppData.CurrentSiteId);
        Assert.Equal("P3", AppData.CurrentSiteCode);
        Assert.True(AppData.MultiSiteEnabled);
    }
}
