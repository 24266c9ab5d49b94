using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

// The temporary requirement of a part: its bill of materials exploded for a quantity to build, each
// component's total requirement set against what the site has for it (stock + incoming - outgoing), and the
// shortage. Opened over the parts list and the part card.
public class SubjectEditor : SubScreen
{
    private int drawingId;
    private int companyId;
    private TextBox quantityTextBox = new TextBox();
    private Button calculateButton = new Button();
    private Dictionary<int, double> requirements = new Dictionary<int, double>();

    public SubjectEditor(int drawingId, int companyId)
    {
        this.drawingId = drawingId;
        this.companyId = companyId;
        titleLabel.Width = 300;
        quantityTextBox.Text = "1";
        quantityTextBox.Location = new Point(320, 7);
        quantityTextBox.Width = 60;
        calculateButton.Text = "Calculate";
        calculateButton.Location = new Point(390, 6);
        calculateButton.Click += new EventHandler(CalculateButtonClick);
        Controls.Add(quantityTextBox);
        Controls.Add(calculateButton);
        Load += new EventHandler(SubjectEditor_Load);
    }

    public SubjectEditor(int drawingId) : this(drawingId, AppData.CurrentSiteId)
    {
    }

    private void SubjectEditor_Load(object sender, EventArgs e)
    {
        foreach (object[] part in Query("SELECT drw_number, drw_name FROM drawings WHERE drw_id=" + drawingId))
        {
            titleLabel.Text = "Requirement for " + part[0] + " " + part[1] + ", quantity:";
        }
        CalculateButtonClick(null, null);
    }

    private void CalculateButtonClick(object sender, EventArgs e)
    {
        double quantity = AppData.ToNumber(quantityTextBox.Text);
        if (quantity <= 0)
        {
            MessageBox.Show("Enter a quantity above zero.");
            return;
        }
        requirements.Clear();
        if (!Explode(drawingId, quantity, 1))
        {
            MessageBox.Show("The bill of materials is circular (more than 20 levels); the requirement can't be calculated.");
            return;
        }
        SetColumns(new string[] { "Part", "Description", "Required", "In stock", "Incoming", "Outgoing", "Short" }, new string[] { "", "", "0.#####", "0.#####", "0.#####", "0.#####", "0.#####" });
        foreach (KeyValuePair<int, double> requirement in requirements)
        {
            foreach (object[] part in Query("SELECT drw_number, drw_name, COALESCE(SUM(itm_quantityOnProperStock),0), COALESCE(SUM(itm_quantityCovered),0), COALESCE(SUM(itm_remaining),0) FROM drawings LEFT JOIN subParts ON itm_drawing=drw_id AND itm_master=" + companyId + " WHERE drw_id=" + requirement.Key + " GROUP BY drw_id"))
            {
                double available = Convert.ToDouble(part[2]) + Convert.ToDouble(part[3]) - Convert.ToDouble(part[4]);
                int row = grid.Rows.Add(part[0], part[1], requirement.Value, part[2], part[3], part[4], Math.Max(0, requirement.Value - available));
                if (requirement.Value > available)
                {
                    grid.Rows[row].DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }
    }

    // Adds the components of a part, for a quantity of it, to the requirements; false past 20 levels.
    private bool Explode(int partId, double quantity, int level)
    {
        if (level > 20)
        {
            return false;
        }
        foreach (object[] line in Query("SELECT avl_drawing1, avl_qty FROM avls WHERE avl_gDrawing1=" + partId))
        {
            int childId = Convert.ToInt32(line[0]);
            double childQuantity = quantity * Convert.ToDouble(line[1]);
            double total;
            requirements.TryGetValue(childId, out total);
            requirements[childId] = total + childQuantity;
            if (!Explode(childId, childQuantity, level + 1))
            {
                return false;
            }
        }
        return true;
    }
}
