using System;
using System.Drawing;
using System.Windows.Forms;

// The files attached to a record: listed, opened, added and removed; read-only as a popup.
public class AttachmentPanel : UserControl
{
    private int recordId;
    private bool popup;

    public AttachmentPanel(int recordId, bool popup)
    {
        this.recordId = recordId;
        this.popup = popup;
        Name = TextLookup.Get(-690258742);
        Size = new Size(320, 180);
        Load += new EventHandler(AttachmentPanel_Load);
    }

    private void AttachmentPanel_Load(object sender, EventArgs e)
    {
        throw new NotImplementedException();
    }

    public bool HasPendingChanges()
    {
        throw new NotImplementedException();
    }

    // Saves the added and removed files for the record's (new) id.
    public bool SavePendingChanges(int id)
    {
        throw new NotImplementedException();
    }
}
