using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

// The files attached to a part (or, of kind "ORD", to a customer order): listed and opened; added and removed
// on the part card or the order, where the changes wait for its save (SavePendingChanges). Read-only as a
// popup (the parts list's and the bill of materials' attachment icon).
public class AttachmentPanel : UserControl
{
    private int recordId;
    private bool popup;
    private string kind;
    private ListBox fileList = new ListBox();
    private Button openButton = new Button();
    private Button addButton = new Button();
    private Button removeButton = new Button();
    private List<string> addedFiles = new List<string>();
    private List<string> removedFiles = new List<string>();

    public AttachmentPanel(int recordId, bool popup) : this(recordId, popup, "DRW")
    {
    }

    public AttachmentPanel(int recordId, bool popup, string kind)
    {
        this.recordId = recordId;
        this.popup = popup;
        this.kind = kind;
        Name = TextLookup.Get(-690258742);
        Size = new Size(320, 180);
        BorderStyle = popup ? BorderStyle.FixedSingle : BorderStyle.None;
        fileList.Location = new Point(4, 4);
        fileList.Size = new Size(222, 170);
        fileList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        fileList.DoubleClick += new EventHandler(OpenButtonClick);
        openButton.Text = "Open";
        addButton.Text = "Add...";
        removeButton.Text = "Remove";
        Button[] buttons = { openButton, addButton, removeButton };
        for (int index = 0; index < buttons.Length; index++)
        {
            buttons[index].Location = new Point(232, 4 + index * 28);
            buttons[index].Size = new Size(80, 23);
            buttons[index].Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttons[index].Visible = index == 0 || !popup;
            Controls.Add(buttons[index]);
        }
        openButton.Click += new EventHandler(OpenButtonClick);
        addButton.Click += new EventHandler(AddButtonClick);
        removeButton.Click += new EventHandler(RemoveButtonClick);
        Controls.Add(fileList);
        Load += new EventHandler(AttachmentPanel_Load);
    }

    private void AttachmentPanel_Load(object sender, EventArgs e)
    {
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        command.CommandText = "SELECT att_file FROM attachments WHERE att_record=" + recordId + " AND att_kind='" + kind + "' ORDER BY att_id";
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            fileList.Items.Add(reader.GetString(0));
        }
        connection.Close();
    }

    private void OpenButtonClick(object sender, EventArgs e)
    {
        if (fileList.SelectedItem != null)
        {
            AppData.OpenShell((string)fileList.SelectedItem);
        }
    }

    private void AddButtonClick(object sender, EventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog();
        if (dialog.ShowDialog() == DialogResult.OK && !fileList.Items.Contains(dialog.FileName))
        {
            fileList.Items.Add(dialog.FileName);
            addedFiles.Add(dialog.FileName);
            MarkCardDirty();
        }
    }

    // The part card or the order that holds the panel can be saved now.
    private void MarkCardDirty()
    {
        for (Control parent = Parent; parent != null; parent = parent.Parent)
        {
            if (parent is LedgerPanel)
            {
                ((LedgerPanel)parent).MarkDirty();
                return;
            }
            if (parent is RecordManagerControl)
            {
                ((RecordManagerControl)parent).MarkDirty();
                return;
            }
        }
    }

    private void RemoveButtonClick(object sender, EventArgs e)
    {
        string file = (string)fileList.SelectedItem;
        if (file != null)
        {
            fileList.Items.Remove(file);
            if (!addedFiles.Remove(file))
            {
                removedFiles.Add(file);
            }
            MarkCardDirty();
        }
    }

    public bool HasPendingChanges()
    {
        return addedFiles.Count > 0 || removedFiles.Count > 0;
    }

    // Saves the added and removed files for the record's (new) id.
    public bool SavePendingChanges(int id)
    {
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        try
        {
            connection.Open();
            foreach (string file in removedFiles)
            {
                command.CommandText = "DELETE FROM attachments WHERE att_record=" + id + " AND att_kind='" + kind + "' AND att_file='" + AppData.EscapeSql(file) + "'";
                command.ExecuteNonQuery();
            }
            foreach (string file in addedFiles)
            {
                command.CommandText = "INSERT INTO attachments (att_record, att_file, att_kind) VALUES (" + id + ", '" + AppData.EscapeSql(file) + "', '" + kind + "')";
                command.ExecuteNonQuery();
            }
            addedFiles.Clear();
            removedFiles.Clear();
            recordId = id;
            return true;
        }
        catch (DbException)
        {
            return false;
        }
        finally
        {
            connection.Close();
        }
    }
}
