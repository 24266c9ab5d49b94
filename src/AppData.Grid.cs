using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

// The grids' layout (column widths and order, kept per page as settings), sorting, and print and export.
public static partial class AppData
{
    private static bool loadingLayout;

    // True while a layout is applied or the program is busy: the grids' width handlers then save nothing.
    public static bool IsLoadingLayout()
    {
        return loadingLayout || busy;
    }

    private static string LayoutKey(Control owner, DataGridView grid)
    {
        return "Width:" + owner.Name + "." + grid.Name + ".";
    }

    public static void SaveColumnWidth(Control owner, DataGridView grid, string header, int width)
    {
        SaveSetting(LayoutKey(owner, grid) + header, width.ToString(), string.Empty);
    }

    // Gives the grid's columns the widths saved for them.
    public static void LoadColumnWidths(Control owner, DataGridView grid)
    {
        string key = LayoutKey(owner, grid);
        Dictionary<string, int> widths = new Dictionary<string, int>();
        DbConnection connection = CreateConnection();
        connection.Open();
        DbCommand command = CreateCommand(connection);
        command.CommandText = "SELECT name, value FROM usersettings WHERE LEFT(name, " + key.Length + ")='" + EscapeSql(key) + "'";
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            widths[(reader["name"] + "").Substring(key.Length)] = (int)ToNumber(reader["value"] + "");
        }
        connection.Close();
        loadingLayout = true;
        foreach (DataGridViewColumn column in grid.Columns)
        {
            if (widths.ContainsKey(column.HeaderText) && widths[column.HeaderText] > 0)
            {
                column.Width = widths[column.HeaderText];
            }
        }
        loadingLayout = false;
    }

    // The order of the grid's columns, kept under the page's name.
    public static void SaveColumnOrder(string name, DataGridView grid)
    {
        string order = string.Empty;
        foreach (DataGridViewColumn column in grid.Columns)
        {
            order += (order == string.Empty ? string.Empty : ",") + column.DisplayIndex;
        }
        SaveSetting("Order:" + name + "." + grid.Name, order, string.Empty);
    }

    public static void LoadColumnOrder(string name, DataGridView grid)
    {
        string order;
        string extra;
        LoadSetting("Order:" + name + "." + grid.Name, out order, out extra);
        string[] indexes = order.Split(',');
        if (indexes.Length != grid.Columns.Count)
        {
            return;
        }
        loadingLayout = true;
        for (int i = 0; i < indexes.Length; i++)
        {
            grid.Columns[i].DisplayIndex = (int)ToNumber(indexes[i]);
        }
        loadingLayout = false;
    }

    // Lets the user sort the grid by its column headers, or not.
    public static void SetColumnsSortable(DataGridView grid, bool sortable)
    {
        foreach (DataGridViewColumn column in grid.Columns)
        {
            column.SortMode = sortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
        }
    }

    // A cell of another type was just put at the index of a filled row. Mono's setter inserts it before the
    // row's old cell, shifting the values after it: the old cell is removed. On .NET the setter replaces the
    // cell (and a row of a grid can't lose one), so nothing is removed there.
    public static void RemoveShiftedCell(DataGridViewRow row, int index)
    {
        if (row.Cells.Count > row.DataGridView.ColumnCount)
        {
            row.Cells.RemoveAt(index + 1);
        }
    }

    // Prints the grid's visible columns and rows with a title and a subtitle, through the print dialog.
    public static void PrintGrid(DataGridView grid, string title, string subtitle)
    {
        PrintDocument document = new PrintDocument();
        document.DocumentName = title;
        int nextRow = 0;
        document.BeginPrint += delegate { nextRow = 0; };
        document.PrintPage += delegate (object sender, PrintPageEventArgs e) { nextRow = PrintGridPage(grid, title, subtitle, nextRow, e); };
        PrintDialog dialog = new PrintDialog();
        dialog.Document = document;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            document.Print();
        }
    }

    // Draws a printer page in points, its text and its lines alike (Mono takes the text's coordinates on a
    // printer page in the default unit as points, its lines' as hundredths of an inch), and returns the area
    // within the margins in points.
    public static RectangleF PrintArea(PrintPageEventArgs e)
    {
        e.Graphics.PageUnit = GraphicsUnit.Point;
        Rectangle margins = e.MarginBounds;
        return new RectangleF(margins.Left * 0.72f, margins.Top * 0.72f, margins.Width * 0.72f, margins.Height * 0.72f);
    }

    // Draws one page of the grid from the row given; returns the row the next page starts with.
    private static int PrintGridPage(DataGridView grid, string title, string subtitle, int row, PrintPageEventArgs e)
    {
        RectangleF area = PrintArea(e);
        float y = area.Top;
        float lineHeight = grid.Font.GetHeight(e.Graphics) + 4;
        using (Font titleFont = new Font(grid.Font.FontFamily, grid.Font.Size + 4, FontStyle.Bold))
        {
            e.Graphics.DrawString(title, titleFont, Brushes.Black, area.Left, y);
        }
        y += lineHeight * 2;
        if (subtitle != string.Empty)
        {
            e.Graphics.DrawString(subtitle, grid.Font, Brushes.Black, area.Left, y);
            y += lineHeight * 2;
        }
        List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
        float totalWidth = 0;
        foreach (DataGridViewColumn column in grid.Columns)
        {
            if (column.Visible)
            {
                columns.Add(column);
                totalWidth += column.Width;
            }
        }
        columns.Sort(delegate (DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });
        // A column prints as wide as the screen shows it (a pixel is 1/96 inch, 0.75 point); a list wider than the
        // page is narrowed to it, and its font with it. A cell's text keeps to its cell, on one line; a header's
        // on two.
        float scale = Math.Min(0.75f, area.Width / totalWidth);
        float x = area.Left;
        StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
        format.Trimming = StringTrimming.EllipsisCharacter;
        StringFormat headerFormat = new StringFormat(StringFormatFlags.LineLimit);
        using (Font font = new Font(grid.Font.FontFamily, grid.Font.Size * scale / 0.75f))
        using (Font bold = new Font(font, FontStyle.Bold))
        {
            lineHeight = font.GetHeight(e.Graphics) + 4;
            foreach (DataGridViewColumn column in columns)
            {
                e.Graphics.DrawString(column.HeaderText, bold, Brushes.Black, new RectangleF(x, y, column.Width * scale, lineHeight * 2), headerFormat);
                x += column.Width * scale;
            }
            y += lineHeight * 2;
            e.Graphics.DrawLine(Pens.Black, area.Left, y, area.Left + totalWidth * scale, y);
            y += 2;
            for (; row < grid.Rows.Count && y + lineHeight <= area.Bottom; row++)
            {
                if (grid.Rows[row].IsNewRow || !grid.Rows[row].Visible)
                {
                    continue;
                }
                x = area.Left;
                foreach (DataGridViewColumn column in columns)
                {
                    object value = grid[column.Index, row].FormattedValue;
                    e.Graphics.DrawString(value is Image ? string.Empty : Convert.ToString(value), font, Brushes.Black, new RectangleF(x, y, column.Width * scale, lineHeight), format);
                    x += column.Width * scale;
                }
                y += lineHeight;
            }
        }
        e.HasMorePages = row < grid.Rows.Count;
        return row;
    }
}
