using System;
using System.Windows.Forms;

// The editor of one purchase document, shown over the list that opened it.
public class EditPanel : UserControl
{
    // The document's number and name, set by the opener.
    public string aeg = string.Empty;
    public string aeh = string.Empty;
    private int firstId;
    private int secondId;

    // The documents browser passes (kind, document id), the supplier-side list (document id, 0).
    public EditPanel(int firstId, int secondId)
    {
        this.firstId = firstId;
        this.secondId = secondId;
        Load += new EventHandler(EditPanel_Load);
    }

    private void EditPanel_Load(object sender, EventArgs e)
    {
        throw new NotImplementedException();
    }
}
