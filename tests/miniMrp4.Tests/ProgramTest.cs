using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh database made from src/schema.sql, with the current company read as at start.
public abstract class ProgramTest : IDisposable
{
    protected ProgramTest()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "src", "schema.sql")))
        {
            root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
        }
        MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(AppData.CreateConnection().ConnectionString);
        string database = builder.Database;
        builder.Database = string.Empty;
        using (MySqlConnection connection = new MySqlConnection(builder.ConnectionString))
        {
            connection.Open();
            MySqlCommand command = connection.CreateCommand();
            command.CommandText = "DROP DATABASE IF EXISTS `" + database + "`; CREATE DATABASE `" + database + "` CHARACTER SET utf8mb4; USE `" + database + "`;\n" + File.ReadAllText(Path.Combine(root, "src", "schema.sql"));
            command.ExecuteNonQuery();
        }
        AppData.LoadCurrentCompany();
    }

    public void Dispose()
    {
        foreach (Form form in OpenForms())
        {
            form.Dispose();
        }
    }

    // The open forms, copied: closing one while going through them is safe.
    public static IEnumerable<Form> OpenForms()
    {
        List<Form> forms = new List<Form>();
        foreach (Form form in Application.OpenForms)
        {
            forms.Add(form);
        }
        return forms;
    }

    // Runs SQL on the program's database and returns the first value it reads, as text.
    protected static string Scalar(string sql)
    {
        DbConnection connection = AppData.CreateConnection();
        connection.Open();
        DbCommand command = AppData.CreateCommand(connection);
        command.CommandText = sql;
        string value = Convert.ToString(command.ExecuteScalar());
        connection.Close();
        return value;
    }

    protected static void Execute(string sql)
    {
        Scalar(sql);
    }

    // The main window, shown, as Program.Main runs it.
    protected static MainForm StartMainForm()
    {
        MainForm form = new MainForm();
        form.Show();
        Pump(100);
        return form;
    }

    // Clicks the main window's navigation button with this text.
    protected static void Navigate(MainForm form, string text)
    {
        Find<Button>(form, delegate (Button button) { return button.Text == text; }).PerformClick();
        Pump(100);
    }

    public static T Find<T>(Control root, Predicate<T> match) where T : Control
    {
        foreach (Control control in root.Controls)
        {
            T found = control as T;
            if (found != null && match(found))
            {
                return found;
            }
            found = Find<T>(control, match);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    // A private field of a control, as the test drives the control through it.
    protected static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    // Opens a part's card from the parts list's row menu (Open Structure).
    protected static LedgerPanel OpenPartCard(MainForm form, string number)
    {
        Navigate(form, "Parts (planning)");
        Pump(300);
        RecordGridPanel page = Find<RecordGridPanel>(form, delegate (RecordGridPanel p) { return p.Visible; });
        DataGridView grid = Field<DataGridView>(page, "grid");
        for (int row = 0; row < grid.RowCount; row++)
        {
            if (string.Concat(grid[5, row].Value) == number)
            {
                grid.CurrentCell = grid[5, row];
            }
        }
        Field<ToolStripMenuItem>(page, "openStructureMenuItem").PerformClick();
        Pump(500);
        return Find<LedgerPanel>(page, delegate (LedgerPanel c) { return true; });
    }

    protected static T Find<T>(Control root, string name) where T : Control
    {
        return Find<T>(root, delegate (T control) { return control.Name == name; });
    }

    // Clicks a control that has no PerformClick (a label, a check box), as the mouse does.
    protected static void Click(Control control)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    // Picks an entry of a combo box as the user does: its list drops down, the entry is chosen.
    protected static void Choose(ComboBox box, int index)
    {
        typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        box.SelectedIndex = index;
        typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
    }

    // The document that a print dialog's form is about to print.
    protected static System.Drawing.Printing.PrintDocument PrintedDocument(Form dialog)
    {
        PrintDialog owner = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog) as PrintDialog;
        return owner == null ? null : owner.Document;
    }

    // Prints through the print dialog's OK to the default printer (CUPS' PDF printer, scripts/printer) and
    // returns the text of the PDF file that the job writes.
    protected static string PrintedText(Action print)
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        List<string> before = new List<string>(Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0]);
        using (new DialogAnswerer(new Action<Form>(delegate (Form dialog) { Find<Button>(dialog, delegate (Button button) { return button.Text == "OK"; }).PerformClick(); })))
        {
            print();
        }
        for (int wait = 0; wait < 60; wait++)
        {
            Pump(500);
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
            if (files.Length > before.Count && Run("lpstat", "-o").Trim() == string.Empty)
            {
                foreach (string file in files)
                {
                    if (!before.Contains(file))
                    {
                        return Run("pdftotext", "-layout \"" + file + "\" -");
                    }
                }
            }
        }
        return string.Empty;
    }

    private static string Run(string command, string arguments)
    {
        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(command, arguments);
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    // Types into a grid cell as the user does: the edit begins, each key goes through the editor's KeyPress
    // handlers (a key they refuse is not typed), and the edit ends.
    protected static void Type(DataGridView grid, int column, int row, string text)
    {
        grid.CurrentCell = grid[column, row];
        grid.BeginEdit(true);
        Control editor = grid.EditingControl;
        editor.Text = string.Empty;
        foreach (char key in text)
        {
            KeyPressEventArgs press = new KeyPressEventArgs(key);
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { press });
            if (press.KeyChar != '\0')
            {
                editor.Text += press.KeyChar;
            }
        }
        grid.EndEdit();
    }

    public static void Pump(int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        do
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        } while (DateTime.Now < end);
    }
}

// Answers the modal dialogs that a handler opens, in order: a System.Windows.Forms.Timer finds the open
// dialog form and closes it. A message box gets the DialogResult named by the next answer ("OK" when
// the next answer is none) and its text is kept; any other modal form (the print dialog too) is handed to
// the answer when it is an Action<Form> that drives it and closes it; else a file dialog gets the answer as
// its file name ("name|N" also picks the Nth file type), or "Cancel".
public sealed class DialogAnswerer : IDisposable
{
    public readonly List<string> Texts = new List<string>();
    public int FileDialogs;
    private readonly Queue<object> answers;
    private readonly HashSet<Form> answered = new HashSet<Form>();
    private readonly Timer timer = new Timer();

    public DialogAnswerer(params object[] answers)
    {
        this.answers = new Queue<object>(answers);
        timer.Interval = 50;
        timer.Tick += new EventHandler(Tick);
        timer.Start();
    }

    private void Tick(object sender, EventArgs e)
    {
        foreach (Form form in ProgramTest.OpenForms())
        {
            if (answered.Contains(form) || !form.Visible)
            {
                continue;
            }
            string answer = answers.Count > 0 ? answers.Peek() as string : "OK";
            if (form.GetType().Name == "MessageBoxForm")
            {
                answered.Add(form);
                Texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                DialogResult result = DialogResult.OK;
                if (answers.Count > 0 && answer != null && Enum.IsDefined(typeof(DialogResult), answer))
                {
                    result = (DialogResult)Enum.Parse(typeof(DialogResult), answer);
                    answers.Dequeue();
                }
                form.DialogResult = result;
            }
            else if (form.Modal && answers.Count > 0 && answer == null)
            {
                answered.Add(form);
                ((Action<Form>)answers.Dequeue())(form);
            }
            else if (form.GetType().Name == "DialogForm")
            {
                answered.Add(form);
                FileDialogs++;
                answers.Dequeue();
                if (answer == "Cancel")
                {
                    Button(form, "Cancel").PerformClick();
                }
                else
                {
                    string[] parts = answer.Split('|');
                    if (parts.Length > 1)
                    {
                        FileTypeBox(form).SelectedIndex = int.Parse(parts[1]) - 1;
                    }
                    FileNameBox(form).Text = parts[0];
                    (Button(form, "Save") ?? Button(form, "Open")).PerformClick();
                }
            }
        }
    }

    private static Button Button(Control root, string text)
    {
        return ProgramTest.Find<Button>(root, delegate (Button button) { return button.Text == text; });
    }

    private static ComboBox FileTypeBox(Control root)
    {
        return ProgramTest.Find<ComboBox>(root, delegate (ComboBox box) { return box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDownList; });
    }

    private static ComboBox FileNameBox(Control root)
    {
        return ProgramTest.Find<ComboBox>(root, delegate (ComboBox box) { return box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown; });
    }

    public void Dispose()
    {
        timer.Stop();
        timer.Dispose();
    }
}

// A system command (xdg-open, xdg-email) stood in for by a script in front of the PATH that writes down its
// arguments, a line a call; Dispose puts the PATH back.
public sealed class CommandStub : IDisposable
{
    private readonly string log;
    private readonly string path = Environment.GetEnvironmentVariable("PATH");

    public CommandStub(string command)
    {
        string folder = Path.Combine(Path.GetTempPath(), "miniMrp4-shell");
        Directory.CreateDirectory(folder);
        log = Path.Combine(folder, command + ".txt");
        File.Delete(log);
        File.WriteAllText(Path.Combine(folder, command), "#!/bin/sh\necho \"$*\" >> " + log + "\n");
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(folder, command)).WaitForExit();
        Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
    }

    // The calls so far, waiting a moment for the script to write.
    public string[] Calls()
    {
        ProgramTest.Pump(1000);
        return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("PATH", path);
    }
}
