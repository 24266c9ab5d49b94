using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

// production order
// breakdown into subitems or manual enter produced quantity
public sealed class OrderListControl : UserControl
{
    bool showAll;
    MainForm f1;
    Button navBttn;
    IContainer components;
    DataGridView datagrid;
    ContextMenuStrip contextMenu;
    ToolStripMenuItem breakdownMenuItem;
    ToolStripSeparator toolStripMenuItem2;
    ToolStripMenuItem subOrdersMenuItem;
    Button updateBttn;
    Timer timer;
    DateTimePicker dateGrid;
    Button addBttn;
    ToolStripMenuItem orderMenuItem;
    ToolStripSeparator toolStripSeparator1;
    Button printBttn;
    Button matListBttn;
    Button matBttn;
    ComboBox matCombo;
    TextBox recCount;
    Panel panel1;
    Button productsBttn;
    ToolStripMenuItem showImageMenuItem;
    int currentOrderID = 999999999;
    int currentMatID = AppData.CurrentSiteId;
    bool standardView = true;
    List<int> subOrderArray = new List<int>();

    public OrderListControl(MainForm e, int n)
    {
        InitializeComponent();
        f1 = e;
        navBttn = AppData.CurrentNavButton;
        if (n == 13)
        {
            standardView = false;
        }
        else
        {
            standardView = true;
        }
    }
    public void ActivateView()
    {
        if (subOrderArray.Count > 0)
        {
            updateSubOrders();
        }
        this.Parent.Controls.SetChildIndex(this, 0);
        navBttn.PerformClick();
    }
    public void QueuePendingId(int id)
    {
        subOrderArray.Add(id);
    }
    private void updateSubOrders()
    {
        int i = 0;
        int j = 0;
        int id = 0;
        for (i = 0; i < subOrderArray.Count; i++)
        {
            id = subOrderArray[i];
            for (j = 0; j < datagrid.RowCount; j++)
            {
                if ((int)AppData.ToNumber(string.Concat(datagrid[0, j].Value)) != id) continue;
                subOrderCountUpdate(j, id);
                break;
            }
        }

        subOrderArray.Clear();
    }

    private void subOrderCountUpdate(int row, int orderId)
    {
        DbConnection cn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(cn);
        cn.Open();
        cmd.CommandText = TextLookup.Get(-690344563) + orderId;
        DbDataReader dr = cmd.ExecuteReader();
        if (dr.Read())
        {
            int oqty = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690249906)]));
            int rem = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690249793)]));
            int good = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690249810)]));
            int sub = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690250040)]));
            string status = string.Empty;

            switch (sub)
            {
                case 1:
                    status = TextLookup.Get(-690249730);
                    datagrid[10, row].ReadOnly = true;
                    datagrid[11, row].Value = oqty;
                    datagrid[12, row].Value = 0;
                    datagrid[13, row].Value = 0;
                    datagrid[14, row].Value = 0;
                    break;
                case 2:
                    status = TextLookup.Get(-690249999);
                    datagrid[10, row].ReadOnly = true;
                    datagrid[11, row].Value = 0;
                    datagrid[12, row].Value = oqty - rem - good;
                    datagrid[13, row].Value = good;
                    datagrid[14, row].Value = rem;
                    break;
                case 3:
                    status = TextLookup.Get(-690245273);
                    datagrid[10, row].ReadOnly = true;
                    datagrid[11, row].Value = 0;
                    datagrid[12, row].Value = 0;
                    datagrid[13, row].Value = good;
                    datagrid[14, row].Value = rem;
                    break;
                default:
                    status = string.Empty;
                    sub = 0;
                    datagrid[10, row].ReadOnly = false;
                    datagrid[11, row].Value = 0;
                    datagrid[12, row].Value = 0;
                    datagrid[13, row].Value = 0;
                    datagrid[14, row].Value = 0;
                    datagrid[4, row].ReadOnly = false;
                    break;
            }
            datagrid[15, row].Value = status;
            datagrid[16, row].Value = sub.ToString();
        }
        else
        {
            datagrid.Rows[row].Visible = false;
        }
        cn.Close();
    }

    private void saveButtonClick(object sender, EventArgs e)
    {
        bool noErr = false;
        int i;
        string name = string.Empty;
        DateTime d;
        DateTime dt = new DateTime(2000,1,1);
        int orderqty = 0;
        int orderid = 0;
        int matid = 0;
        DbConnection cn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(cn);
        cn.Open();
        try
        {
            for (i = 0; i < datagrid.RowCount; i++)
            {
                if (string.Concat(datagrid[19, i].Value) == TextLookup.Get(-690251374))  // changed
                {
                    orderid = (int)AppData.ToNumber(string.Concat(datagrid[0, i].Value));
                    name = string.Concat(datagrid[4, i].Value);
                    matid = (int)AppData.ToNumber(string.Concat(datagrid[2, i].Value));
                    dt = new DateTime(2000,1,1);
                    if (DateTime.TryParse(string.Concat(datagrid[5, i].Value), out d) && d.Year > 2000 && d.Year < 2049)
                    {
                        dt = d;
                    }
                    orderqty = (int)AppData.ToNumber(string.Concat(datagrid[10, i].Value));

                    cmd.CommandText = TextLookup.Get(-690227404) + AppData.EscapeSql(name)
                    + TextLookup.Get(-690351561) + AppData.FormatSqlDate(dt)
                    + TextLookup.Get(-690227338) + AppData.FormatNumber((double)orderqty)
                    + TextLookup.Get(-690227358) + orderid;

                    cmd.ExecuteNonQuery();
                    datagrid[19, i].Value = string.Empty;
                    AppData.UpdateRecordTotals(cmd, matid);
                    AppData.MainWindow.RefreshEntry(matid);
                }
            }
            noErr = true;
        }
        catch 
        {
            noErr = false;
        }
        cn.Close();
        cn.Dispose();
        if (noErr)
        {
            updateBttn.Enabled = false;
        }
        else
        {
            MessageBox.Show(TextLookup.Get(-690227382), string.Empty, MessageBoxButtons.OK);
        }
    }
    private void refreshData()
    {
        AppData.ShowProgress(this, (byte)60, updateBttn.Location);
        int qt = 0;
        int maxrec = 500;
        AppData.SetWaitCursor(true); 
        string fltr = TextLookup.Get(-690351583);
        if (showAll)
        {
            fltr = string.Empty;
        }
        string modif = string.Empty;
        int currentSub = 0;
        int oqty=0;
        string sched=string.Empty;
        int nbr=0;
        DateTime dt;
        int sub=0;
        DbConnection cn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(cn);
        bool dtgh = false;
        int j;
        datagrid.ColumnCount = 20;
        datagrid.Columns[0].HeaderText = TextLookup.Get(-690250061);
        datagrid.Columns[0].ValueType = typeof(int);
        datagrid.Columns[0].Visible = false;
        datagrid.Columns[1].Visible = false;
        datagrid.Columns[2].HeaderText = TextLookup.Get(-690248378);
        datagrid.Columns[2].Visible = false;
        datagrid.Columns[3].HeaderText = string.Empty;
        datagrid.Columns[3].Width = 20;
        datagrid.Columns[4].HeaderText = TextLookup.Get(-690351498);
        datagrid.Columns[4].Width = 75;

        datagrid.Columns[6].HeaderText = TextLookup.Get(-690351515);
        datagrid.Columns[6].Visible = false;
        datagrid.Columns[6].ReadOnly = true;
        datagrid.Columns[7].HeaderText = TextLookup.Get(-690252070);
        datagrid.Columns[7].ReadOnly = true;
        datagrid.Columns[8].HeaderText = TextLookup.Get(-690244778);
        datagrid.Columns[8].ReadOnly = true;
        datagrid.Columns[9].HeaderText = TextLookup.Get(-690250954);
        datagrid.Columns[9].ReadOnly = true;
        datagrid.Columns[5].HeaderText = TextLookup.Get(-690250094);
        datagrid.Columns[5].DefaultCellStyle.Format = TextLookup.Get(-690252031);
        datagrid.Columns[10].HeaderText = TextLookup.Get(-690310991);
        datagrid.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[10].Width = 65;
        datagrid.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[11].HeaderText = TextLookup.Get(-690249730);
        datagrid.Columns[11].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[11].Width = 65;
        datagrid.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[12].HeaderText = TextLookup.Get(-690249999);
        datagrid.Columns[12].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[12].Width = 65;
        datagrid.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[12].ReadOnly = true;
        datagrid.Columns[14].HeaderText = TextLookup.Get(-690296958);
        datagrid.Columns[14].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[14].Width = 65;
        datagrid.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[14].ReadOnly = true;
        datagrid.Columns[13].HeaderText = TextLookup.Get(-690351536);
        datagrid.Columns[13].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[13].Width = 60;
        datagrid.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[13].ReadOnly = true;
        datagrid.Columns[15].HeaderText = TextLookup.Get(-690250040);
        datagrid.Columns[15].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[15].Width = 100;
        datagrid.Columns[15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        datagrid.Columns[15].ReadOnly = true;
        datagrid.Columns[16].HeaderText = TextLookup.Get(-690250040);
        datagrid.Columns[16].Visible = false;
        datagrid.Columns[17].HeaderText = TextLookup.Get(-690261414);
        datagrid.Columns[17].Visible = false;
        datagrid.Columns[19].Visible = false;
        datagrid.Columns[18].Visible = false;

        cn.Open();
        if (standardView)
        {
            cmd.CommandText = TextLookup.Get(-690286825)
            + maxrec
            + TextLookup.Get(-690351551) + fltr
            + TextLookup.Get(-690351188) + currentMatID
            + TextLookup.Get(-690351232) + currentOrderID
            + TextLookup.Get(-690351126);
            datagrid.Columns[6].Visible = false;
            orderMenuItem.Visible = false;
        }
        else
        {
            cmd.CommandText = TextLookup.Get(-690286825)
            + maxrec
            + TextLookup.Get(-690351155) + fltr
            + TextLookup.Get(-690351773) + currentMatID
            + TextLookup.Get(-690351698) + currentOrderID
            + TextLookup.Get(-690351126);
            datagrid.Columns[6].Visible = true;
            orderMenuItem.Visible = true;
        }
        DbDataReader dr = cmd.ExecuteReader();
        j = 0;
        while (dr.Read())
        {
            j--;
            if (j < 0)
            {
                datagrid.Rows.Insert(0, 10);
                j = 9;
            }
            qt++;
            datagrid[3, j] = new DataGridViewButtonCell();
            datagrid[3, j].Value = TextLookup.Get(-690253701);
            currentOrderID = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690250061)]));
            datagrid[0, j].Value = currentOrderID;
            datagrid[1, j].Value = string.Concat(dr[TextLookup.Get(-690261497)]);
            datagrid[4, j].Value = string.Concat(dr[TextLookup.Get(-690249890)]);
            if (standardView)
            {
                datagrid[2, j].Value = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690351719)]));
            }
            else
            {
                datagrid[2, j].Value = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690257021)]));
                datagrid[6, j].Value = string.Concat(dr[TextLookup.Get(-690257189)]);
            }
            datagrid[7, j].Value = string.Concat(dr[TextLookup.Get(-690243853)]);
            datagrid[8, j].Value = string.Concat(dr[TextLookup.Get(-690243869)]);
            datagrid[9, j].Value = string.Concat(dr[TextLookup.Get(-690250954)]);
            dtgh = false;
            if (DateTime.TryParse(string.Concat(dr[TextLookup.Get(-690249842)]), out dt) && dt.Year > 2000 && dt.Year < 2049)
            {
                if (dt <= DateTime.Today) dtgh = true;
                datagrid[5, j].Value = dt;
            }
            oqty = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690249906)]));
            datagrid[10, j].Value = oqty;
            sched = string.Concat(dr[TextLookup.Get(-690249793)]);
            currentSub = (int)AppData.ToNumber(sched);
            nbr = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690249810)]));
            sub = (int)AppData.ToNumber(string.Concat(dr[TextLookup.Get(-690250040)]));
            datagrid[11, j].Value = 0;
            if (nbr > 0) datagrid[13, j].Value = nbr;
            switch (sub)
            {
                case 1:
                    datagrid[15, j].Value = TextLookup.Get(-690249730);
                    datagrid[10, j].ReadOnly = true;
                    datagrid[4, j].ReadOnly = false;
                    if (dtgh) datagrid[15, j].Style.BackColor = Color.Tomato;
                    else datagrid[15, j].Style.BackColor = Color.MediumAquamarine;
                    datagrid[11, j].Value = datagrid[10, j].Value;
                    break;
                case 2:
                    datagrid[12, j].Value = oqty - currentSub - nbr;
                    datagrid[14, j].Value = currentSub;
                    datagrid[15, j].Value = TextLookup.Get(-690249999);
                    datagrid[10, j].ReadOnly = true;
                    datagrid[4, j].ReadOnly = true;
                    if (dtgh) datagrid[15, j].Style.BackColor = Color.Tomato;
                    else datagrid[15, j].Style.BackColor = Color.MediumAquamarine;
                    break;
                case 3:
                    datagrid[12, j].Value = 0;
                    if(sched==string.Empty) datagrid[14, j].Value = oqty;
                    else datagrid[14, j].Value = currentSub;
                    datagrid[15, j].Value = TextLookup.Get(-690245273);
                    datagrid.Rows[j].ReadOnly = true;
                    break;
                default:
                    datagrid[15, j].Value = string.Empty;
                    datagrid[10, j].ReadOnly = false;
                    datagrid[4, j].ReadOnly = false;
                    if (dtgh) datagrid[15, j].Style.BackColor = Color.Tomato;
                    else datagrid[15, j].Style.BackColor = Color.MediumAquamarine;
                    break;
            }
            modif = string.Concat(dr[TextLookup.Get(-690246922)]);
            if (modif == string.Empty)
            {
                modif = string.Concat(dr[TextLookup.Get(-690247156)]);
            }
            datagrid[17, j].Value = modif;
            datagrid[16, j].Value = sub.ToString();
            datagrid[19, j].Value = string.Empty;
        }

        cn.Close();
        if (showAll && qt < maxrec)
        {
            addBttn.Visible = false;
        }
        else
        {
            addBttn.Visible = true;
        }
        for (; j > 0; j--)
        {
            datagrid.Rows.RemoveAt(0);
        }
        if (datagrid.Rows.Count > 0)
        {
            datagrid.CurrentCell = datagrid[4, datagrid.RowCount - 1];
        }
        AppData.SetWaitCursor(false);
        AppData.ShowProgress(this, (byte)0);
        recCount.Text = datagrid.RowCount.ToString();
    }

    private void datagridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        if (AppData.IsLoadingLayout()) return;
        if (string.Concat(datagrid[3, datagrid.CurrentRow.Index].Value) == TextLookup.Get(-690283883)) return;
        if (datagrid.CurrentCellAddress.X != 10) return;
        int n;
        if (!int.TryParse(e.FormattedValue.ToString(), out n) || n<1)
        {
            e.Cancel = true;
            MessageBox.Show(TextLookup.Get(-690351736));
        }
    }
    // Mono parses an edited quantity before CellValidating runs: a value that is no whole number ends here.
    private void datagridDataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        if (e.ColumnIndex == 10)
        {
            MessageBox.Show(TextLookup.Get(-690351736));
        }
    }
    private void datagridCellClick(object sender, DataGridViewCellEventArgs e)
    {
        int rw = e.RowIndex;
        int cl = e.ColumnIndex;
        if (rw < 0 || cl < 0)
        {
            return;
        }
        if (string.Concat(datagrid[cl, rw].Value) == TextLookup.Get(-690253701))
        {
            if ((int)AppData.ToNumber(string.Concat(datagrid[10, rw].Value)) < 1)
            {
                MessageBox.Show(TextLookup.Get(-690351675), TextLookup.Get(-690228607));
                return;
            }
            if (updateBttn.Enabled) saveButtonClick(null,null);
            if (updateBttn.Enabled) return;
            datagrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            datagrid.Rows[rw].Selected = true;
            contextMenu.Show(MousePosition.X + 15, MousePosition.Y + 15);
            rw = datagrid.CurrentRow.Index;
            showImageMenuItem.Enabled = false;
            int phame = (int)AppData.ToNumber(string.Concat(datagrid[16, rw].Value));
            switch (phame)
            {
                case 0:
                    breakdownMenuItem.Text = TextLookup.Get(-690228358);
                    subOrdersMenuItem.Text = TextLookup.Get(-690350570);
                    break;
                case 1:
                    breakdownMenuItem.Text = TextLookup.Get(-690228358);
                    showImageMenuItem.Enabled = true;
                    subOrdersMenuItem.Text = TextLookup.Get(-690228298);
                    break;
                case 2:
                    breakdownMenuItem.Text = TextLookup.Get(-690228324);
                    subOrdersMenuItem.Text = TextLookup.Get(-690228225);
                    break;
                case 3:
                    breakdownMenuItem.Text = TextLookup.Get(-690228324);
                    subOrdersMenuItem.Text = TextLookup.Get(-690228225);
                    break;
                default:
                    break;
            }
        }
        else if (cl == 5)
        {
            dateGrid.Location = this.PointToClient(MousePosition);
            dateGrid.BringToFront();
            dateGrid.Show();
            try
            {
                dateGrid.Value = Convert.ToDateTime(string.Concat(datagrid[5, rw].Value));
            }
            catch
            {
                dateGrid.Value = DateTime.Today;
            }
            dateGrid.Focus();
        }
        if (AppData.CurrentUser.Level < 2)
        {
            breakdownMenuItem.Text = TextLookup.Get(-690228324);
            subOrdersMenuItem.Enabled = false;
        }
    }

    private void productionOrders_Load(object sender, EventArgs e)
    {
        BackColor = AppData.PanelBackColor;
        datagrid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderBackColor;
        GridExtensions.SetNonPublicGridFlag(datagrid, true);
        timer.Enabled = true;
        matCombo.Location = matBttn.Location;
        matCombo.SendToBack();
        matCombo.Visible = false;
        if (AppData.MultiSiteEnabled)
        {
            matBttn.Visible = true;
        }
        else
        {
            matBttn.Visible=false;
        }
    }

    private void timer_Tick(object sender, EventArgs e)
    {
        timer.Enabled = false;
        AppData.SetSiteButtonText(matBttn, AppData.CurrentSiteName);
        refreshData();
        AppData.LoadColumnWidths(this, datagrid);
    }

    private void dataGridColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        if (!AppData.IsLoadingLayout())
        {
            AppData.SaveColumnWidth(this, datagrid, e.Column.HeaderText, e.Column.Width);
        }
    }

    private void datagridCurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
        int rw = datagrid.CurrentRow.Index;
        datagrid[19,rw].Value=TextLookup.Get(-690251374);
        updateBttn.Enabled=true;
    }

    private void editMenuItem(object sender, EventArgs e)
    {
        int rw = datagrid.CurrentRow.Index;
        int matId = (int)AppData.ToNumber(string.Concat(datagrid[2, rw].Value));
        int orderid = (int)AppData.ToNumber(string.Concat(datagrid[0, rw].Value));
        int qty = (int)AppData.ToNumber(string.Concat(datagrid[10, rw].Value));

        string name = TextLookup.Get(-690290132) + datagrid[4, rw].Value;

        foreach (Label m in AppData.MainWindow.TabLabels)
        {
            if (m != null)
            {
                if (m.Text == name)
                {
                    MessageBox.Show(TextLookup.Get(-690350467) + name + TextLookup.Get(-690350487));
                    return;
                }
            }
        }

        OrderGridControl hcp = new OrderGridControl();
        hcp.Size = this.Size;
        hcp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.Controls.Add(hcp);
        hcp.SetCurrentRecordId(matId);
        hcp.SetSelectedRecordId(orderid);
        hcp.SetPageNumber(qty);
        hcp.BringToFront();
    }

    public void SetRowStatus(int phame)
    {
        string status = string.Empty;
        switch (phame)
        {
            case 0:
                status = string.Empty;
                break;
            case 1:
                status = TextLookup.Get(-690249730);
                break;
            case 2:
                status = TextLookup.Get(-690249999);
                break;
            case 3:
                status = TextLookup.Get(-690245273);
                break;
            default:
                return;
        }
        datagrid[16, datagrid.CurrentRow.Index].Value = phame.ToString();
        datagrid[15, datagrid.CurrentRow.Index].Value = status;
    }

    private void changePHame(object sender, EventArgs e)
    {
        bool hlReleased = true;
        int i = datagrid.CurrentRow.Index;
        int matid = (int)AppData.ToNumber(string.Concat(datagrid[2, i].Value));
        int mx = f1.TabLabels.Length;
        int j = 0;
        string nm = string.Concat(datagrid[7, i].Value);
        // search labels in mainform to check if already open
        for (j = 1; j < mx; j++)
        {
            if (f1.TabLabels[j].Text == nm)
            {
                MessageBox.Show(TextLookup.Get(-690272071) + nm + TextLookup.Get(-690227540));
                return;
            }
        }
        int orderid = (int)AppData.ToNumber(string.Concat(datagrid[0, i].Value));
        string mod = string.Concat(datagrid[4, i].Value);
        int phame = (int)AppData.ToNumber(string.Concat(datagrid[16, i].Value));
        double good = AppData.ToNumber(string.Concat(datagrid[14, i].Value));
        switch (phame)
        {
            case 1:
                if (MessageBox.Show(TextLookup.Get(-690228248), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                AppData.subordersNpp(orderid);
                break;
            case 2:
                if (good > 0)
                {
                    if (MessageBox.Show(TextLookup.Get(-690229188) + good + TextLookup.Get(-690229236), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                    AppData.phaseBack(orderid, mod, matid, good);
                }
                else
                {
                    if (MessageBox.Show(TextLookup.Get(-690350416), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                    AppData.subordersDelete(orderid);
                }
                break;
            case 3:
                if (MessageBox.Show(TextLookup.Get(-690350244), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                AppData.phaseBack(orderid, mod, matid, good);
                break;
            case 0:
                if (MessageBox.Show(TextLookup.Get(-690351075), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                AppData.ordersDelete(orderid, matid);
                break;
        }

        QueuePendingId(orderid);
        updateSubOrders();
        if (hlReleased)
        {
            AppData.regenerateOrders(matid);
        }
    }

    private void dateGrid_CloseUp(object sender, EventArgs e)
    {
        DateTime newDate = DateTime.Now;
        if (DateTime.TryParse(dateGrid.Value.ToString(), out newDate) && newDate.Year > 2000 && newDate.Year < 2049)
        {
            datagrid[5, datagrid.CurrentRow.Index].Value = newDate;
        }
        dateGrid.Visible = false;
    }

    private void dateGrid_Leave(object sender, EventArgs e)
    {
        dateGrid.Visible = false;
    }

    private void updateMenu(object sender, EventArgs e)
    {
        datagridCurrentCellDirtyStateChanged(null, null);
    }

    private void addButtonClick(object sender, EventArgs e)
    {
        if (!showAll)
        {
            currentOrderID = 999999999;
            datagrid.Rows.Clear();
        }
        showAll = true;
        refreshData();
    }

    private void internalOrderMenuClick(object sender, EventArgs e)
    {
        int nbr = (int)AppData.ToNumber(string.Concat(datagrid[1, datagrid.CurrentRow.Index].Value));
        string name = string.Concat(datagrid[6, datagrid.CurrentRow.Index].Value).Trim();
        if (name != string.Empty)
        {
            name = TextLookup.Get(-690273850) + name;
        }
        else
        {
            name = TextLookup.Get(-690250909) + nbr.ToString().PadLeft(4, '0');
        }
        foreach (Label m in AppData.MainWindow.TabLabels)
        {
            if (m != null)
            {
                if (m.Text == name)
                {
                    MessageBox.Show(TextLookup.Get(-690273341) + AppData.FormatValue(nbr, TextLookup.Get(-690256583)) + TextLookup.Get(-690274271));
                    return;
                }
            }
        }

        RecordManagerControl rm = new RecordManagerControl(2);
        this.Controls.Add(rm);
        rm.BringToFront();
        rm.Size = this.Size;
        rm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        rm.SetRecordId(nbr);
        rm.SetPageNumber(0);
        AppData.OpenTab(name);
    }

    private void jobListButton(object sender, EventArgs e)
    {
        ImageResources.Reset();
        datagrid.Columns[3].Visible = false;
        ExportForm dlg = new ExportForm();
        this.Controls.Add(dlg);
        dlg.Top = 0;
        dlg.Left = 0;
        dlg.Visible = false;
        if (((Button)sender).Name == matListBttn.Name)
        {
            dlg.printOption(datagrid, TextLookup.Get(-690351003), string.Empty, true, true);
        }
        else
        {
            dlg.printOption(datagrid, TextLookup.Get(-690351003), string.Empty, true, false);
        }
        datagrid.Columns[3].Visible = true;
    }

    private void matButtonClick(object sender, EventArgs e)
    {
        addRow();
    }
    private void addRow()
    {
        matCombo.Items.Clear();
        int i = 0;
        for (i = 0; i < AppData.SiteNames.Count; i++)
        {
            matCombo.Items.Add(AppData.SiteNames[i]);
        }
        if (matCombo.Items.Count > 1) matCombo.DroppedDown = true;
    }

    private void matCbx_SelectionChangeCommitted(object sender, EventArgs e)
    {
        matCombo.Visible = false;
        AppData.SetSiteButtonText(matBttn, matCombo.Text);
        currentMatID = AppData.SiteIds[matCombo.SelectedIndex];
        datagrid.Rows.Clear();
        currentOrderID = 999999999;
        refreshData();
    }

    private void matCbx_Leave(object sender, EventArgs e)
    {
        matCombo.Visible = false;
    }

    private void productsBttn_Click(object sender, EventArgs e)
    {
        datagrid.Columns[3].Visible = false;
        AppData.PrintGrid(datagrid, string.Empty, string.Empty);
        datagrid.Columns[3].Visible = true;
    }

    private void showImageMenuItem_Click(object sender, EventArgs e)
    {
        int i = datagrid.CurrentRow.Index;
        int id = (int)AppData.ToNumber(string.Concat(datagrid[0, i].Value));
        RecordsView dlg = new RecordsView(id, currentMatID);
        dlg.Top = 0;
        dlg.Left = 0;
        dlg.Size = this.Size;
        dlg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.Controls.Add(dlg);
        dlg.BringToFront();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderListControl));
        this.datagrid = new System.Windows.Forms.DataGridView();
        this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.breakdownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
        this.subOrdersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.orderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.timer = new System.Windows.Forms.Timer(this.components);
        this.dateGrid = new System.Windows.Forms.DateTimePicker();
        this.addBttn = new System.Windows.Forms.Button();
        this.matCombo = new System.Windows.Forms.ComboBox();
        this.recCount = new System.Windows.Forms.TextBox();
        this.panel1 = new System.Windows.Forms.Panel();
        this.productsBttn = new System.Windows.Forms.Button();
        this.updateBttn = new System.Windows.Forms.Button();
        this.matListBttn = new System.Windows.Forms.Button();
        this.printBttn = new System.Windows.Forms.Button();
        this.matBttn = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.datagrid)).BeginInit();
        this.contextMenu.SuspendLayout();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // datagrid
        // 
        this.datagrid.AllowUserToAddRows = false;
        this.datagrid.AllowUserToDeleteRows = false;
        this.datagrid.AllowUserToResizeRows = false;
        this.datagrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.datagrid.EnableHeadersVisualStyles = false;
        this.datagrid.Location = new System.Drawing.Point(10, 10);
        this.datagrid.Name = TextLookup.Get(-690235625);
        this.datagrid.RowHeadersVisible = false;
        this.datagrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        this.datagrid.Size = new System.Drawing.Size(547, 275);
        this.datagrid.TabIndex = 6;
        this.datagrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagridCellClick);
        this.datagrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.datagridCellValidating);
        this.datagrid.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridColumnWidthChanged);
        this.datagrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.datagridCurrentCellDirtyStateChanged);
        this.datagrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagridCurrentCellDirtyStateChanged);
        this.datagrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.datagridDataError);
        // 
        // contextMenu
        // 
        this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.breakdownMenuItem,
            this.showImageMenuItem,
            this.toolStripMenuItem2,
            this.subOrdersMenuItem,
            this.toolStripSeparator1,
            this.orderMenuItem});
        this.contextMenu.Name = TextLookup.Get(-690253271);
        this.contextMenu.Size = new System.Drawing.Size(304, 104);
        // 
        // breakdownMenuItem
        // 
        this.breakdownMenuItem.Name = TextLookup.Get(-690235645);
        this.breakdownMenuItem.Size = new System.Drawing.Size(303, 22);
        this.breakdownMenuItem.Text = TextLookup.Get(-690351020);
        this.breakdownMenuItem.Click += new System.EventHandler(this.editMenuItem);
        // 
        // showImageMenuItem
        // 
        this.showImageMenuItem.Name = TextLookup.Get(-690235584);
        this.showImageMenuItem.Size = new System.Drawing.Size(303, 22);
        this.showImageMenuItem.Text = TextLookup.Get(-690284671);
        this.showImageMenuItem.Click += new System.EventHandler(this.showImageMenuItem_Click);
        // 
        // toolStripMenuItem2
        // 
        this.toolStripMenuItem2.Name = TextLookup.Get(-690253140);
        this.toolStripMenuItem2.Size = new System.Drawing.Size(300, 6);
        // 
        // subOrdersMenuItem
        // 
        this.subOrdersMenuItem.Name = TextLookup.Get(-690235508);
        this.subOrdersMenuItem.Size = new System.Drawing.Size(303, 22);
        this.subOrdersMenuItem.Text = TextLookup.Get(-690350941);
        this.subOrdersMenuItem.Click += new System.EventHandler(this.changePHame);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = TextLookup.Get(-690234462);
        this.toolStripSeparator1.Size = new System.Drawing.Size(300, 6);
        // 
        // orderMenuItem
        // 
        this.orderMenuItem.Name = TextLookup.Get(-690350971);
        this.orderMenuItem.Size = new System.Drawing.Size(303, 22);
        this.orderMenuItem.Text = TextLookup.Get(-690350866);
        this.orderMenuItem.Click += new System.EventHandler(this.internalOrderMenuClick);
        // 
        // timer
        // 
        this.timer.Tick += new System.EventHandler(this.timer_Tick);
        // 
        // dateGrid
        // 
        this.dateGrid.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dateGrid.Location = new System.Drawing.Point(16, 154);
        this.dateGrid.Name = TextLookup.Get(-690235431);
        this.dateGrid.Size = new System.Drawing.Size(118, 20);
        this.dateGrid.TabIndex = 21;
        this.dateGrid.Visible = false;
        this.dateGrid.CloseUp += new System.EventHandler(this.dateGrid_CloseUp);
        this.dateGrid.ValueChanged += new System.EventHandler(this.updateMenu);
        this.dateGrid.Leave += new System.EventHandler(this.dateGrid_Leave);
        // 
        // addBttn
        // 
        this.addBttn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.addBttn.Location = new System.Drawing.Point(561, 247);
        this.addBttn.Name = TextLookup.Get(-690350896);
        this.addBttn.Size = new System.Drawing.Size(42, 38);
        this.addBttn.TabIndex = 28;
        this.addBttn.Text = TextLookup.Get(-690262627);
        this.addBttn.UseVisualStyleBackColor = true;
        this.addBttn.Click += new System.EventHandler(this.addButtonClick);
        // 
        // matCombo
        // 
        this.matCombo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.matCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.matCombo.Font = new System.Drawing.Font(TextLookup.Get(-690244811), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.matCombo.FormattingEnabled = true;
        this.matCombo.Location = new System.Drawing.Point(110, 286);
        this.matCombo.Name = TextLookup.Get(-690266375);
        this.matCombo.Size = new System.Drawing.Size(125, 24);
        this.matCombo.TabIndex = 122;
        this.matCombo.Visible = false;
        this.matCombo.SelectionChangeCommitted += new System.EventHandler(this.matCbx_SelectionChangeCommitted);
        this.matCombo.Leave += new System.EventHandler(this.matCbx_Leave);
        // 
        // recCount
        // 
        this.recCount.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.recCount.BackColor = System.Drawing.Color.White;
        this.recCount.Enabled = false;
        this.recCount.Location = new System.Drawing.Point(561, 288);
        this.recCount.Name = TextLookup.Get(-690266394);
        this.recCount.Size = new System.Drawing.Size(42, 20);
        this.recCount.TabIndex = 125;
        this.recCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // panel1
        // 
        this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.panel1.Controls.Add(this.productsBttn);
        this.panel1.Controls.Add(this.updateBttn);
        this.panel1.Controls.Add(this.matListBttn);
        this.panel1.Controls.Add(this.printBttn);
        this.panel1.Location = new System.Drawing.Point(559, 10);
        this.panel1.Name = TextLookup.Get(-690248252);
        this.panel1.Size = new System.Drawing.Size(46, 190);
        this.panel1.TabIndex = 126;
        // 
        // productsBttn
        // 
        this.productsBttn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.productsBttn.BackColor = System.Drawing.Color.White;
        this.productsBttn.Image = ((System.Drawing.Image)(ImageResources.PrintImage()));
        this.productsBttn.Location = new System.Drawing.Point(2, 1);
        this.productsBttn.Name = TextLookup.Get(-690253036);
        this.productsBttn.Size = new System.Drawing.Size(44, 44);
        this.productsBttn.TabIndex = 65;
        this.productsBttn.UseVisualStyleBackColor = false;
        this.productsBttn.Click += new System.EventHandler(this.productsBttn_Click);
        // 
        // updateBttn
        // 
        this.updateBttn.BackColor = System.Drawing.Color.White;
        this.updateBttn.Enabled = false;
        this.updateBttn.Image = ((System.Drawing.Image)(ImageResources.SaveImage()));
        this.updateBttn.Location = new System.Drawing.Point(2, 48);
        this.updateBttn.Name = TextLookup.Get(-690245767);
        this.updateBttn.Size = new System.Drawing.Size(44, 44);
        this.updateBttn.TabIndex = 20;
        this.updateBttn.UseVisualStyleBackColor = false;
        this.updateBttn.Click += new System.EventHandler(this.saveButtonClick);
        // 
        // matListBttn
        // 
        this.matListBttn.BackColor = System.Drawing.Color.White;
        this.matListBttn.Image = ((System.Drawing.Image)(ImageResources.ListImage()));
        this.matListBttn.Location = new System.Drawing.Point(2, 143);
        this.matListBttn.Name = TextLookup.Get(-690235257);
        this.matListBttn.Size = new System.Drawing.Size(44, 44);
        this.matListBttn.TabIndex = 64;
        this.matListBttn.UseVisualStyleBackColor = false;
        this.matListBttn.Click += new System.EventHandler(this.jobListButton);
        // 
        // printBttn
        // 
        this.printBttn.BackColor = System.Drawing.Color.White;
        this.printBttn.Image = ((System.Drawing.Image)(ImageResources.PrintImage()));
        this.printBttn.Location = new System.Drawing.Point(2, 96);
        this.printBttn.Name = TextLookup.Get(-690235222);
        this.printBttn.Size = new System.Drawing.Size(44, 44);
        this.printBttn.TabIndex = 63;
        this.printBttn.UseVisualStyleBackColor = false;
        this.printBttn.Click += new System.EventHandler(this.jobListButton);
        // 
        // matBttn
        // 
        this.matBttn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.matBttn.AutoSize = true;
        this.matBttn.BackColor = System.Drawing.Color.White;
        this.matBttn.Image = ((System.Drawing.Image)(ImageResources.SiteImage()));
        this.matBttn.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
        this.matBttn.Location = new System.Drawing.Point(16, 283);
        this.matBttn.Name = TextLookup.Get(-690243997);
        this.matBttn.Size = new System.Drawing.Size(88, 31);
        this.matBttn.TabIndex = 119;
        this.matBttn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.matBttn.UseVisualStyleBackColor = false;
        this.matBttn.Click += new System.EventHandler(this.matButtonClick);
        // 
        // OrderListControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.matBttn);
        this.Controls.Add(this.dateGrid);
        this.Controls.Add(this.datagrid);
        this.Controls.Add(this.matCombo);
        this.Controls.Add(this.addBttn);
        this.Controls.Add(this.recCount);
        this.Name = TextLookup.Get(-690230788);
        this.Size = new System.Drawing.Size(605, 311);
        this.Load += new System.EventHandler(this.productionOrders_Load);
        ((System.ComponentModel.ISupportInitialize)(this.datagrid)).EndInit();
        this.contextMenu.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
