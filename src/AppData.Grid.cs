using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;

// The grids' layout (column widths and order, kept per page as settings), sorting, and print and export.
public static partial class AppData
{
    private static bool loadingLayout;

    // True while a layout is applied: the grids' width handlers then save nothing.
    public static bool IsLoadingLayout()
    {
        return loadingLayout;
    }

    public static bool dhk()
    {
        return IsLoadingLayout();
    }

    public static bool IsLoading()
    {
        return IsLoadingLayout();
    }

    public static bool formLoading()
    {
        return IsLoadingLayout();
    }

    private static string LayoutKey(Control owner, DataGridView grid)
    {
        return "Width:" + owner.Name + "." + grid.Name + ".";
    }

    public static void SaveColumnWidth(Control owner, DataGridView grid, string header, int width)
    {
        chu(LayoutKey(owner, grid) + header, width.ToString(), string.Empty);
    }

    public static void chu(Control owner, DataGridView grid, string header, int width)
    {
        SaveColumnWidth(owner, grid, header, width);
    }

    public static void AdjustColumns(Control owner, DataGridView grid, string header, int width)
    {
        SaveColumnWidth(owner, grid, header, width);
    }

    public static void smartColumn(Control owner, DataGridView grid, string header, int width)
    {
        SaveColumnWidth(owner, grid, header, width);
    }

    // Gives the grid's columns the widths saved for them.
    public static void LoadColumnWidths(Control owner, DataGridView grid)
    {
        string key = LayoutKey(owner, grid);
        Dictionary<string, int> widths = new Dictionary<string, int>();
        DbConnection connection = CreateConnection();
        connection.Open();
        DbCommand command = CreateCommand(connection);
        command.CommandText = "SELECT name, value FROM usersettings WHERE name LIKE '" + EscapeSql(key.Replace("%", "\\%").Replace("_", "\\_")) + "%'";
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

    public static void chu(Control owner, DataGridView grid)
    {
        LoadColumnWidths(owner, grid);
    }

    public static void AdjustColumns(Control owner, DataGridView grid)
    {
        LoadColumnWidths(owner, grid);
    }

    public static void smartColumn(Control owner, DataGridView grid)
    {
        LoadColumnWidths(owner, grid);
    }

    public static void ApplyGridLayout(Control owner, DataGridView grid)
    {
        LoadColumnWidths(owner, grid);
    }

    public static void RestoreColumnWidths(Control owner, DataGridView grid)
    {
        LoadColumnWidths(owner, grid);
    }

    // The order of the grid's columns, kept under the page's name.
    public static void SaveColumnOrder(string name, DataGridView grid)
    {
        string order = string.Empty;
        foreach (DataGridViewColumn column in grid.Columns)
        {
            order += (order == string.Empty ? string.Empty : ",") + column.DisplayIndex;
        }
        chu("Order:" + name + "." + grid.Name, order, string.Empty);
    }

    public static void chu(string name, DataGridView grid)
    {
        SaveColumnOrder(name, grid);
    }

    public static void LoadColumnOrder(string name, DataGridView grid)
    {
        string order;
        string extra;
        chu("Order:" + name + "." + grid.Name, out order, out extra);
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

    public static void chv(string name, DataGridView grid)
    {
        LoadColumnOrder(name, grid);
    }

    // Lets the user sort the grid by its column headers, or not.
    public static void SetColumnsSortable(DataGridView grid, bool sortable)
    {
        foreach (DataGridViewColumn column in grid.Columns)
        {
            column.SortMode = sortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
        }
    }

    public static void chu(DataGridView grid, bool sortable)
    {
        SetColumnsSortable(grid, sortable);
    }

    public static void ApplyGridStyle(DataGridView grid, bool sortable)
    {
        SetColumnsSortable(grid, sortable);
    }

    public static void SetGridStyle(DataGridView grid, bool sortable)
    {
        SetColumnsSortable(grid, sortable);
    }

    // Prints the grid's visible columns and rows with a title and a subtitle.
    public static void PrintGrid(DataGridView grid, string title, string subtitle)
    {
        throw new NotImplementedException();
    }

    public static void chu(DataGridView grid, string title, string subtitle)
    {
        PrintGrid(grid, title, subtitle);
    }

    public static void ExportGrid(DataGridView grid, string title, string subtitle)
    {
        PrintGrid(grid, title, subtitle);
    }

    public static void exportGrid(DataGridView grid, string title, string subtitle)
    {
        PrintGrid(grid, title, subtitle);
    }

    public static void AdjustColumns(DataGridView grid, string title, string subtitle)
    {
        PrintGrid(grid, title, subtitle);
    }
}
