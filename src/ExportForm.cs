using System;
using System.Windows.Forms;

// Exports a grid's visible columns and rows, with a title, to a file a spreadsheet program opens; the
// variant sends it by mail. The pages add it hidden and call it once.
public class ExportForm : UserControl
{
    public void acb(DataGridView grid, string title, string footer, bool withHeader, bool variant)
    {
        acb(grid, title, footer, withHeader, variant, false);
    }

    public void acb(DataGridView grid, string title, string footer, bool withHeader, bool variant, bool printOption)
    {
        throw new NotImplementedException();
    }

    public void printOption(DataGridView grid, string title, string footer, bool withHeader, bool variant)
    {
        acb(grid, title, footer, withHeader, variant);
    }

    public void ExportGrid(DataGridView grid, string title, string footer, bool withHeader, bool variant)
    {
        acb(grid, title, footer, withHeader, variant);
    }
}
