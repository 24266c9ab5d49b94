using System;
using System.Windows.Forms;

// The received-mail form ("mailRecv") that UpdateBrowserPanel calls back when the vendor's page answers.
public class MainForm2 : Form
{
    public MainForm2()
    {
        Name = "mailRecv";
    }

    // Reloads the list of received mail.
    public void mailRecv_Load()
    {
        throw new NotImplementedException();
    }
}
