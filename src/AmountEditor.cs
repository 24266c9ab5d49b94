using System;
using System.Drawing;
using System.Windows.Forms;

// Pegging of a part at a site: its open documents by date, what each brings in or takes out, and the
// balance that follows from the quantity at home. Opened from the parts list.
public class AmountEditor : SubScreen
{
    private int drawingId;
    private int companyId;
    private double quantity;

    public AmountEditor(int drawingId, int companyId, double quantity)
    {
        this.drawingId = drawingId;
        this.companyId = companyId;
        this.quantity = quantity;
        Load += new EventHandler(AmountEditor_Load);
    }

    private void AmountEditor_Load(object sender, EventArgs e)
    {
        titleLabel.Text = "Pegging, quantity at home " + quantity;
        SetColumns(new string[] { "Date", "Document", "Incoming", "Outgoing", "Balance" }, new string[] { "d", "", "0.#####", "0.#####", "0.#####" });
        double balance = quantity;
        foreach (object[] document in Query("SELECT * FROM (" + AppData.OpenDocumentsSql(drawingId, companyId) + ") AS documents ORDER BY docDate"))
        {
            balance += Convert.ToDouble(document[2]) - Convert.ToDouble(document[3]);
            int row = grid.Rows.Add(document[0], document[1], document[2], document[3], balance);
            if (balance < 0)
            {
                grid.Rows[row].DefaultCellStyle.ForeColor = Color.Red;
            }
        }
    }
}
