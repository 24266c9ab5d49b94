using System.Drawing;
using System.Windows.Forms;
using Xunit;

// The busy indicator (AppData.ShowProgress with LoadingSpinner) on a page.
public class BusyIndicatorTests : ProgramTest
{
    [Fact]
    public void ShowsTheSpinnerAndRemovesItAtZeroOrWhenItsTimeRunsOut()
    {
        MainForm form = StartMainForm();
        Navigate(form, "Database maintenance");
        MainView page = Find<MainView>(form, delegate (MainView view) { return true; });

        AppData.ShowProgress(page, 5, new Point(120, 80));
        Pump(200);
        LoadingSpinner spinner = Find<LoadingSpinner>(page, "LoadingSpinner");
        Assert.Equal(new Point(120, 80), spinner.Location);
        Assert.True(Application.UseWaitCursor);
        AppData.ShowProgress(page, 0);
        Pump(200);
        Assert.Null(Find<LoadingSpinner>(page, "LoadingSpinner"));
        Assert.False(Application.UseWaitCursor);

        AppData.ShowProgress(page, 1);
        Pump(300);
        Assert.NotNull(Find<LoadingSpinner>(page, "LoadingSpinner"));
        Pump(1000);
        Assert.Null(Find<LoadingSpinner>(page, "LoadingSpinner"));
    }
}
