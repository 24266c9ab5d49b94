using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

// The main window and what the pages share through it: tab captions, the navigation button of the page
// being created, the sites, the user's rights, colours, busy indicators and notices.
public static partial class AppData
{
    public static MainForm MainWindow;

    public static MainForm cge
    {
        get { return MainWindow; }
    }

    public static MainForm mainForm
    {
        get { return MainWindow; }
    }

    public static MainForm UnitControl
    {
        get { return MainWindow; }
    }

    public static MainForm RecordList
    {
        get { return MainWindow; }
    }

    // The caption of the active tab: a page shows its child's title there and puts its own back.
    public static void OpenTab(string caption)
    {
        MainWindow.ActiveCaption = caption;
    }

    public static void chy(string caption)
    {
        OpenTab(caption);
    }

    public static void addTab(string caption)
    {
        OpenTab(caption);
    }

    public static void SetCaption(string caption)
    {
        OpenTab(caption);
    }

    public static void SetStatusText(string caption)
    {
        OpenTab(caption);
    }

    public static void SetSlipNumber(string caption)
    {
        OpenTab(caption);
    }

    public static string GetCaption()
    {
        return MainWindow == null ? string.Empty : MainWindow.ActiveCaption;
    }

    public static string chz()
    {
        return GetCaption();
    }

    public static string GetStatusText()
    {
        return GetCaption();
    }

    // The navigation button of the page being created; its page clicks it to come to the front again.
    public static Button CurrentNavButton;

    public static Button cgt
    {
        get { return CurrentNavButton; }
    }

    public static Button RefreshButton
    {
        get { return CurrentNavButton; }
    }

    public static Button CurrentMenuButton
    {
        get { return CurrentNavButton; }
    }

    public static Button CustomerEnterButton
    {
        get { return CurrentNavButton; }
    }

    public static Button navFgButton
    {
        get { return CurrentNavButton; }
    }

    // Sites

    public static int CurrentUserId
    {
        get { return CurrentSiteId; }
    }

    public static int defaultMatId
    {
        get { return CurrentSiteId; }
    }

    public static string defaultMatName
    {
        get { return CurrentSiteName; }
    }

    public static bool ShowUserButton
    {
        get { return MultiSiteEnabled; }
    }

    public static bool enableMaterials
    {
        get { return MultiSiteEnabled; }
    }

    // The named sites' ids and codes (names where a site has no code), in slot order.
    public static List<int> SiteIds = new List<int>();
    public static List<string> SiteNames = new List<string>();

    public static List<int> cgb
    {
        get { return SiteIds; }
    }

    public static List<int> materialArray
    {
        get { return SiteIds; }
    }

    public static List<string> cgc
    {
        get { return SiteNames; }
    }

    public static List<string> materialCBX
    {
        get { return SiteNames; }
    }

    // Shows the site on a page's site button.
    public static void SetSiteButtonText(Button button, string site)
    {
        button.Text = site;
    }

    public static void chu(Button button, string site)
    {
        SetSiteButtonText(button, site);
    }

    public static void chu(Button button, int siteId)
    {
        int index = SiteIds.IndexOf(siteId);
        SetSiteButtonText(button, index > -1 ? SiteNames[index] : siteId.ToString());
    }

    public static void smartButton(Button button, string site)
    {
        SetSiteButtonText(button, site);
    }

    public static void SetUserButton(Button button, string site)
    {
        SetSiteButtonText(button, site);
    }

    // Colours

    public static Color PanelBackColor
    {
        get { return BackgroundColor; }
    }

    public static Color paperColor
    {
        get { return BackgroundColor; }
    }

    public static Color HeaderBackColor
    {
        get { return HeaderColor; }
    }

    public static Color headerColor
    {
        get { return HeaderColor; }
    }

    // Busy

    public static void SetBusy(bool on)
    {
        SetWaitCursor(on);
    }

    public static void chx(bool on)
    {
        SetWaitCursor(on);
    }

    public static void SetWaiting(bool on)
    {
        SetWaitCursor(on);
    }

    public static void openTransProduction(bool on)
    {
        SetWaitCursor(on);
    }

    public static void ToggleProgress(Control control, byte seconds, Point location)
    {
        ShowProgress(control, seconds, location);
    }

    public static void ToggleProgressIndicator(Control control, byte seconds, Point location)
    {
        ShowProgress(control, seconds, location);
    }

    public static void ShowGridMenu(Control control, byte seconds, Point location)
    {
        ShowProgress(control, seconds, location);
    }

    public static void setTransparency(Control control, byte seconds, Point location)
    {
        ShowProgress(control, seconds, location);
    }

    public static void setTransparency(Control control, byte seconds)
    {
        ShowProgress(control, seconds);
    }

    public static void chu(Control control, byte seconds)
    {
        ShowProgress(control, seconds);
    }

    // Waits, keeping the window responsive.
    public static void chw(int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        do
        {
            Application.DoEvents();
        } while (DateTime.Now < end);
    }

    // Highlights a control for the given seconds.
    public static void BlinkControl(Control control, byte seconds)
    {
        Color color = control.BackColor;
        control.BackColor = Color.Yellow;
        Timer timer = new Timer();
        timer.Interval = Math.Max(1, seconds * 1000);
        timer.Tick += delegate
        {
            timer.Dispose();
            control.BackColor = color;
        };
        timer.Start();
    }

    // A notice beside a control: kind 1, the record is locked; kind 2, the user has no rights for this.
    public static void ShowAccessNotice(Control parent, int kind, Point location)
    {
        Label notice = new Label();
        notice.AutoSize = true;
        notice.BackColor = Color.LightYellow;
        notice.BorderStyle = BorderStyle.FixedSingle;
        notice.Location = new Point(location.X, location.Y + 24);
        notice.Text = kind == 1 ? "This record is locked." : "You have no rights to do this.";
        parent.Controls.Add(notice);
        notice.BringToFront();
        Timer timer = new Timer();
        timer.Interval = 3000;
        timer.Tick += delegate
        {
            timer.Dispose();
            parent.Controls.Remove(notice);
            notice.Dispose();
        };
        timer.Start();
    }

    public static void ShowNotice(Control parent, int kind, Point location)
    {
        ShowAccessNotice(parent, kind, location);
    }

    public static void chu(Control parent, byte kind, Point location)
    {
        ShowAccessNotice(parent, kind, location);
    }
}
