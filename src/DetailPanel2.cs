using System;
using System.Windows.Forms;

// The AVL drawing of a part, shown over the page that opened it.
public class DetailPanel2 : UserControl
{
    private int drawingId;

    public DetailPanel2(int drawingId)
    {
        this.drawingId = drawingId;
        Load += new EventHandler(DetailPanel2_Load);
    }

    private void DetailPanel2_Load(object sender, EventArgs e)
    {
        throw new NotImplementedException();
    }
}
