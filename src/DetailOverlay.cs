using System;
using System.Windows.Forms;

// A document shown over the page that opened it (mode 3: a purchase document).
public class DetailOverlay : UserControl
{
    private int mode;
    private int recordId;

    public DetailOverlay(int mode)
    {
        this.mode = mode;
    }

    // Loads and shows the document.
    public void ajt(int id)
    {
        recordId = id;
        throw new NotImplementedException();
    }
}
