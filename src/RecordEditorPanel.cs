/*
 * Edits one record of one of three kinds: it loads the record's fields and note from the database
 * and writes them back in one transaction. The caller sets the kind (1 to 3) and the record id
 * before the control loads. A timer started in the Load handler fills the kind list, loads the
 * record, disables saving and applies access rights. Any field edit enables saving, but only for
 * users at level 2 or above. Saving inserts when the id is below 1 and updates otherwise, then
 * refreshes the owner grid if there is one, and for kind 1 rewrites the code in related rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Common;
using System.Collections.Generic;

public sealed class RecordEditorPanel : UserControl
{
    /// <summary>
    /// Set by any key press in the code box and cleared after each successful save. PropagateCode
    /// runs only while this is true, so codes set in code never trigger it.
    /// </summary>
    private bool codeEdited;
    /// <summary>
    /// Stops LoadGroupCodes from reading the list twice. A save adds a newly typed group code to
    /// the drop-down only when the list has already been filled.
    /// </summary>
    private bool groupCodesLoaded;
    /// <summary>
    /// Values 1 to 3 choose the table and note-table pair in LoadRecord and SaveButton_Click. A
    /// value of 0 or less means no kind is chosen, and saving is then refused. The value comes from
    /// SetSelectedKind or from kindCombo's index plus one.
    /// </summary>
    private int selectedKind;
    /// <summary>
    /// Below 1 means the record is not stored yet. After an insert, SaveButton_Click replaces this
    /// with the id read back, so a second save becomes an update.
    /// </summary>
    private int recordId;
    private Button navButton;
    private System.ComponentModel.IContainer components;
    private GroupBox detailsGroup;
    private Label referenceLabel;
    private Button codeHelpButton;
    private TextBox referenceBox;
    private Label addressLabel;
    private TextBox codeBox;
    private Label nameLabel;
    private Label codeLabel;
    private GroupBox contactGroup;
    private TextBox emailBox;
    private Label emailLabel;
    private TextBox mobileBox;
    private Label faxLabel;
    private TextBox faxBox;
    private Label contactLabel;
    private Label phoneLabel;
    private TextBox contactBox;
    private TextBox addressLine5Box;
    private TextBox nameBox;
    private TextBox addressLine4Box;
    private TextBox addressLine1Box;
    private TextBox addressLine3Box;
    private TextBox addressLine2Box;
    private TextBox notesBox;
    private ComboBox kindCombo;
    private Label kindLabel;
    private Button saveButton;
    private Timer loadTimer;
    private Label notesLabel;
    private Button closeButton;
    private Button sendMailButton;
    private ToolTip toolTip;
    private Label websiteLabel;
    private TextBox websiteBox;
    private Button openWebsiteButton;
    private Button menuButton;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem saveMenuItem;
    private Panel notesPanel;
    private Label groupCodeLabel;
    private Label mobileLabel;
    private Button groupCodeHelpButton;
    private Panel groupCodePanel;
    private ComboBox groupCodeBox;
    private TextBox phoneBox;
    private Panel savedPanel;
    private Panel savedInnerPanel;
    private Button newButton;
    private Button closeAfterSaveButton;
    private Button continueButton;
    /// <summary>
    /// The group code as LoadRecord read it. An update runs the extra group-code statements only
    /// when the box no longer matches this value.
    /// </summary>
    private string originalGroupCode = string.Empty;
    /// <summary>
    /// Released in CloseButton_Click only when the control removes itself from a plain parent.
    /// </summary>
    private string instanceKey = AppData.NewInstanceKey();
    /// <summary>
    /// Captured when the control is constructed and put back when CloseButton_Click removes the
    /// control.
    /// </summary>
    private string previousCaption = AppData.GetCaption();
    /// <summary>
    /// The constructor overwrites this with its argument, so it may be null. Every use checks for
    /// that.
    /// </summary>
    private RecordGridPanel2 ownerGrid = new RecordGridPanel2();

    /// <summary>
    /// A null owner marks a stand-alone editor, which NewButton_Click creates.
    /// </summary>
    public RecordEditorPanel(RecordGridPanel2 owner)
    {
        this.InitializeComponent();
        this.ownerGrid = owner;
        // Captured once here so that ShowAndActivate clicks the same button later.
        this.navButton = AppData.CurrentNavButton;
        if(owner == null)
        {
            // Narrows the control to end 5 pixels past kindCombo: 184 + 109 + 5 = 298.
            // NewButton_Click sets Size right after construction, which replaces this width.
            this.Width = this.kindCombo.Right + 5;
        }
    }

    public int GetSelectedKind()
    {
        return this.selectedKind;
    }

    public void SetSelectedKind(int kind)
    {
        this.selectedKind = kind;
    }

    public int GetRecordId()
    {
        return this.recordId;
    }

    public void SetRecordId(int id)
    {
        this.recordId = id;
    }

    /// <summary>
    /// Moves the control to index 0 of its parent's controls, which puts it on top of the z-order,
    /// then clicks the nav button. Parent must be set before this is called.
    /// </summary>
    public void ShowAndActivate()
    {
        this.Parent.Controls.SetChildIndex(this, 0);
        this.navButton.PerformClick();
    }

    /// <summary>
    /// The save button's Enabled state doubles as the unsaved-changes flag. Edits set it, and
    /// loading or saving clears it.
    /// </summary>
    public bool CanSave()
    {
        return this.saveButton.Enabled;
    }

    /// <summary>
    /// Users below level 2 can never get the button enabled, so their edits never count as unsaved.
    /// </summary>
    private void UpdateSaveButton()
    {
        if (AppData.CurrentUser.Level < 2)
            this.saveButton.Enabled=false;
        else
            this.saveButton.Enabled = true;
    }

    public void SaveIfEnabled()
    {
        if(this.saveButton.Enabled==true)
        {
            // Passes null for sender and args; the handler reads neither.
            this.SaveButton_Click(null, null);
        }
    }

    /// <summary>
    /// Checks access, kind and required fields in that order, and each failure returns before any
    /// database work. Then it runs all statements in one transaction. The after-save steps
    /// (refresh, list update, saved panel, code propagation) run only after a commit succeeds.
    /// </summary>
    private void SaveButton_Click(object sender, EventArgs e)
    {
        bool isNew = false;
        if (AppData.CurrentUser.Level < 2)
        {
            AppData.ShowAccessNotice(this.saveButton.Parent, 2, this.saveButton.Location);
            return;
        }
        else
        {
            string noteTable = string.Empty;
            if (this.selectedKind < 1)
            {
                MessageBox.Show(TextLookup.Get(-690249633));
                return;
            }
            // Name and code are required; the other fields may be empty.
            if (this.nameBox.Text == string.Empty || this.codeBox.Text == string.Empty)
            {
                MessageBox.Show(TextLookup.Get(-690249542));
                return;
            }
            string table = string.Empty;
            // Kinds outside 1 to 3 were rejected above. LoadRecord holds the same mapping, so the
            // two must change together.
            switch (this.selectedKind)
            {
                case 1:
                    table = TextLookup.Get(-690249593);
                    noteTable = TextLookup.Get(-690249487);
                    break;
                case 2:
                    table = TextLookup.Get(-690249497);
                    noteTable = TextLookup.Get(-690249519);
                    break;
                case 3:
                    table = TextLookup.Get(-690249529);
                    noteTable = TextLookup.Get(-690249423);
                    break;
            }

            #region Server
            DbConnection connection = AppData.CreateConnection();
            DbCommand command = AppData.CreateCommand(connection);
            try
            {
                connection.Open();
                // The insert, the id read-back and the note insert either all commit or all roll
                // back.
                command.Transaction = connection.BeginTransaction();
                if (this.recordId < 1)
                {
                    isNew = true;
                    // Each text value goes through AppData.EscapeSql and is joined by the same
                    // separator text. The column order here must match the statement text.
                    command.CommandText = TextLookup.Get(-690249433) + table + TextLookup.Get(-690249452) + AppData.EscapeSql(this.nameBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.addressLine1Box.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.addressLine2Box.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.addressLine3Box.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.addressLine4Box.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.addressLine5Box.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.referenceBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.contactBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.phoneBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.mobileBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.faxBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.emailBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.codeBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.websiteBox.Text) + TextLookup.Get(-690249318) + AppData.EscapeSql(this.groupCodeBox.Text) + TextLookup.Get(-690242378);
                    command.ExecuteNonQuery();
                    command.CommandText = TextLookup.Get(-690249328);
                    // The id is read on the same connection and transaction. A value below 1
                    // throws, which rolls back the insert through the catch block.
                    this.recordId = AppData.ToInt(command.ExecuteScalar());
                    if (this.recordId < 1)
                    {
                        throw new InvalidOperationException(TextLookup.Get(-690249224) + this.recordId + TextLookup.Get(-690249246));
                    }
                    command.CommandText = TextLookup.Get(-690248160) + table + TextLookup.Get(-690248175) + this.recordId + TextLookup.Get(-690248065) + this.recordId;
                    command.ExecuteNonQuery();
                    // A new record gets a note row only when the note is not blank.
                    if (this.notesBox.Text.Trim() != string.Empty)
                    {
                        command.CommandText = TextLookup.Get(-690248085) + noteTable + TextLookup.Get(-690248029) + this.recordId + TextLookup.Get(-690242465) + AppData.EscapeSql(this.notesBox.Text) + TextLookup.Get(-690242378);
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    command.CommandText = TextLookup.Get(-690248038) + table + TextLookup.Get(-690248052) + AppData.EscapeSql(this.nameBox.Text) + TextLookup.Get(-690247947) + AppData.EscapeSql(this.addressLine1Box.Text) + TextLookup.Get(-690247965) + AppData.EscapeSql(this.addressLine2Box.Text) + TextLookup.Get(-690247983) + AppData.EscapeSql(this.addressLine3Box.Text) + TextLookup.Get(-690247873) + AppData.EscapeSql(this.addressLine4Box.Text) + TextLookup.Get(-690247891) + AppData.EscapeSql(this.addressLine5Box.Text) + TextLookup.Get(-690247909) + AppData.EscapeSql(this.referenceBox.Text) + TextLookup.Get(-690247928) + AppData.EscapeSql(this.contactBox.Text) + TextLookup.Get(-690247822) + AppData.EscapeSql(this.phoneBox.Text) + TextLookup.Get(-690247840) + AppData.EscapeSql(this.mobileBox.Text) + TextLookup.Get(-690247858) + AppData.EscapeSql(this.faxBox.Text) + TextLookup.Get(-690247748) + AppData.EscapeSql(this.emailBox.Text) + TextLookup.Get(-690247767) + AppData.EscapeSql(this.websiteBox.Text) + TextLookup.Get(-690247784) + AppData.EscapeSql(this.codeBox.Text) + TextLookup.Get(-690247805) + AppData.EscapeSql(this.groupCodeBox.Text) + TextLookup.Get(-690247702) + this.recordId;
                    command.ExecuteNonQuery();
                    command.CommandText = TextLookup.Get(-690247725) + AppData.EscapeSql(this.notesBox.Text) + TextLookup.Get(-690248669) + noteTable + TextLookup.Get(-690248695) + this.recordId;
                    // Updates the note first. If no row matched and the note is not blank, it
                    // inserts one. For example, an old record without a note row, once a note is
                    // typed, gets 0 rows updated and then an insert.
                    if (command.ExecuteNonQuery() < 1 && this.notesBox.Text.Trim() != string.Empty)
                    {
                        command.CommandText = TextLookup.Get(-690248085) + noteTable + TextLookup.Get(-690248029) + this.recordId + TextLookup.Get(-690242465) + AppData.EscapeSql(this.notesBox.Text) + TextLookup.Get(-690242378);
                        command.ExecuteNonQuery();
                    }
                    // Runs only when the group code changed since load. The first statement is
                    // tried, and if it affects no rows the second one runs.
                    if (this.groupCodeBox.Text != this.originalGroupCode)
                    {
                        command.CommandText = TextLookup.Get(-690248588) + AppData.EscapeSql(this.groupCodeBox.Text) + TextLookup.Get(-690241974);
                        if (command.ExecuteNonQuery() < 1)
                        {
                            command.CommandText = TextLookup.Get(-690248523) + AppData.EscapeSql(this.groupCodeBox.Text) + TextLookup.Get(-690248477);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                // Commits before closing the connection, and only then notifies other views.
                command.Transaction.Commit();
                connection.Close();
                AppData.NotifyDataChanged();
            }
            catch (Exception ex)
            {
                // Rolls back only if a transaction was started, because the failure may have come
                // from Open. The early return leaves the save button enabled, so the user can try
                // again.
                if (command.Transaction != null)
                    command.Transaction.Rollback();
                if (connection.State == ConnectionState.Open)
                    connection.Close();
                MessageBox.Show(ex.Message);
                return;
            }
            #endregion

            // Marks the form as clean once the commit has succeeded.
            this.saveButton.Enabled = false;

            // Any error from refreshing the grid is ignored, so a save that already committed is
            // not reported as failed.
            try
            {
                if (this.ownerGrid != null)
                    this.ownerGrid.RefreshRow();
            }
            catch { }

            // Adds the typed code to the drop-down, once, and only to a list that has already been
            // loaded.
            if (this.groupCodesLoaded && this.groupCodeBox.Text != string.Empty && this.groupCodeBox.Items.IndexOf(this.groupCodeBox.Text) < 0)
                this.groupCodeBox.Items.Add(this.groupCodeBox.Text);
            
            // Chooses the caption of the "new" button by note table. Kind 3 keeps the caption set
            // in the designer.
            if(noteTable == TextLookup.Get(-690249487))
                this.newButton.Text = TextLookup.Get(-690248493);
            else if(noteTable == TextLookup.Get(-690249519))
                this.newButton.Text = TextLookup.Get(-690248399);

            // The after-save choices appear only after an insert, not after an update.
            if (isNew == true)
                this.savedPanel.Visible = true;

            // Runs after the commit and outside its transaction, so a failure here does not undo
            // the saved record.
            if (this.GetSelectedKind() == 1 && this.codeEdited == true)
                this.PropagateCode();

            this.codeEdited = false;
        }
    }

    /// <summary>
    /// Reads the related rows for this record, one string per row built from two columns. The
    /// reader is closed before the updates because the same command and connection are reused. A
    /// row whose text splits on commas into exactly four parts, such as a,b,c,d, becomes an update
    /// that keeps parts 1 and 3, replaces part 2 with the code box text and targets part 0. Rows
    /// with any other part count are skipped.
    /// </summary>
    private void PropagateCode()
    {
        List<string> rows = new List<string>();
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        command.CommandText = TextLookup.Get(-690248433) + this.recordId + TextLookup.Get(-690248368);
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            rows.Add(reader[TextLookup.Get(-690248378)] + TextLookup.Get(-690242252) + reader[TextLookup.Get(-690248263)]);
        }
        reader.Close();
        string[] parts;
        foreach (string row in rows)
        {
            parts = row.Split(new[] { ',' });
            if (parts.Length == 4)
            {
                parts[2] = this.codeBox.Text;
                command.CommandText = TextLookup.Get(-690248274) + AppData.EscapeSql(parts[1]) + TextLookup.Get(-690242252) + AppData.EscapeSql(parts[2]) + TextLookup.Get(-690242252) + AppData.EscapeSql(parts[3]) + TextLookup.Get(-690248314) + parts[0];
                command.ExecuteNonQuery();
            }
        }
        connection.Close();
    }

    /// <summary>
    /// The real loading happens on the timer's first tick. It reads Parent, so the control must be
    /// parented by then.
    /// </summary>
    private void RecordEditorPanel_Load(object sender, EventArgs e)
    {
        this.BackColor = AppData.PanelBackColor;
        this.loadTimer.Enabled = true;
    }

    private void LoadTimer_Tick(object sender, EventArgs e)
    {
        // Turned off first, so the tick's work runs only once.
        this.loadTimer.Enabled = false;
        this.groupCodePanel.Visible = false;
        // Items are added in kind order, so kind equals index plus one.
        this.kindCombo.Items.Add(TextLookup.Get(-690248210));
        this.kindCombo.Items.Add(TextLookup.Get(-690248225));
        this.kindCombo.Items.Add(TextLookup.Get(-690248240));
        if(this.selectedKind > 0)
        {
            // Setting the index raises KindCombo_SelectedIndexChanged, which may show the
            // group-code panel hidden just above. For example, kind 2 selects index 1.
            this.kindCombo.SelectedIndex = this.selectedKind - 1;
            this.kindCombo.Enabled=false;
            this.detailsGroup.Visible=true;
        }
        else
        {
            this.detailsGroup.Visible=false;
        }
        // Filling the boxes raises TextChanged, which enables saving; the next line disables it
        // again so a freshly loaded record starts clean.
        this.LoadRecord();
        this.saveButton.Enabled = false;
        // Close is disabled when the parent's name matches notesPanel's name, or matches this
        // control's own name.
        if (this.Parent.Name == TextLookup.Get(-690248252))
            this.closeButton.Enabled = false;
        if (this.Parent.Name == this.Name)
            this.closeButton.Enabled = false;

        this.ApplyAccessRights();
    }

    /// <summary>
    /// Only direct children of the two group boxes are reached. notesBox sits inside notesPanel and
    /// groupCodeBox inside groupCodePanel, so each of those is locked separately.
    /// </summary>
    private void ApplyAccessRights()
    {
        if (AppData.CurrentUser.Level < 2)
        {
            foreach (Object control in this.detailsGroup.Controls)
            {
                if (control is TextBox)
                {
                    ((TextBox)control).ReadOnly = true;
                }
            }
            foreach (Object control in this.contactGroup.Controls)
            {
                if (control.GetType() == typeof(TextBox))
                {
                    ((TextBox)control).ReadOnly = true;
                }
            }
            this.groupCodeBox.Enabled = false;
            this.notesBox.ReadOnly = true;
        }
    }

    /// <summary>
    /// With no valid kind it clears text and returns without touching the database. Otherwise it
    /// reads the record row and then its note row by recordId.
    /// </summary>
    public void LoadRecord()
    {
        string noteTable = string.Empty;
        string table = string.Empty;
        switch (this.selectedKind)
        {
            case 1:
                table = TextLookup.Get(-690249593);
                noteTable = TextLookup.Get(-690249487);
                break;
            case 2:
                table = TextLookup.Get(-690249497);
                noteTable = TextLookup.Get(-690249519);
                break;
            case 3:
                table = TextLookup.Get(-690249529);
                noteTable = TextLookup.Get(-690249423);
                break;
            default:
                foreach (Control control in this.Controls)
                    if (control is TextBox)
                        ((TextBox)control).Text = string.Empty;
                this.notesBox.Text = string.Empty;
                return;
        }
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        command.CommandText = TextLookup.Get(-690247113) + table + TextLookup.Get(-690247134) + this.recordId;
        DbDataReader reader = command.ExecuteReader();
        // If no row matches, the boxes and originalGroupCode keep their current values.
        if (reader.Read())
        {
            // Appending string.Empty turns a DBNull column into empty text.
            this.nameBox.Text = reader[TextLookup.Get(-690247156)] + string.Empty;
            this.addressLine1Box.Text = reader[TextLookup.Get(-690247041)] + string.Empty;
            this.addressLine2Box.Text = reader[TextLookup.Get(-690247052)] + string.Empty;
            this.addressLine3Box.Text = reader[TextLookup.Get(-690247063)] + string.Empty;
            this.addressLine4Box.Text = reader[TextLookup.Get(-690247074)] + string.Empty;
            this.addressLine5Box.Text = reader[TextLookup.Get(-690247085)] + string.Empty;
            this.referenceBox.Text = reader[TextLookup.Get(-690247096)] + string.Empty;
            this.contactBox.Text = reader[TextLookup.Get(-690246980)] + string.Empty;
            this.phoneBox.Text = reader[TextLookup.Get(-690246995)] + string.Empty;
            this.mobileBox.Text = reader[TextLookup.Get(-690247006)] + string.Empty;
            this.faxBox.Text = reader[TextLookup.Get(-690247017)] + string.Empty;
            this.emailBox.Text = reader[TextLookup.Get(-690247028)] + string.Empty;
            this.websiteBox.Text = reader[TextLookup.Get(-690247040)] + string.Empty;
            this.codeBox.Text = reader[TextLookup.Get(-690246922)] + string.Empty;
            this.groupCodeBox.Text = reader[TextLookup.Get(-690246936)] + string.Empty;
            // This sets the baseline that an update compares against.
            this.originalGroupCode = this.groupCodeBox.Text;
        }
        reader.Close();
        command.CommandText = TextLookup.Get(-690246954) + this.recordId + TextLookup.Get(-690246880) + noteTable + TextLookup.Get(-690241974);
        reader = command.ExecuteReader();
        if (reader.Read())
        {
            this.notesBox.Text = reader[TextLookup.Get(-690246903)] + string.Empty;
        }
        connection.Close();
    }

    /// <summary>
    /// Kind equals index plus one. The contact group is moved to the bottom of the group-code panel
    /// (225 + 31 = 256) when that panel shows, and to its top (225) when it is hidden, so no gap is
    /// left.
    /// </summary>
    private void KindCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.selectedKind = this.kindCombo.SelectedIndex + 1;
        this.detailsGroup.Visible = true;
        if (this.selectedKind == 1 && AppData.GroupCodeEnabled == true)
        {
            this.groupCodePanel.Visible = true;
            this.contactGroup.Top = this.groupCodePanel.Bottom;
        }
        else
        {
            this.groupCodePanel.Visible = false;
            this.contactGroup.Top = this.groupCodePanel.Top;
        }
    }

    private void Field_TextChanged(object sender, EventArgs e)
    {
        this.UpdateSaveButton();
    }

    /// <summary>
    /// The open button appears only when there is an address to open; the change then counts as an
    /// edit.
    /// </summary>
    private void WebsiteBox_TextChanged(object sender, EventArgs e)
    {
        if (this.websiteBox.Text != string.Empty)
            this.openWebsiteButton.Visible = true;
        else
            this.openWebsiteButton.Visible = false;
        this.Field_TextChanged(null, null);
    }
    
    private void CodeHelpButton_Click(object sender, EventArgs e)
    {
        MessageBox.Show(TextLookup.Get(-690246789));
    }

    /// <summary>
    /// Asks for confirmation only when there are unsaved edits. A page hosted under the notes-named
    /// parent is closed through the main window. Any other parent has this control removed and
    /// disposed after the key is released and the caption restored.
    /// </summary>
    private void CloseButton_Click(object sender, EventArgs e)
    {
        if (this.saveButton.Enabled)
        {
            if (MessageBox.Show(TextLookup.Get(-690246663), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
        }

        if (this.Parent.Name == TextLookup.Get(-690248252))
        {
            AppData.MainWindow.CloseActivePage();
        }
        else
        {
            AppData.ReleaseInstanceKey(this.instanceKey);
            AppData.SetCaption(this.previousCaption);
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }
    }

    private void SendMailButton_Click(object sender, EventArgs e)
    {
        // Puts the looked-up prefix in front of the address and hands the result to the shell.
        AppData.OpenShell(TextLookup.Get(-690247624) + this.emailBox.Text);
    }

    private void OpenWebsiteButton_Click(object sender, EventArgs e)
    {
        AppData.OpenShell(this.websiteBox.Text);
    }

    private void SaveMenuItem_Click(object sender, EventArgs e)
    {
        if(this.saveButton.Enabled == true)
        {
            this.SaveButton_Click(null, null);
        }
    }

    private void ContextMenu_Opened(object sender, EventArgs e)
    {
        this.saveMenuItem.Enabled = this.saveButton.Enabled;
    }

    private void MenuButton_Click(object sender, EventArgs e)
    {
        // Opens the menu 15 pixels right of and below the cursor.
        this.contextMenu.Show(Control.MousePosition.X + 15, Control.MousePosition.Y + 15);
    }

    private void GroupCodeHelpButton_Click(object sender, EventArgs e)
    {
        MessageBox.Show(TextLookup.Get(-690247638));
    }

    /// <summary>
    /// Any character outside A to Z, including text set by LoadRecord or pasted in, shows a message
    /// and clears the box. Clearing raises this handler again with empty text, which passes. For
    /// example, "AB1" is cleared, while "" is accepted.
    /// </summary>
    private void GroupCodeBox_TextChanged(object sender, EventArgs e)
    {
        bool valid = true;
        char current;
        string text = this.groupCodeBox.Text;
        for (int index = 0; index < text.Length; index++)
        {
            current = text[index];
            if (current < 'A' || current > 'Z')
            {
                valid = false;
            }
        }
        if (!valid)
        {
            MessageBox.Show(TextLookup.Get(-690247237));
            this.groupCodeBox.Text = string.Empty;
        }
        this.UpdateSaveButton();
    }

    private void GroupCodeBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Backspace (8) passes unchanged.
        if (e.KeyChar == 8)
            return;
        // Letters are uppercased and every other key becomes char 0, so it is dropped. For
        // example, 'b' becomes 'B' and '3' is dropped.
        char upper = Char.ToUpper(e.KeyChar);
        if (upper < 'A' || upper > 'Z')
            e.KeyChar = (char)0;
        else
            e.KeyChar = upper;
    }

    /// <summary>
    /// Fills the drop-down once per control. string.Concat turns a DBNull value into an empty item.
    /// </summary>
    private void LoadGroupCodes()
    {
        if (this.groupCodesLoaded == true)
            return;
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        command.CommandText = TextLookup.Get(-690247212);
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            this.groupCodeBox.Items.Add(string.Concat(reader[TextLookup.Get(-690246121)]));
        }
        connection.Close();
        this.groupCodesLoaded = true;
    }

    /// <summary>
    /// The list is loaded lazily, when the user first opens the drop-down.
    /// </summary>
    private void GroupCodeBox_DropDown(object sender, EventArgs e)
    {
        this.LoadGroupCodes();
    }

    private void ContinueButton_Click(object sender, EventArgs e)
    {
        this.savedPanel.Visible = false;
    }

    private void CloseAfterSaveButton_Click(object sender, EventArgs e)
    {
        AppData.MainWindow.CloseActivePage();
    }

    /// <summary>
    /// Opens a blank editor of the same kind with id -1 and no owner. If the parent's name equals
    /// this control's name, the new editor replaces this one there and this one is disposed.
    /// Otherwise the new editor is nested inside this control, on top.
    /// </summary>
    private void NewButton_Click(object sender, EventArgs e)
    {
        RecordEditorPanel editor=new RecordEditorPanel(null);
        editor.Size = this.Size;
        editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        editor.SetSelectedKind(selectedKind);
        editor.SetRecordId(-1);
        if (this.Parent.Name == this.Name)
        {
            this.Parent.Controls.Add(editor);
            editor.BringToFront();
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }
        else
        {
            this.Controls.Add(editor);
            editor.BringToFront();
        }
    }

    /// <summary>
    /// Any key, including arrows, sets the flag. Text set in code never does.
    /// </summary>
    private void CodeBox_KeyDown(object sender, KeyEventArgs e)
    {
        this.codeEdited = true;
    }

    /// <summary>
    /// Disposes the timer, tooltip and menu held in components, then the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The save button starts disabled, and the details group and saved panel
    /// start hidden. notesPanel's name is the one that LoadTimer_Tick and CloseButton_Click compare
    /// against.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.detailsGroup = new GroupBox();
        this.notesPanel = new Panel();
        this.savedPanel = new Panel();
        this.savedInnerPanel = new Panel();
        this.newButton = new Button();
        this.closeAfterSaveButton = new Button();
        this.continueButton = new Button();
        this.notesBox = new TextBox();
        this.notesLabel = new Label();
        this.saveButton = new Button();
        this.codeBox = new TextBox();
        this.codeLabel = new Label();
        this.referenceLabel = new Label();
        this.nameBox = new TextBox();
        this.codeHelpButton = new Button();
        this.referenceBox = new TextBox();
        this.nameLabel = new Label();
        this.addressLabel = new Label();
        this.contactGroup = new GroupBox();
        this.mobileLabel = new Label();
        this.openWebsiteButton = new Button();
        this.websiteLabel = new Label();
        this.websiteBox = new TextBox();
        this.sendMailButton = new Button();
        this.emailBox = new TextBox();
        this.emailLabel = new Label();
        this.mobileBox = new TextBox();
        this.faxLabel = new Label();
        this.faxBox = new TextBox();
        this.contactLabel = new Label();
        this.phoneBox = new TextBox();
        this.phoneLabel = new Label();
        this.contactBox = new TextBox();
        this.addressLine5Box = new TextBox();
        this.addressLine4Box = new TextBox();
        this.addressLine1Box = new TextBox();
        this.addressLine3Box = new TextBox();
        this.addressLine2Box = new TextBox();
        this.groupCodePanel = new Panel();
        this.groupCodeBox = new ComboBox();
        this.groupCodeLabel = new Label();
        this.groupCodeHelpButton = new Button();
        this.kindCombo = new ComboBox();
        this.kindLabel = new Label();
        this.loadTimer = new Timer(this.components);
        this.toolTip = new ToolTip(this.components);
        this.closeButton = new Button();
        this.contextMenu = new ContextMenuStrip(this.components);
        this.saveMenuItem = new ToolStripMenuItem();
        this.menuButton = new Button();
        this.detailsGroup.SuspendLayout();
        this.notesPanel.SuspendLayout();
        this.savedPanel.SuspendLayout();
        this.savedInnerPanel.SuspendLayout();
        this.contactGroup.SuspendLayout();
        this.groupCodePanel.SuspendLayout();
        this.contextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // detailsGroup
        // 
        this.detailsGroup.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.detailsGroup.Controls.Add(this.notesPanel);
        this.detailsGroup.Controls.Add(this.codeBox);
        this.detailsGroup.Controls.Add(this.codeLabel);
        this.detailsGroup.Controls.Add(this.referenceLabel);
        this.detailsGroup.Controls.Add(this.nameBox);
        this.detailsGroup.Controls.Add(this.codeHelpButton);
        this.detailsGroup.Controls.Add(this.referenceBox);
        this.detailsGroup.Controls.Add(this.nameLabel);
        this.detailsGroup.Controls.Add(this.addressLabel);
        this.detailsGroup.Controls.Add(this.contactGroup);
        this.detailsGroup.Controls.Add(this.addressLine5Box);
        this.detailsGroup.Controls.Add(this.addressLine4Box);
        this.detailsGroup.Controls.Add(this.addressLine1Box);
        this.detailsGroup.Controls.Add(this.addressLine3Box);
        this.detailsGroup.Controls.Add(this.addressLine2Box);
        this.detailsGroup.Controls.Add(this.groupCodePanel);
        this.detailsGroup.Location = new Point(3, 44);
        this.detailsGroup.Name = TextLookup.Get(-690246136);
        this.detailsGroup.Size = new Size(700, 456);
        this.detailsGroup.TabIndex = 36;
        this.detailsGroup.TabStop = false;
        this.detailsGroup.Visible = false;
        // 
        // notesPanel
        // 
        this.notesPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.notesPanel.Controls.Add(this.savedPanel);
        this.notesPanel.Controls.Add(this.notesBox);
        this.notesPanel.Controls.Add(this.notesLabel);
        this.notesPanel.Controls.Add(this.saveButton);
        this.notesPanel.Location = new Point(304, 13);
        this.notesPanel.Name = TextLookup.Get(-690248252);
        this.notesPanel.Size = new Size(390, 436);
        this.notesPanel.TabIndex = 102;
        // 
        // savedPanel
        // 
        this.savedPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.savedPanel.BackColor = Color.FromArgb(69, 130, 199);
        this.savedPanel.BorderStyle = BorderStyle.FixedSingle;
        this.savedPanel.Controls.Add(this.savedInnerPanel);
        this.savedPanel.Location = new Point(151, 313);
        this.savedPanel.Name = TextLookup.Get(-690246024);
        this.savedPanel.Size = new Size(186, 115);
        this.savedPanel.TabIndex = 110;
        this.savedPanel.Visible = false;
        // 
        // savedInnerPanel
        // 
        this.savedInnerPanel.BackColor = Color.FromArgb(230, 230, 230);
        this.savedInnerPanel.BorderStyle = BorderStyle.FixedSingle;
        this.savedInnerPanel.Controls.Add(this.newButton);
        this.savedInnerPanel.Controls.Add(this.closeAfterSaveButton);
        this.savedInnerPanel.Controls.Add(this.continueButton);
        this.savedInnerPanel.Location = new Point(3, 3);
        this.savedInnerPanel.Name = TextLookup.Get(-690246050);
        this.savedInnerPanel.Size = new Size(178, 107);
        this.savedInnerPanel.TabIndex = 89;
        // 
        // newButton
        // 
        this.newButton.BackColor = SystemColors.Control;
        this.newButton.ForeColor = SystemColors.ControlText;
        this.newButton.Location = new Point(3, 3);
        this.newButton.Name = TextLookup.Get(-690246063);
        this.newButton.Size = new Size(170, 27);
        this.newButton.TabIndex = 88;
        this.newButton.Text = TextLookup.Get(-690245962);
        this.newButton.UseVisualStyleBackColor = false;
        this.newButton.Click += new EventHandler(this.NewButton_Click);
        // 
        // closeAfterSaveButton
        // 
        this.closeAfterSaveButton.BackColor = SystemColors.Control;
        this.closeAfterSaveButton.Location = new Point(38, 69);
        this.closeAfterSaveButton.Name = TextLookup.Get(-690245995);
        this.closeAfterSaveButton.Size = new Size(135, 27);
        this.closeAfterSaveButton.TabIndex = 87;
        this.closeAfterSaveButton.Text = TextLookup.Get(-690246013);
        this.closeAfterSaveButton.UseVisualStyleBackColor = false;
        this.closeAfterSaveButton.Click += new EventHandler(this.CloseAfterSaveButton_Click);
        // 
        // continueButton
        // 
        this.continueButton.BackColor = SystemColors.Control;
        this.continueButton.Location = new Point(3, 36);
        this.continueButton.Name = TextLookup.Get(-690245917);
        this.continueButton.Size = new Size(170, 27);
        this.continueButton.TabIndex = 85;
        this.continueButton.Text = TextLookup.Get(-690245942);
        this.continueButton.UseVisualStyleBackColor = false;
        this.continueButton.Click += new EventHandler(this.ContinueButton_Click);
        // 
        // notesBox
        // 
        this.notesBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.notesBox.Location = new Point(3, 15);
        this.notesBox.Multiline = true;
        this.notesBox.Name = TextLookup.Get(-690245846);
        this.notesBox.Size = new Size(384, 366);
        this.notesBox.TabIndex = 14;
        this.notesBox.TabStop = false;
        this.notesBox.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // notesLabel
        // 
        this.notesLabel.AutoSize = true;
        this.notesLabel.Location = new Point(3, 0);
        this.notesLabel.Name = TextLookup.Get(-690245861);
        this.notesLabel.Size = new Size(89, 13);
        this.notesLabel.TabIndex = 100;
        this.notesLabel.Text = TextLookup.Get(-690245874);
        // 
        // saveButton
        // 
        this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.saveButton.BackColor = Color.White;
        this.saveButton.Enabled = false;
        this.saveButton.Image = ImageResources.SaveImage();
        this.saveButton.Location = new Point(343, 384);
        this.saveButton.Name = TextLookup.Get(-690245767);
        this.saveButton.Size = new Size(44, 44);
        this.saveButton.TabIndex = 15;
        this.toolTip.SetToolTip(this.saveButton, TextLookup.Get(-690245781));
        this.saveButton.UseVisualStyleBackColor = false;
        this.saveButton.Click += new EventHandler(this.SaveButton_Click);
        // 
        // codeBox
        // 
        this.codeBox.Location = new Point(177, 67);
        this.codeBox.Name = TextLookup.Get(-690245792);
        this.codeBox.Size = new Size(88, 20);
        this.codeBox.TabIndex = 1;
        this.codeBox.TextChanged += new EventHandler(this.Field_TextChanged);
        this.codeBox.KeyDown += new KeyEventHandler(this.CodeBox_KeyDown);
        // 
        // codeLabel
        // 
        this.codeLabel.AutoSize = true;
        this.codeLabel.Location = new Point(174, 52);
        this.codeLabel.Name = TextLookup.Get(-690244765);
        this.codeLabel.Size = new Size(54, 13);
        this.codeLabel.TabIndex = 14;
        this.codeLabel.Text = TextLookup.Get(-690245809);
        // 
        // referenceLabel
        // 
        this.referenceLabel.AutoSize = true;
        this.referenceLabel.Location = new Point(59, 203);
        this.referenceLabel.Name = TextLookup.Get(-690244719);
        this.referenceLabel.Size = new Size(79, 13);
        this.referenceLabel.TabIndex = 34;
        this.referenceLabel.Text = TextLookup.Get(-690245824);
        // 
        // nameBox
        // 
        this.nameBox.Location = new Point(9, 28);
        this.nameBox.Name = TextLookup.Get(-690245717);
        this.nameBox.Size = new Size(280, 20);
        this.nameBox.TabIndex = 0;
        this.nameBox.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // codeHelpButton
        // 
        this.codeHelpButton.Location = new Point(268, 67);
        this.codeHelpButton.Name = TextLookup.Get(-690244651);
        this.codeHelpButton.Size = new Size(21, 20);
        this.codeHelpButton.TabIndex = 99;
        this.codeHelpButton.TabStop = false;
        this.codeHelpButton.Text = TextLookup.Get(-690244757);
        this.codeHelpButton.UseVisualStyleBackColor = true;
        this.codeHelpButton.Click += new EventHandler(this.CodeHelpButton_Click);
        // 
        // referenceBox
        // 
        this.referenceBox.Location = new Point(144, 200);
        this.referenceBox.Name = TextLookup.Get(-690245733);
        this.referenceBox.Size = new Size(145, 20);
        this.referenceBox.TabIndex = 7;
        this.referenceBox.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // nameLabel
        // 
        this.nameLabel.AutoSize = true;
        this.nameLabel.Location = new Point(6, 13);
        this.nameLabel.Name = TextLookup.Get(-690244665);
        this.nameLabel.Size = new Size(88, 13);
        this.nameLabel.TabIndex = 12;
        this.nameLabel.Text = TextLookup.Get(-690245748);
        // 
        // addressLabel
        // 
        this.addressLabel.AutoSize = true;
        this.addressLabel.Location = new Point(6, 74);
        this.addressLabel.Name = TextLookup.Get(-690245641);
        this.addressLabel.Size = new Size(45, 13);
        this.addressLabel.TabIndex = 20;
        this.addressLabel.Text = TextLookup.Get(-690245654);
        // 
        // contactGroup
        // 
        this.contactGroup.Controls.Add(this.mobileLabel);
        this.contactGroup.Controls.Add(this.openWebsiteButton);
        this.contactGroup.Controls.Add(this.websiteLabel);
        this.contactGroup.Controls.Add(this.websiteBox);
        this.contactGroup.Controls.Add(this.sendMailButton);
        this.contactGroup.Controls.Add(this.emailBox);
        this.contactGroup.Controls.Add(this.emailLabel);
        this.contactGroup.Controls.Add(this.mobileBox);
        this.contactGroup.Controls.Add(this.faxLabel);
        this.contactGroup.Controls.Add(this.faxBox);
        this.contactGroup.Controls.Add(this.contactLabel);
        this.contactGroup.Controls.Add(this.phoneBox);
        this.contactGroup.Controls.Add(this.phoneLabel);
        this.contactGroup.Controls.Add(this.contactBox);
        this.contactGroup.Location = new Point(9, 255);
        this.contactGroup.Name = TextLookup.Get(-690245668);
        this.contactGroup.Size = new Size(281, 182);
        this.contactGroup.TabIndex = 32;
        this.contactGroup.TabStop = false;
        // 
        // mobileLabel
        // 
        this.mobileLabel.AutoSize = true;
        this.mobileLabel.Location = new Point(11, 82);
        this.mobileLabel.Name = TextLookup.Get(-690245684);
        this.mobileLabel.Size = new Size(31, 13);
        this.mobileLabel.TabIndex = 101;
        this.mobileLabel.Text = TextLookup.Get(-690246594);
        // 
        // openWebsiteButton
        // 
        this.openWebsiteButton.BackColor = Color.White;
        this.openWebsiteButton.Image = ImageResources.WebIcon();
        this.openWebsiteButton.Location = new Point(237, 150);
        this.openWebsiteButton.Name = TextLookup.Get(-690246606);
        this.openWebsiteButton.Size = new Size(24, 25);
        this.openWebsiteButton.TabIndex = 100;
        this.openWebsiteButton.TextAlign = ContentAlignment.TopCenter;
        this.toolTip.SetToolTip(this.openWebsiteButton, TextLookup.Get(-690246623));
        this.openWebsiteButton.UseVisualStyleBackColor = false;
        this.openWebsiteButton.Visible = false;
        this.openWebsiteButton.Click += new EventHandler(this.OpenWebsiteButton_Click);
        // 
        // websiteLabel
        // 
        this.websiteLabel.AutoSize = true;
        this.websiteLabel.Location = new Point(11, 154);
        this.websiteLabel.Name = TextLookup.Get(-690244047);
        this.websiteLabel.Size = new Size(31, 13);
        this.websiteLabel.TabIndex = 99;
        this.websiteLabel.Text = TextLookup.Get(-690246643);
        // 
        // websiteBox
        // 
        this.websiteBox.Location = new Point(51, 151);
        this.websiteBox.Name = TextLookup.Get(-690246653);
        this.websiteBox.Size = new Size(180, 20);
        this.websiteBox.TabIndex = 13;
        this.websiteBox.TextChanged += new EventHandler(this.WebsiteBox_TextChanged);
        // 
        // sendMailButton
        // 
        this.sendMailButton.BackColor = Color.White;
        this.sendMailButton.Image = ImageResources.MailIcon();
        this.sendMailButton.Location = new Point(237, 125);
        this.sendMailButton.Name = TextLookup.Get(-690246538);
        this.sendMailButton.Size = new Size(24, 25);
        this.sendMailButton.TabIndex = 97;
        this.toolTip.SetToolTip(this.sendMailButton, TextLookup.Get(-690246553));
        this.sendMailButton.UseVisualStyleBackColor = false;
        this.sendMailButton.Click += new EventHandler(this.SendMailButton_Click);
        // 
        // emailBox
        // 
        this.emailBox.Location = new Point(51, 127);
        this.emailBox.Name = TextLookup.Get(-690246570);
        this.emailBox.Size = new Size(180, 20);
        this.emailBox.TabIndex = 12;
        this.emailBox.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // emailLabel
        // 
        this.emailLabel.AutoSize = true;
        this.emailLabel.Location = new Point(10, 130);
        this.emailLabel.Name = TextLookup.Get(-690246585);
        this.emailLabel.Size = new Size(32, 13);
        this.emailLabel.TabIndex = 17;
        this.emailLabel.Text = TextLookup.Get(-690246470);
        // 
        // mobileBox
        // 
        this.mobileBox.Location = new Point(52, 79);
        this.mobileBox.Name = TextLookup.Get(-690246482);
        this.mobileBox.Size = new Size(179, 20);
        this.mobileBox.TabIndex = 10;
        this.mobileBox.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // faxLabel
        // 
        this.faxLabel.AutoSize = true;
        this.faxLabel.Location = new Point(15, 106);
        this.faxLabel.Name = TextLookup.Get(-690246496);
        this.faxLabel.Size = new Size(27, 13);
        this.faxLabel.TabIndex = 27;
        this.faxLabel.Text = TextLookup.Get(-690246510);
        // 
        // faxBox
        // 
        this.faxBox.Location = new Point(51, 103);
        this.faxBox.Name = TextLookup.Get(-690246521);
        this.faxBox.Size = new Size(180, 20);
        this.faxBox.TabIndex = 11;
        this.faxBox.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // contactLabel
        // 
        this.contactLabel.AutoSize = true;
        this.contactLabel.Location = new Point(48, 15);
        this.contactLabel.Name = TextLookup.Get(-690246407);
        this.contactLabel.Size = new Size(113, 13);
        this.contactLabel.TabIndex = 19;
        this.contactLabel.Text = TextLookup.Get(-690246420);
        // 
        // phoneBox
        // 
        this.phoneBox.Location = new Point(52, 55);
        this.phoneBox.Name = TextLookup.Get(-690246446);
        this.phoneBox.Size = new Size(179, 20);
        this.phoneBox.TabIndex = 9;
        this.phoneBox.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // phoneLabel
        // 
        this.phoneLabel.AutoSize = true;
        this.phoneLabel.Location = new Point(20, 58);
        this.phoneLabel.Name = TextLookup.Get(-690246460);
        this.phoneLabel.Size = new Size(25, 13);
        this.phoneLabel.TabIndex = 18;
        this.phoneLabel.Text = TextLookup.Get(-690246345);
        // 
        // contactBox
        // 
        this.contactBox.Location = new Point(51, 31);
        this.contactBox.Name = TextLookup.Get(-690246356);
        this.contactBox.Size = new Size(180, 20);
        this.contactBox.TabIndex = 8;
        this.contactBox.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // addressLine5Box
        // 
        this.addressLine5Box.Location = new Point(9, 178);
        this.addressLine5Box.Name = TextLookup.Get(-690246374);
        this.addressLine5Box.Size = new Size(280, 20);
        this.addressLine5Box.TabIndex = 6;
        this.addressLine5Box.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // addressLine4Box
        // 
        this.addressLine4Box.Location = new Point(9, 156);
        this.addressLine4Box.Name = TextLookup.Get(-690246388);
        this.addressLine4Box.Size = new Size(280, 20);
        this.addressLine4Box.TabIndex = 5;
        this.addressLine4Box.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // addressLine1Box
        // 
        this.addressLine1Box.Location = new Point(9, 90);
        this.addressLine1Box.Name = TextLookup.Get(-690246274);
        this.addressLine1Box.Size = new Size(280, 20);
        this.addressLine1Box.TabIndex = 2;
        this.addressLine1Box.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // addressLine3Box
        // 
        this.addressLine3Box.Location = new Point(9, 134);
        this.addressLine3Box.Name = TextLookup.Get(-690246288);
        this.addressLine3Box.Size = new Size(280, 20);
        this.addressLine3Box.TabIndex = 4;
        this.addressLine3Box.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // addressLine2Box
        // 
        this.addressLine2Box.Location = new Point(9, 112);
        this.addressLine2Box.Name = TextLookup.Get(-690246302);
        this.addressLine2Box.Size = new Size(280, 20);
        this.addressLine2Box.TabIndex = 3;
        this.addressLine2Box.TextChanged += new EventHandler(this.Field_TextChanged);
        // 
        // groupCodePanel
        // 
        this.groupCodePanel.Controls.Add(this.groupCodeBox);
        this.groupCodePanel.Controls.Add(this.groupCodeLabel);
        this.groupCodePanel.Controls.Add(this.groupCodeHelpButton);
        this.groupCodePanel.Location = new Point(9, 225);
        this.groupCodePanel.Name = TextLookup.Get(-690246316);
        this.groupCodePanel.Size = new Size(281, 31);
        this.groupCodePanel.TabIndex = 110;
        // 
        // groupCodeBox
        // 
        this.groupCodeBox.FormattingEnabled = true;
        this.groupCodeBox.Location = new Point(169, 4);
        this.groupCodeBox.Name = TextLookup.Get(-690246334);
        this.groupCodeBox.Size = new Size(82, 21);
        this.groupCodeBox.TabIndex = 102;
        this.groupCodeBox.DropDown += new EventHandler(this.GroupCodeBox_DropDown);
        this.groupCodeBox.TextChanged += new EventHandler(this.GroupCodeBox_TextChanged);
        this.groupCodeBox.KeyPress += new KeyPressEventHandler(this.GroupCodeBox_KeyPress);
        // 
        // groupCodeLabel
        // 
        this.groupCodeLabel.Location = new Point(22, 8);
        this.groupCodeLabel.Name = TextLookup.Get(-690246224);
        this.groupCodeLabel.Size = new Size(144, 18);
        this.groupCodeLabel.TabIndex = 104;
        this.groupCodeLabel.Text = TextLookup.Get(-690246238);
        this.groupCodeLabel.TextAlign = ContentAlignment.TopRight;
        // 
        // groupCodeHelpButton
        // 
        this.groupCodeHelpButton.Location = new Point(256, 4);
        this.groupCodeHelpButton.Name = TextLookup.Get(-690246272);
        this.groupCodeHelpButton.Size = new Size(21, 20);
        this.groupCodeHelpButton.TabIndex = 105;
        this.groupCodeHelpButton.TabStop = false;
        this.groupCodeHelpButton.Text = TextLookup.Get(-690244757);
        this.groupCodeHelpButton.UseVisualStyleBackColor = true;
        this.groupCodeHelpButton.Click += new EventHandler(this.GroupCodeHelpButton_Click);
        // 
        // kindCombo
        // 
        this.kindCombo.BackColor = Color.White;
        this.kindCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        this.kindCombo.FormattingEnabled = true;
        this.kindCombo.Location = new Point(184, 20);
        this.kindCombo.Name = TextLookup.Get(-690246158);
        this.kindCombo.Size = new Size(109, 21);
        this.kindCombo.TabIndex = 99;
        this.kindCombo.TabStop = false;
        this.kindCombo.SelectedIndexChanged += new EventHandler(this.KindCombo_SelectedIndexChanged);
        // 
        // kindLabel
        // 
        this.kindLabel.AutoSize = true;
        this.kindLabel.Location = new Point(181, 4);
        this.kindLabel.Name = TextLookup.Get(-690246179);
        this.kindLabel.Size = new Size(65, 13);
        this.kindLabel.TabIndex = 39;
        this.kindLabel.Text = TextLookup.Get(-690246201);
        // 
        // loadTimer
        // 
        this.loadTimer.Tick += new EventHandler(this.LoadTimer_Tick);
        // 
        // closeButton
        // 
        this.closeButton.BackColor = Color.White;
        this.closeButton.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.closeButton.ForeColor = Color.White;
        this.closeButton.Image = ImageResources.CloseImage();
        this.closeButton.Location = new Point(3, 3);
        this.closeButton.Name = TextLookup.Get(-690243982);
        this.closeButton.Size = new Size(42, 29);
        this.closeButton.TabIndex = 102;
        this.toolTip.SetToolTip(this.closeButton, TextLookup.Get(-690253260));
        this.closeButton.UseVisualStyleBackColor = false;
        this.closeButton.Click += new EventHandler(this.CloseButton_Click);
        // 
        // contextMenu
        // 
        this.contextMenu.Items.AddRange(new ToolStripItem[] { this.saveMenuItem });
        this.contextMenu.Name = TextLookup.Get(-690253271);
        this.contextMenu.Size = new Size(99, 26);
        this.contextMenu.Opened += new EventHandler(this.ContextMenu_Opened);
        // 
        // saveMenuItem
        // 
        this.saveMenuItem.Name = TextLookup.Get(-690253281);
        this.saveMenuItem.Size = new Size(98, 22);
        this.saveMenuItem.Text = TextLookup.Get(-690245781);
        this.saveMenuItem.Click += new EventHandler(this.SaveMenuItem_Click);
        // 
        // menuButton
        // 
        this.menuButton.BackColor = Color.White;
        this.menuButton.Image = ImageResources.MenuImage();
        this.menuButton.Location = new Point(48, 3);
        this.menuButton.Name = TextLookup.Get(-690253295);
        this.menuButton.Size = new Size(42, 29);
        this.menuButton.TabIndex = 109;
        this.menuButton.UseVisualStyleBackColor = false;
        this.menuButton.Click += new EventHandler(this.MenuButton_Click);
        // 
        // RecordEditorPanel
        // 
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.menuButton);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.kindCombo);
        this.Controls.Add(this.kindLabel);
        this.Controls.Add(this.detailsGroup);
        this.Name = TextLookup.Get(-690253185);
        this.Size = new Size(706, 503);
        this.Load += new EventHandler(this.RecordEditorPanel_Load);
        this.detailsGroup.ResumeLayout(false);
        this.detailsGroup.PerformLayout();
        this.notesPanel.ResumeLayout(false);
        this.notesPanel.PerformLayout();
        this.savedPanel.ResumeLayout(false);
        this.savedInnerPanel.ResumeLayout(false);
        this.contactGroup.ResumeLayout(false);
        this.contactGroup.PerformLayout();
        this.groupCodePanel.ResumeLayout(false);
        this.contextMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
