using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

// The editor of one purchase document, shown over the list that opened it: its series and sequence, its
// dates, its supplier and its reference, saved with Save. Its number is what the lists, the tab caption
// ('PO ' + number, set by the opener) and the related documents know it by: shown, not edited. A closed
// document, or a user without the right to change data, sees it read-only. When it closes, the list under
// it loads again.
public class EditPanel : SubScreen
{
    // The document's number and its supplier's name, set by the opener.
    public string DocumentNumber = string.Empty;
    public string SupplierName = string.Empty;
    private int documentId;
    private int supplierId;
    private string number = string.Empty;
    private TextBox seriesTextBox = new TextBox();
    private TextBox sequenceTextBox = new TextBox();
    private DateTimePicker datePicker = new DateTimePicker();
    private DateTimePicker dueDatePicker = new DateTimePicker();
    private ComboBox supplierComboBox = new ComboBox();
    private TextBox referenceTextBox = new TextBox();
    private Button saveButton = new Button();
    private List<int> supplierIds = new List<int>();
    private Timer loadTimer = new Timer();

    // The documents browser passes (kind, document id), the supplier-side list (document id, 0).
    public EditPanel(int firstId, int secondId)
    {
        documentId = secondId > 0 ? secondId : firstId;
        grid.Visible = false;
        titleLabel.Width = 490;
        saveButton.Text = "Save";
        saveButton.Size = new Size(60, 23);
        saveButton.Location = new Point(506, 6);
        saveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        saveButton.Click += new EventHandler(SaveButtonClick);
        Controls.Add(saveButton);
        seriesTextBox.MaxLength = 10;
        referenceTextBox.MaxLength = 50;
        supplierComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        datePicker.Format = DateTimePickerFormat.Short;
        datePicker.ShowCheckBox = true;
        dueDatePicker.Format = DateTimePickerFormat.Short;
        dueDatePicker.ShowCheckBox = true;
        AddField("Series", seriesTextBox, 0);
        AddField("Sequence", sequenceTextBox, 1);
        AddField("Order date", datePicker, 2);
        AddField("Due date", dueDatePicker, 3);
        AddField("Supplier", supplierComboBox, 4);
        AddField("Reference", referenceTextBox, 5);
        loadTimer.Tick += new EventHandler(LoadTimerTick);
        Load += new EventHandler(EditPanel_Load);
    }

    private void AddField(string caption, Control field, int line)
    {
        Label label = new Label();
        label.Text = caption;
        label.Location = new Point(8, 44 + line * 30);
        label.Size = new Size(100, 20);
        field.Location = new Point(112, 40 + line * 30);
        field.Width = 220;
        Controls.Add(label);
        Controls.Add(field);
    }

    // The opener sets the number and name after adding the panel: the document loads once they are set.
    private void EditPanel_Load(object sender, EventArgs e)
    {
        loadTimer.Enabled = true;
    }

    private void LoadTimerTick(object sender, EventArgs e)
    {
        loadTimer.Enabled = false;
        foreach (object[] supplier in Query("SELECT id, name FROM supplierAddress ORDER BY name"))
        {
            supplierIds.Add(Convert.ToInt32(supplier[0]));
            supplierComboBox.Items.Add(Convert.ToString(supplier[1]));
        }
        List<object[]> documents = Query("SELECT po_number, po_series, po_sequence, po_date, po_dueDate, po_supplier, po_reference, po_closed FROM purchaseOrders WHERE po_id=" + documentId);
        if (documents.Count == 0)
        {
            titleLabel.Text = "Document " + documentId + " was not found.";
            SetEditable(false);
            return;
        }
        object[] document = documents[0];
        number = DocumentNumber != string.Empty ? DocumentNumber : Convert.ToString(document[0]);
        seriesTextBox.Text = Convert.ToString(document[1]);
        sequenceTextBox.Text = Convert.ToString(document[2]);
        ShowDate(datePicker, document[3]);
        ShowDate(dueDatePicker, document[4]);
        supplierId = Convert.ToInt32(document[5]);
        supplierComboBox.SelectedIndex = supplierIds.IndexOf(supplierId);
        referenceTextBox.Text = Convert.ToString(document[6]);
        ShowTitle();
        SetEditable(Convert.ToInt32(document[7]) == 0 && AppData.CurrentUser.Level >= 2);
    }

    private static void ShowDate(DateTimePicker picker, object value)
    {
        picker.Checked = value is DateTime;
        if (value is DateTime)
        {
            picker.Value = (DateTime)value;
        }
    }

    private void ShowTitle()
    {
        titleLabel.Text = TextLookup.Get(-690238586) + number + "  " + SupplierName;
    }

    private void SetEditable(bool editable)
    {
        foreach (Control field in new Control[] { seriesTextBox, sequenceTextBox, datePicker, dueDatePicker, supplierComboBox, referenceTextBox, saveButton })
        {
            field.Enabled = editable;
        }
    }

    private static string SqlDate(DateTimePicker picker)
    {
        return picker.Checked ? AppData.FormatSqlDate(picker.Value.Date) : "NULL";
    }

    private void SaveButtonClick(object sender, EventArgs e)
    {
        if (supplierComboBox.SelectedIndex > -1)
        {
            supplierId = supplierIds[supplierComboBox.SelectedIndex];
            SupplierName = supplierComboBox.Text;
        }
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        command.CommandText = "UPDATE purchaseOrders SET po_series='" + AppData.EscapeSql(seriesTextBox.Text.Trim()) + "', po_sequence=" + (int)AppData.ToNumber(sequenceTextBox.Text)
            + ", po_date=" + SqlDate(datePicker) + ", po_dueDate=" + SqlDate(dueDatePicker) + ", po_supplier=" + supplierId
            + ", po_reference='" + AppData.EscapeSql(referenceTextBox.Text.Trim()) + "' WHERE po_id=" + documentId;
        command.ExecuteNonQuery();
        connection.Close();
        ShowTitle();
    }
}
