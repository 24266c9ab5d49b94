using System;
using System.Windows.Forms;

// The mail form ("mailRecv"): it shows the mail status from the vendor's pages (StatusBrowserPanel);
// UpdateBrowserPanel calls it back to reload when the vendor's page has answered.
public class MainForm2 : Form
{
    public MainForm2()
    {
        Name = "mailRecv";
        Text = "Mail";
        Load += delegate { mailRecv_Load(); };
    }

    // Reloads the mail status.
    public void mailRecv_Load()
    {
        Controls.Clear();
        StatusBrowserPanel status = new StatusBrowserPanel();
        status.Dock = DockStyle.Fill;
        Controls.Add(status);
    }
}
