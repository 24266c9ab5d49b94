using System.Diagnostics;
using System.IO;
using MySqlConnector;
using System.Windows.Forms;
using Xunit;

// The database maintenance page (MainView): backup, optimize, repair.
public class MaintenanceTests : ProgramTest
{
    private readonly MainForm form;
    private readonly MainView page;

    public MaintenanceTests()
    {
        form = StartMainForm();
        Navigate(form, "Database maintenance");
        page = Find<MainView>(form, delegate (MainView view) { return true; });
    }

    private void Click(string buttonName)
    {
        Find<Button>(page, buttonName).PerformClick();
    }

    // Loads a dump into the program's database with the database client, as a restore does.
    private static void Restore(string file)
    {
        MySqlConnectionStringBuilder settings = new MySqlConnectionStringBuilder(AppData.CreateConnection().ConnectionString);
        ProcessStartInfo info = new ProcessStartInfo("mariadb", "--host=" + settings.Server + " --port=" + settings.Port + " --user=" + settings.UserID + " " + settings.Database);
        info.EnvironmentVariables["MYSQL_PWD"] = settings.Password;
        info.UseShellExecute = false;
        info.RedirectStandardInput = true;
        using (Process process = Process.Start(info))
        {
            process.StandardInput.Write(File.ReadAllText(file));
            process.StandardInput.Close();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }
    }

    [Fact]
    public void BackupWritesARestorableDumpAndRemembersTheFolder()
    {
        Execute("UPDATE sites SET name='Backup check' WHERE site_id=3");
        string folder = Path.Combine(Path.GetTempPath(), "miniMrp4-backup-test");
        Directory.CreateDirectory(folder);
        string file = Path.Combine(folder, "copy.sql");
        File.Delete(file);
        using (DialogAnswerer dialogs = new DialogAnswerer(file, "OK"))
        {
            Click("backupButton");
            Assert.Equal(new[] { "The backup has been made." }, dialogs.Texts);
        }
        Assert.Equal(folder, AppData.GetBackupFolder());
        Execute("UPDATE sites SET name='changed' WHERE site_id=3");
        Restore(file);
        Assert.Equal("Backup check", Scalar("SELECT name FROM sites WHERE site_id=3"));
    }

    [Fact]
    public void BackupRefusesTheDatabaseFileNameAndCancelDoesNothing()
    {
        string file = Path.Combine(Path.GetTempPath(), "miniMrp4.sql");
        File.Delete(file);
        using (DialogAnswerer dialogs = new DialogAnswerer(file, "OK", "Cancel"))
        {
            Click("backupButton");
            Click("backupButton");
            Assert.Equal(new[] { "The backup can't have the database file's name." }, dialogs.Texts);
            Assert.Equal(2, dialogs.FileDialogs);
        }
        Assert.False(File.Exists(file));
        Assert.Equal(string.Empty, AppData.GetBackupFolder());
    }

    [Fact]
    public void OptimizeReportsDone()
    {
        using (DialogAnswerer dialogs = new DialogAnswerer())
        {
            Click("maintenanceButton");
            Assert.Equal(new[] { "The database has been optimized." }, dialogs.Texts);
        }
    }

    [Fact]
    public void RepairShowsWhatTheServerReportedAfterYesOnly()
    {
        using (DialogAnswerer dialogs = new DialogAnswerer("No"))
        {
            Click("repairButton");
            Assert.Single(dialogs.Texts);
        }
        using (DialogAnswerer dialogs = new DialogAnswerer("Yes", "OK"))
        {
            Click("repairButton");
            Assert.Equal(2, dialogs.Texts.Count);
            Assert.Contains("minimrp4_test.sites check: status OK", dialogs.Texts[1]);
            Assert.Contains("minimrp4_test.usersettings repair:", dialogs.Texts[1]);
        }
    }
}
