using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The main window's navigation: each entry opens its page in the page panel with its tab; a tab shows its
// page; closing the tab removes it.
public class NavigationTests : ProgramTest
{
    [Fact]
    public void EachEntryOpensItsPageAndTabWhichSwitchAndClose()
    {
        MainForm form = StartMainForm();
        Panel pagePanel = Find<Panel>(form, "pnMain");
        FlowLayoutPanel tabStrip = Find<FlowLayoutPanel>(form, "tabStrip");
        List<Button> entries = new List<Button>();
        foreach (Control control in Find<FlowLayoutPanel>(form, "navPanel").Controls)
        {
            if (control is Button && control.Text != "Company slots" && control.Text != "Mail")
            {
                entries.Add((Button)control);
            }
        }
        Assert.Equal(24, entries.Count);
        List<Control> pages = new List<Control>();
        foreach (Button entry in entries)
        {
            entry.PerformClick();
            Pump(300);
            Control page = pagePanel.Controls[0];
            Assert.DoesNotContain(page, pages);
            pages.Add(page);
            Assert.Equal(pages.Count, form.TabCount);
            Assert.Equal(entry.Text, form.TabLabels[form.TabCount].Text);
        }
        Assert.IsType<RecordGridPanel>(pages[0]);
        Assert.IsType<MainView>(pages[23]);

        Click(tabStrip.Controls[2]);
        Assert.Same(pages[2], pagePanel.Controls[0]);
        entries[5].PerformClick();
        Assert.Same(pages[5], pagePanel.Controls[0]);
        Assert.Equal(24, form.TabCount);

        Find<Button>(form, "closeTabButton").PerformClick();
        Assert.Equal(23, form.TabCount);
        Assert.DoesNotContain(pages[5], pagePanel.Controls.Cast<Control>());
        Assert.True(pages[5].IsDisposed);
        entries[5].PerformClick();
        Assert.Equal(24, form.TabCount);
        Assert.NotSame(pages[5], pagePanel.Controls[0]);

        Find<Button>(form, delegate (Button button) { return button.Text == "Mail"; }).PerformClick();
        Pump(300);
        Form mail = OpenForms().Single(delegate (Form open) { return open.Name == "mailRecv"; });
        Assert.IsType<UpdateBrowserPanel>(mail.Controls[0]);
    }
}
