/*
 * Backs up, optimizes and repairs the application's database through AppData calls, showing a busy
 * panel or wait cursor while the work runs. Backup opens a save dialog in the remembered backup
 * folder or Documents, rejects one reserved file name, stores the chosen folder, then copies a
 * fresh dump over the target.
 */
using System;
using System.Windows.Forms;

public sealed partial class MainView : UserControl {
    private Button navButton;

    public MainView() {
        InitializeComponent();
        navButton = AppData.CurrentNavButton;
    }

    private void backupButton_Click(object sender, EventArgs args)
    {
        string folder = AppData.GetBackupFolder();
        // An empty string means no folder has been saved yet.
        if (folder == string.Empty) {
            folder = AppData.DocumentsFolder();
        }
        SaveFileDialog dialog = new SaveFileDialog();
        dialog.Filter = TextLookup.Get(-690233599);
        dialog.FileName = TextLookup.Get(-690233499);
        dialog.InitialDirectory = folder;
        if (dialog.ShowDialog() == DialogResult.Cancel) {
            return;
        }
        // The chosen name is upper-cased before it is compared with the looked-up text.
        if (System.IO.Path.GetFileName(dialog.FileName).ToUpper() == TextLookup.Get(-690233516)) {
            MessageBox.Show(TextLookup.Get(-690233531));
            return;
        }
        busyLabel.Text = TextLookup.Get(-690233448);
        busyPanel.Visible = true;
        // Lets the busy panel paint before the copy blocks the UI thread.
        Application.DoEvents();
        // The folder is saved before the copy, so it is kept even if the copy fails.
        AppData.SetBackupFolder(System.IO.Path.GetDirectoryName(dialog.FileName));
        try {
            // The file name returned by the dump is appended to the data folder path, and
            // overwrite is on, so an existing file at the target is replaced.
            System.IO.File.Copy(AppData.DataFolder() + AppData.DumpDatabase(), dialog.FileName, true);
            busyPanel.Visible = false;
            MessageBox.Show(TextLookup.Get(-690233466));
        } catch (Exception ex) {
            MessageBox.Show(TextLookup.Get(-690233370) + ex.Message);
        }
        busyPanel.Visible = false;
    }

    private void maintenanceButton_Click(object sender, EventArgs args)
    {
        busyLabel.Text = TextLookup.Get(-690234313);
        busyPanel.Visible = true;
        // A message appears only when optimization returns true, and the panel is hidden either
        // way.
        if (AppData.OptimizeTables()) {
            MessageBox.Show(TextLookup.Get(-690234330));
        }
        busyPanel.Visible = false;
    }

    private void repairButton_Click(object sender, EventArgs args)
    {
        if (MessageBox.Show(TextLookup.Get(-690234363), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) {
            return;
        }
        AppData.SetWaitCursor(true);
        string result = AppData.RepairTables();
        AppData.SetWaitCursor(false);
        if (result != string.Empty) {
            // The parent form is raised to the top only while the repair result is shown.
            base.ParentForm.TopMost = true;
            MessageBox.Show(result);
            base.ParentForm.TopMost = false;
        }
    }

    private void MainView_Load(object sender, EventArgs args)
    {
    }
}
