using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

// A drop-down strip of captions with an id each: the pages pick a site, a location or a filter with it.
public class DropdownSelectorControl : UserControl
{
    public delegate void SelectionCallback(object sender, EventArgs e);

    private ComboBox list = new ComboBox();
    private List<int> ids = new List<int>();
    private bool fitWidth;
    private SelectionCallback selected;

    public DropdownSelectorControl()
    {
        list.Dock = DockStyle.Fill;
        list.DropDownStyle = ComboBoxStyle.DropDownList;
        list.SelectionChangeCommitted += new EventHandler(list_SelectionChangeCommitted);
        list.SelectedIndexChanged += new EventHandler(list_SelectedIndexChanged);
        Controls.Add(list);
        Size = new Size(228, 22);
    }

    // Opens or closes the list.
    public void SetDroppedDown(bool droppedDown)
    {
        list.DroppedDown = droppedDown;
    }

    // Fits the width to the selected caption (between MinimumSize and MaximumSize).
    public void SetFitWidth(bool fit)
    {
        fitWidth = fit;
    }

    // Selects the entry at the index (-1: none).
    public void SelectIndex(int index)
    {
        list.SelectedIndex = index < list.Items.Count ? index : -1;
    }

    public int GetSelectedIndex()
    {
        return list.SelectedIndex;
    }

    // The id of the selected entry, 0 when none is selected.
    public int GetSelectedId()
    {
        return list.SelectedIndex < 0 ? 0 : ids[list.SelectedIndex];
    }

    public int GetItemCount()
    {
        return list.Items.Count;
    }

    public void ClearItems()
    {
        list.Items.Clear();
        ids.Clear();
    }

    public void AddItem(string caption, int id)
    {
        list.Items.Add(caption);
        ids.Add(id);
    }

    public void AddSelectionCallback(SelectionCallback callback)
    {
        selected += callback;
    }

    public override string Text
    {
        get { return list.Text; }
        set { base.Text = value; }
    }

    private void list_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (fitWidth)
        {
            Width = TextRenderer.MeasureText(list.Text, list.Font).Width + SystemInformation.VerticalScrollBarWidth + 8;
        }
    }

    private void list_SelectionChangeCommitted(object sender, EventArgs e)
    {
        if (selected != null)
        {
            selected(this, e);
        }
    }
}
