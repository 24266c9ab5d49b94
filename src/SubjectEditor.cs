using System;
using System.Windows.Forms;

// The temporary requirement of a part (its structure exploded for a quantity), shown over the page that
// opened it.
public class SubjectEditor : UserControl
{
    private int drawingId;
    private int companyId;

    public SubjectEditor(int drawingId, int companyId)
    {
        this.drawingId = drawingId;
        this.companyId = companyId;
        Load += new EventHandler(SubjectEditor_Load);
    }

    public SubjectEditor(int drawingId) : this(drawingId, AppData.CurrentSiteId)
    {
    }

    private void SubjectEditor_Load(object sender, EventArgs e)
    {
        throw new NotImplementedException();
    }
}
