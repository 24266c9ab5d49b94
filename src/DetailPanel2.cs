using System;
using System.Collections.Generic;

// A part's approved vendor list (AVL): its number, description and revision, and the suppliers it is bought
// from with their part numbers, the preferred one first. Opened over the parts list and the part card.
public class DetailPanel2 : SubScreen
{
    private int drawingId;

    public DetailPanel2(int drawingId)
    {
        this.drawingId = drawingId;
        Load += new EventHandler(DetailPanel2_Load);
    }

    private void DetailPanel2_Load(object sender, EventArgs e)
    {
        foreach (object[] part in Query("SELECT drw_number, drw_name, drw_revision FROM drawings WHERE drw_id=" + drawingId))
        {
            titleLabel.Text = "AVL of " + part[0] + "  " + part[1] + "  rev " + part[2];
        }
        SetColumns(new string[] { "Supplier", "Name", "Supplier's part number", "Preferred" }, new string[] { "", "", "", "" });
        foreach (object[] supplier in Query("SELECT code, name, psu_partNumber, IF(psu_preferred=1, 'Y', '') FROM partSuppliers JOIN supplierAddress ON id=psu_supplier WHERE psu_drawing=" + drawingId + " ORDER BY psu_preferred DESC, name"))
        {
            grid.Rows.Add(supplier);
        }
    }
}
