using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using MySqlConnector;

// Global state and helpers of the program: the database, the persisted settings, the current company,
// colours and the busy indicator.
public static partial class AppData
{
    // The current company slot (1..6), its code, and whether more than one company is set up.
    public static int CurrentSiteId = 1;
    public static string CurrentSiteCode = string.Empty;
    public static bool MultiSiteEnabled;

    public static Color BackgroundColor = Color.FromArgb(230, 230, 230);
    public static Color HeaderColor = Color.FromArgb(200, 215, 235);

    private const string DumpFileName = "miniMrp4.sql";

    // Database

    private static string Setting(string key)
    {
        return ConfigurationManager.AppSettings[key] ?? string.Empty;
    }

    public static DbConnection CreateConnection()
    {
        MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
        builder.Server = Setting("DbHost");
        builder.Port = uint.Parse(Setting("DbPort"));
        builder.Database = Setting("DbName");
        builder.UserID = Setting("DbUser");
        builder.Password = Setting("DbPassword");
        return new MySqlConnection(builder.ConnectionString);
    }

    public static DbCommand CreateCommand(DbConnection connection)
    {
        return connection.CreateCommand();
    }

    // Opens the connection; false when the database can't be reached.
    public static bool OpenConnection(DbConnection connection)
    {
        try
        {
            connection.Open();
            return true;
        }
        catch (DbException)
        {
            return false;
        }
    }

    public static string EscapeSql(string text)
    {
        return text.Replace("\\", "\\\\").Replace("'", "''");
    }

    public static double ToNumber(string text)
    {
        double value;
        if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
        {
            return value;
        }
        return 0;
    }

    private static List<string> TableNames(DbConnection connection)
    {
        List<string> tables = new List<string>();
        DbCommand command = CreateCommand(connection);
        command.CommandText = "SHOW TABLES";
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            tables.Add("`" + reader.GetString(0) + "`");
        }
        reader.Close();
        return tables;
    }

    // Optimizes every table of the database.
    public static bool OptimizeTables()
    {
        DbConnection connection = CreateConnection();
        try
        {
            connection.Open();
            DbCommand command = CreateCommand(connection);
            command.CommandText = "OPTIMIZE TABLE " + string.Join(", ", TableNames(connection));
            command.ExecuteReader().Close();
            return true;
        }
        catch (DbException)
        {
            return false;
        }
        finally
        {
            connection.Close();
        }
    }

    // Checks and repairs every table; returns what the server reported.
    public static string RepairTables()
    {
        string report = string.Empty;
        DbConnection connection = CreateConnection();
        connection.Open();
        string tables = string.Join(", ", TableNames(connection));
        DbCommand command = CreateCommand(connection);
        foreach (string statement in new string[] { "CHECK TABLE ", "REPAIR TABLE " })
        {
            command.CommandText = statement + tables;
            DbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                report += reader["Table"] + " " + reader["Op"] + ": " + reader["Msg_type"] + " " + reader["Msg_text"] + "\r\n";
            }
            reader.Close();
        }
        connection.Close();
        return report;
    }

    // The program's data folder, with a trailing separator.
    public static string DataFolder()
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "miniMrp4");
        Directory.CreateDirectory(folder);
        return folder + Path.DirectorySeparatorChar;
    }

    // The database file inside DataFolder(): a dump of the database, taken now.
    public static string DumpDatabase()
    {
        ProcessStartInfo info = new ProcessStartInfo("mysqldump", "--host=" + Setting("DbHost") + " --port=" + Setting("DbPort") + " --user=" + Setting("DbUser") + " --single-transaction --routines --result-file=\"" + DataFolder() + DumpFileName + "\" " + Setting("DbName"));
        info.EnvironmentVariables["MYSQL_PWD"] = Setting("DbPassword");
        info.UseShellExecute = false;
        info.RedirectStandardError = true;
        info.CreateNoWindow = true;
        using (Process process = Process.Start(info))
        {
            string errors = process.StandardError.ReadToEnd();
            process.WaitForExit();
            if (process.ExitCode != 0)
            {
                throw new IOException(errors);
            }
        }
        return DumpFileName;
    }

    // Persisted settings

    public static void SaveSetting(string name, string value, string extra)
    {
        DbConnection connection = CreateConnection();
        connection.Open();
        DbCommand command = CreateCommand(connection);
        command.CommandText = "REPLACE INTO usersettings (name, value, extra) VALUES ('" + EscapeSql(name) + "', '" + EscapeSql(value) + "', '" + EscapeSql(extra) + "')";
        command.ExecuteNonQuery();
        connection.Close();
    }

    public static void LoadSetting(string name, out string value, out string extra)
    {
        value = string.Empty;
        extra = string.Empty;
        DbConnection connection = CreateConnection();
        connection.Open();
        DbCommand command = CreateCommand(connection);
        command.CommandText = "SELECT value, extra FROM usersettings WHERE name='" + EscapeSql(name) + "'";
        DbDataReader reader = command.ExecuteReader();
        if (reader.Read())
        {
            value = reader["value"] + "";
            extra = reader["extra"] + "";
        }
        connection.Close();
    }

    // The folder of the last backup, "" if none.
    public static string GetBackupFolder()
    {
        string folder;
        string extra;
        LoadSetting("BackupFolder", out folder, out extra);
        return folder;
    }

    public static void SetBackupFolder(string folder)
    {
        SaveSetting("BackupFolder", folder, string.Empty);
    }

    public static string DocumentsFolder()
    {
        return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
    }

    // Current company

    // Reads the current company slot (persisted by SetCurrentSite), its code, the named slots and the multi-company mode.
    public static void LoadCurrentCompany()
    {
        string slot;
        string extra;
        LoadSetting("CurrentSite", out slot, out extra);
        CurrentSiteId = (int)ToNumber(slot);
        if (CurrentSiteId < 1 || CurrentSiteId > 6)
        {
            CurrentSiteId = 1;
        }
        CurrentSiteCode = string.Empty;
        MultiSiteEnabled = false;
        SiteIds.Clear();
        SiteNames.Clear();
        DbConnection connection = CreateConnection();
        connection.Open();
        DbCommand command = CreateCommand(connection);
        command.CommandText = "SELECT site_id, name, code FROM sites ORDER BY site_id";
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            int id = (int)ToNumber(reader["site_id"] + "");
            string name = reader["name"] + "";
            string code = reader["code"] + "";
            if (id == CurrentSiteId)
            {
                CurrentSiteCode = code;
            }
            if (name != string.Empty)
            {
                SiteIds.Add(id);
                SiteNames.Add(code != string.Empty ? code : name);
                MultiSiteEnabled = MultiSiteEnabled || id > 1;
            }
        }
        connection.Close();
    }

    public static void SetCurrentSite(int slot)
    {
        CurrentSiteId = slot;
        SaveSetting("CurrentSite", slot.ToString(), string.Empty);
    }

    // Busy indicator

    // While the program is busy (a page builds its grid), the grids' width handlers save nothing.
    private static bool busy;

    public static void SetWaitCursor(bool on)
    {
        busy = on;
        Application.UseWaitCursor = on;
        Cursor.Current = on ? Cursors.WaitCursor : Cursors.Default;
    }

    // Shows the busy indicator on the control for the given seconds (at the mouse, or with its top-left
    // corner at the given point), or closes it at 0.
    public static void ShowProgress(Control control, byte seconds)
    {
        ShowProgress(control, seconds, null);
    }

    public static void ShowProgress(Control control, byte seconds, Point location)
    {
        ShowProgress(control, seconds, (Point?)location);
    }

    private static void ShowProgress(Control control, byte seconds, Point? location)
    {
        LoadingSpinner spinner = (LoadingSpinner)control.Controls[TextLookup.Get(-690317377)];
        if (spinner == null)
        {
            if (seconds == 0)
            {
                return;
            }
            spinner = location.HasValue ? new LoadingSpinner(true) : new LoadingSpinner();
            if (location.HasValue)
            {
                spinner.Location = location.Value;
            }
            control.Controls.Add(spinner);
        }
        Application.UseWaitCursor = seconds > 0;
        spinner.SetIntervalSeconds(seconds);
    }
}
