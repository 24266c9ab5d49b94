using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

// The main window and what the pages share through it: tab captions, the navigation button of the page
// being created, the sites, the user's rights, colours, busy indicators and notices.
public static partial class AppData
{
    public static MainForm MainWindow;

    // The caption of the active tab: a page shows its child's title there and puts its own back.
    public static void SetCaption(string caption)
    {
        MainWindow.ActiveCaption = caption;
    }

    public static string GetCaption()
    {
        return MainWindow == null ? string.Empty : MainWindow.ActiveCaption;
    }

    // The navigation button of the page being created; its page clicks it to come to the front again.
    public static Button CurrentNavButton;

    // Sites

    // The named sites' ids and codes (names where a site has no code), in slot order.
    public static List<int> SiteIds = new List<int>();
    public static List<string> SiteNames = new List<string>();

    // Shows the site on a page's site button.
    public static void SetSiteButtonText(Button button, string site)
    {
        button.Text = site;
    }

    public static void SetSiteButtonText(Button button, int siteId)
    {
        int index = SiteIds.IndexOf(siteId);
        SetSiteButtonText(button, index > -1 ? SiteNames[index] : siteId.ToString());
    }

    // Colours

    public static Color PanelBackColor
    {
        get { return BackgroundColor; }
    }

    public static Color HeaderBackColor
    {
        get { return HeaderColor; }
    }

    // Busy

    // Waits, keeping the window responsive.
    public static void Wait(int milliseconds)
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
}
