using System;
using System.Drawing;
using System.Windows.Forms;

// Pegging of a part at a site: the demand for it and the supply that covers it, for the quantity at
// home. Opened from the parts list.
public class AmountEditor : UserControl
{
    private int drawingId;
    private int companyId;
    private double quantity;

    public AmountEditor(int drawingId, int companyId, double quantity)
    {
        this.drawingId = drawingId;
        this.companyId = companyId;
        this.quantity = quantity;
        Size = new Size(640, 400);
        Load += new EventHandler(AmountEditor_Load);
    }

    private void AmountEditor_Load(object sender, EventArgs e)
    {
        throw new NotImplementedException();
    }
}
