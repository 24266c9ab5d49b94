using System;
using System.Collections.Generic;
using System.Windows.Forms;

// A document shown over the page that opened it (mode 3: a purchase document): its header and its lines.
// Its tab caption is the one the pages that open it check.
public class DetailOverlay : SubScreen
{
    private int mode;
    private int recordId;

    public DetailOverlay(int mode)
    {
        this.mode = mode;
    }

    // Loads and shows the document.
    public void ShowDocument(int id)
    {
        recordId = id;
        List<object[]> header = Query("SELECT po_number, COALESCE(name, ''), po_date, po_dueDate, po_reference FROM purchaseOrders LEFT JOIN supplierAddress ON id=po_supplier WHERE po_id=" + recordId);
        if (header.Count == 0)
        {
            titleLabel.Text = "Document " + recordId + " was not found.";
            return;
        }
        object[] document = header[0];
        AppData.SetCaption(TextLookup.Get(-690238586) + document[0]);
        titleLabel.Text = string.Format("{0}{1}  {2}  {3:d}  due {4:d}  {5}", TextLookup.Get(-690238586), document[0], document[1], document[2], document[3], document[4]);
        SetColumns(new string[] { "Part", "Description", "Supplier's code", "Ordered", "Received", "Due date" }, new string[] { "", "", "", "0.#####", "0.#####", "d" });
        foreach (object[] line in Query("SELECT drw_number, drw_name, pul_supplierCode, pul_qty, pul_received, pul_dueDate FROM purchaseOrderLines JOIN drawings ON drw_id=pul_drawing WHERE pul_orderId=" + recordId + " ORDER BY pul_id"))
        {
            grid.Rows.Add(line);
        }
    }
}
