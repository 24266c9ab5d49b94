using System;
using System.Drawing;
using System.Windows.Forms;

// The program's options and the user's rights, read from the settings (App.config), and the settings the
// vendor's mail pages use.
public static partial class AppData
{
    private static bool Option(string key, bool unset)
    {
        string value = Setting(key);
        return value == string.Empty ? unset : value == "true";
    }

    private static int Option(string key, int unset)
    {
        string value = Setting(key);
        return value == string.Empty ? unset : (int)ToNumber(value);
    }

    // Show the codes of suppliers and items.
    public static bool ShowCodes = Option("ShowCodes", true);

    // Count the scrap percentage of the bill of materials' lines.
    public static bool ShowPercent = Option("ShowPercent", true);

    public static bool cfw
    {
        get { return ShowPercent; }
    }

    // 1: the part card's suppliers tab lists the preferred suppliers only.
    public static int FilterMode = Option("FilterMode", 0);

    // 1: a view without stock and purchasing.
    public static int GetUserMode()
    {
        return Option("UserMode", 0);
    }

    public static int dgp()
    {
        return GetUserMode();
    }

    public static bool ShowDocumentNumbers = Option("ShowDocumentNumbers", true);
    public static bool GroupCodeEnabled = Option("GroupCodeEnabled", true);
    public static bool BatchesEnabled = Option("BatchesEnabled", false);

    // Documents are marked active or closed.
    public static bool cfx = Option("DocumentStatus", true);

    // A part may be used by the other sites too.
    public static bool cgv = Option("SharedParts", false);

    // This build is not the OEM edition.
    public static readonly bool IsOemEdition = false;

    // The screen's scale against 96 dpi.
    public static double cgy
    {
        get
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96.0;
            }
        }
    }

    // The user's rights. Nothing logs a user in: one level, from the settings (full rights when unset),
    // stands for every right the pages check; 2 or more may change data.
    public class UserRights
    {
        public int Level = Option("UserLevel", 2);

        public int czc { get { return Level; } }
        public int czd { get { return Level; } }
        public int cze { get { return Level; } }
        public int czh { get { return Level; } }
        public int czi { get { return Level; } }
        public int czk { get { return Level; } }
        public int EditLevel { get { return Level; } }
        public int CreditLevel { get { return Level; } }
        public int EntryLevel { get { return Level; } }
        public int AccessLevel { get { return Level; } }
        public int ManageLevel { get { return Level; } }
        public int Authority { get { return Level; } }
        public int ulevel { get { return Level; } }
    }

    public static UserRights CurrentUser = new UserRights();

    public static UserRights cga
    {
        get { return CurrentUser; }
    }

    public static UserRights Access
    {
        get { return CurrentUser; }
    }

    public static UserRights currentUser
    {
        get { return CurrentUser; }
    }

    public static UserRights MainEntry
    {
        get { return CurrentUser; }
    }

    // Mail account of the vendor's pages

    public static void ResetSetting(string name)
    {
        chu(name, string.Empty, string.Empty);
    }

    public static string GetMailClass()
    {
        string value;
        string extra;
        chu("CClass", out value, out extra);
        return value;
    }

    public static string GetMailClassPass()
    {
        string value;
        string extra;
        chu("CClassPass", out value, out extra);
        return value;
    }

    public static void SetMailClassPass(string password)
    {
        chu("CClassPass", password, string.Empty);
    }
}
