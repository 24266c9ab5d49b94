using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

// Exports a grid's visible columns and rows, with a title and a footer, to a CSV file that a spreadsheet
// program opens: the file the user chooses (opened afterwards when asked), or, for the mail variant, a
// temporary file handed to the mail program as an attachment. The pages add it hidden and call it once.
public class ExportForm : UserControl
{
    public void Export(DataGridView grid, string title, string footer, bool withHeader, bool sendByMail)
    {
        Export(grid, title, footer, withHeader, sendByMail, false);
    }

    public void Export(DataGridView grid, string title, string footer, bool withHeader, bool sendByMail, bool openAfterExport)
    {
        string subject = title.Split('\r', '\n')[0].Replace("\"", string.Empty).Trim();
        string path;
        if (sendByMail)
        {
            string name = subject;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            path = Path.Combine(Path.GetTempPath(), (name == string.Empty ? "export" : name) + ".csv");
        }
        else
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "CSV files (*.csv)|*.csv";
            dialog.FileName = subject;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            path = dialog.FileName;
        }
        string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
        foreach (DataGridViewColumn column in grid.Columns)
        {
            if (column.Visible)
            {
                columns.Add(column);
            }
        }
        columns.Sort(delegate (DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });
        StringBuilder text = new StringBuilder();
        foreach (string line in title.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
        {
            text.AppendLine(Field(line, separator));
        }
        if (withHeader)
        {
            List<string> headers = new List<string>();
            foreach (DataGridViewColumn column in columns)
            {
                headers.Add(Field(column.HeaderText, separator));
            }
            text.AppendLine(string.Join(separator, headers));
        }
        foreach (DataGridViewRow row in grid.Rows)
        {
            if (row.Visible && !row.IsNewRow)
            {
                List<string> values = new List<string>();
                foreach (DataGridViewColumn column in columns)
                {
                    values.Add(Field(Convert.ToString(row.Cells[column.Index].FormattedValue), separator));
                }
                text.AppendLine(string.Join(separator, values));
            }
        }
        foreach (string line in footer.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
        {
            text.AppendLine(Field(line, separator));
        }
        File.WriteAllText(path, text.ToString(), new UTF8Encoding(true));
        if (sendByMail)
        {
            AppData.MainWindow.MailAttachment = path;
            // The vendor's answer to the sent mail deletes the attachment (MainForm.DeleteMailAttachment).
            AppData.MainWindow.Controls.Add(new UpdateBrowserPanel(AppData.MainWindow));
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-email", "--subject \"" + subject + "\" --attach \"" + path + "\"");
            }
            else
            {
                AppData.OpenShell("mailto:?subject=" + Uri.EscapeDataString(subject));
            }
        }
        else if (openAfterExport)
        {
            AppData.OpenShell(path);
        }
    }

    // A value as a CSV field: quoted when it holds the separator, a quote or a line break.
    private static string Field(string value, string separator)
    {
        if (value.Contains(separator) || value.Contains("\"") || value.Contains("\n"))
        {
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
        return value;
    }
}
