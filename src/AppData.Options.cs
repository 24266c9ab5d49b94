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

    // 1: the part card's suppliers tab lists the preferred suppliers only.
    public static int FilterMode = Option("FilterMode", 0);

    // 1: a view without stock and purchasing.
    public static int GetUserMode()
    {
        return Option("UserMode", 0);
    }

    public static bool ShowDocumentNumbers = Option("ShowDocumentNumbers", true);
    public static bool GroupCodeEnabled = Option("GroupCodeEnabled", true);
    public static bool BatchesEnabled = Option("BatchesEnabled", false);

    // Documents are marked active or closed.
    public static bool DocumentStatusEnabled = Option("DocumentStatus", true);

    // A part may be used by the other sites too.
    public static bool SharedPartsEnabled = Option("SharedParts", false);

    // This build is not the OEM edition.
    public static readonly bool IsOemEdition = false;

    // The screen's scale against 96 dpi.
    public static double ScreenScale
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
    }

    public static UserRights CurrentUser = new UserRights();

    // Mail account of the vendor's pages

    public static void ResetSetting(string name)
    {
        SaveSetting(name, string.Empty, string.Empty);
    }

    public static string GetMailClass()
    {
        string value;
        string extra;
        LoadSetting("CClass", out value, out extra);
        return value;
    }

    public static string GetMailClassPass()
    {
        string value;
        string extra;
        LoadSetting("CClassPass", out value, out extra);
        return value;
    }

    public static void SetMailClassPass(string password)
    {
        SaveSetting("CClassPass", password, string.Empty);
    }
}
