using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

// What the parts' sub-screens share: a title, a grid that lists what the screen computed, a close button.
// A sub-screen keeps the tab caption it was opened under and puts it back when it closes; a parts list or
// a purchase document list under it refreshes then.
public class SubScreen : UserControl
{
    protected Label titleLabel = new Label();
    protected DataGridView grid = new DataGridView();
    protected Button closeButton = new Button();
    private string previousCaption = AppData.GetCaption();

    public SubScreen()
    {
        BackColor = AppData.PanelBackColor;
        BorderStyle = BorderStyle.FixedSingle;
        Size = new Size(640, 400);
        titleLabel.Location = new Point(8, 8);
        titleLabel.Size = new Size(560, 20);
        titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        titleLabel.Font = new Font(Font, FontStyle.Bold);
        closeButton.Text = "Close";
        closeButton.Size = new Size(60, 23);
        closeButton.Location = new Point(572, 6);
        closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        closeButton.Click += new EventHandler(CloseButtonClick);
        grid.Location = new Point(8, 36);
        grid.Size = new Size(622, 354);
        grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        grid.ReadOnly = true;
        grid.AllowUserToAddRows = false;
        grid.AllowUserToDeleteRows = false;
        grid.RowHeadersVisible = false;
        grid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderBackColor;
        Controls.Add(titleLabel);
        Controls.Add(closeButton);
        Controls.Add(grid);
    }

    // Sets the grid's columns: header texts, and a format for the numeric ones ("" for text).
    protected void SetColumns(string[] headers, string[] formats)
    {
        grid.Rows.Clear();
        grid.ColumnCount = headers.Length;
        for (int column = 0; column < headers.Length; column++)
        {
            grid.Columns[column].HeaderText = headers[column];
            if (formats[column] != string.Empty)
            {
                grid.Columns[column].DefaultCellStyle.Format = formats[column];
                grid.Columns[column].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }
    }

    // The rows of a query, each as the values of its columns.
    protected static System.Collections.Generic.List<object[]> Query(string sql)
    {
        System.Collections.Generic.List<object[]> rows = new System.Collections.Generic.List<object[]>();
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        command.CommandText = sql;
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            object[] values = new object[reader.FieldCount];
            reader.GetValues(values);
            rows.Add(values);
        }
        connection.Close();
        return rows;
    }

    protected void CloseButtonClick(object sender, EventArgs e)
    {
        Control parent = Parent;
        parent.Controls.Remove(this);
        AppData.SetCaption(previousCaption);
        if (parent is RecordGridPanel)
        {
            ((RecordGridPanel)parent).RefreshAndActivate();
        }
        else if (parent is RecordGridControl2)
        {
            ((RecordGridControl2)parent).ActivateAndLoad();
        }
        else if (parent is RecordBrowser)
        {
            ((RecordBrowser)parent).ActivateAndLoad();
        }
        Dispose();
    }
}
