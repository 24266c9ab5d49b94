using System;
using System.Windows.Forms;

// The mail form ("mailRecv"): its load puts an UpdateBrowserPanel for it on it (sign-on and send through the
// vendor's pages), which calls it back when the vendor's page has answered to show the mail status
// (StatusBrowserPanel).
public class MainForm2 : Form
{
    public MainForm2()
    {
        Name = "mailRecv";
        Text = "Mail";
        Load += delegate { Controls.Add(new UpdateBrowserPanel(this)); };
    }

    // Shows the mail status.
    public void mailRecv_Load()
    {
        Controls.Clear();
        StatusBrowserPanel status = new StatusBrowserPanel();
        status.Dock = DockStyle.Fill;
        Controls.Add(status);
    }
}
