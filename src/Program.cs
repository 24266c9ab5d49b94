using System;
using System.Threading;
using System.Windows.Forms;

public static class Program
{
    [STAThread]
    public static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
        AppData.LoadCurrentCompany();
        Application.Run(new MainForm());
    }

    // An error in an event handler: as .NET does by default (Mono ends the program), show it in the
    // exception dialog and go on, or quit when the user aborts.
    private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
        if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort)
        {
            Application.Exit();
        }
    }
}
