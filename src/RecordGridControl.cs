using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class RecordGridControl: UserControl
{
    private System.ComponentModel.IContainer components;
    private DataGridView grid;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem menuOpen;
    private ToolStripMenuItem menuEdit;
    private ToolStripSeparator menuSeparator1;
    private ToolStripMenuItem menuClose;
    private ToolStripMenuItem menuDelete;
    private ToolStripSeparator menuSeparator2;
    private System.Windows.Forms.Timer loadTimer;
    private CheckBox filterCheckBox;
    private Button btnMore;
    private Button btnSite;
    private ComboBox cboSite;
    private int siteId = AppData.CurrentSiteId;
    private TextBox txtCount;
    private Button btnPrint;
    private Button btnRefresh;
    private bool expandAllAsked = false;
    private int expandedCount;
    private int mode;
    private int lastId = 999999999;
    private int pageSize = 500;
    private System.Collections.Generic.List<int> pendingUpdates = new System.Collections.Generic.List<int>();
    private System.Collections.Generic.List<int> pendingInserts = new System.Collections.Generic.List<int>();
    private System.Collections.Generic.List<int> pendingDateRefreshes = new System.Collections.Generic.List<int>();
    private System.Collections.Generic.List<int> pendingRemovals = new System.Collections.Generic.List<int>();
    private System.Collections.Generic.List<int> pendingAdds = new System.Collections.Generic.List<int>();
    private MainForm mainForm;
    private Button navButton;
    public RecordGridControl(MainForm owner)
    {
        InitializeComponent();
        this.mainForm = owner;
        this.navButton = AppData.CurrentNavButton;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        grid = new DataGridView();
        contextMenu = new ContextMenuStrip(components);
        menuOpen = new ToolStripMenuItem();
        menuEdit = new ToolStripMenuItem();
        menuSeparator1 = new ToolStripSeparator();
        menuClose = new ToolStripMenuItem();
        menuDelete = new ToolStripMenuItem();
        menuSeparator2 = new ToolStripSeparator();
        loadTimer = new System.Windows.Forms.Timer(components);
        filterCheckBox = new CheckBox();
        btnMore = new Button();
        btnSite = new Button();
        cboSite = new ComboBox();
        txtCount = new TextBox();
        btnPrint = new Button();
        btnRefresh = new Button();
        ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
        contextMenu.SuspendLayout();
        this.SuspendLayout();
        grid.AllowUserToAddRows = false;
        grid.AllowUserToDeleteRows = false;
        grid.AllowUserToResizeRows = false;
        grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        grid.EnableHeadersVisualStyles = false;
        grid.Location = new Point(6, 25);
        grid.Name = TextLookup.Get(-690267666);
        grid.RowHeadersVisible = false;
        grid.Size = new Size(775, 407);
        grid.TabIndex = 0;
        grid.CellClick += Grid_CellClick;
        grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
        grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
        contextMenu.Items.AddRange(new ToolStripItem[] {
            menuOpen,
            menuEdit,
            menuSeparator1,
            menuClose,
            menuDelete,
            menuSeparator2
        });
        contextMenu.Name = TextLookup.Get(-690253271);
        contextMenu.Size = new Size(131, 104);
        menuOpen.Name = TextLookup.Get(-690253218);
        menuOpen.Size = new Size(130, 22);
        menuOpen.Text = TextLookup.Get(-690253122);
        menuOpen.Click += MenuOpen_Click;
        menuEdit.Name = TextLookup.Get(-690267688);
        menuEdit.Size = new Size(130, 22);
        menuEdit.Text = TextLookup.Get(-690266568);
        menuEdit.Click += MenuEdit_Click;
        menuSeparator1.Name = TextLookup.Get(-690253140);
        menuSeparator1.Size = new Size(127, 6);
        menuClose.Name = TextLookup.Get(-690266582);
        menuClose.Size = new Size(130, 22);
        menuClose.Text = TextLookup.Get(-690266616);
        menuClose.Click += MenuClose_Click;
        menuDelete.Name = TextLookup.Get(-690266500);
        menuDelete.Size = new Size(130, 22);
        menuDelete.Text = TextLookup.Get(-690253068);
        menuDelete.Click += MenuDelete_Click;
        menuSeparator2.Name = TextLookup.Get(-690234462);
        menuSeparator2.Size = new Size(127, 6);
        loadTimer.Tick += LoadTimer_Tick;
        filterCheckBox.AutoSize = true;
        filterCheckBox.Checked = true;
        filterCheckBox.CheckState = CheckState.Checked;
        filterCheckBox.Location = new Point(6, 8);
        filterCheckBox.Name = TextLookup.Get(-690266535);
        filterCheckBox.Size = new Size(258, 17);
        filterCheckBox.TabIndex = 1;
        filterCheckBox.Text = TextLookup.Get(-690266448);
        filterCheckBox.UseVisualStyleBackColor = true;
        filterCheckBox.Visible = false;
        filterCheckBox.Click += FilterCheckBox_Click;
        btnMore.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnMore.Location = new Point(783, 394);
        btnMore.Name = TextLookup.Get(-690269458);
        btnMore.Size = new Size(42, 39);
        btnMore.TabIndex = 49;
        btnMore.Text = TextLookup.Get(-690262627);
        btnMore.UseVisualStyleBackColor = true;
        btnMore.Visible = false;
        btnMore.Click += BtnMore_Click;
        btnSite.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnSite.AutoSize = true;
        btnSite.BackColor = System.Drawing.Color.White;
        btnSite.Image = ImageResources.SiteImage();
        btnSite.ImageAlign = ContentAlignment.BottomLeft;
        btnSite.Location = new Point(19, 429);
        btnSite.Name = TextLookup.Get(-690243997);
        btnSite.Size = new Size(88, 31);
        btnSite.TabIndex = 116;
        btnSite.TextAlign = ContentAlignment.MiddleRight;
        btnSite.UseVisualStyleBackColor = false;
        btnSite.Click += BtnSite_Click;
        cboSite.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cboSite.DropDownStyle = ComboBoxStyle.DropDownList;
        cboSite.Font = new Font(TextLookup.Get(-690244811), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        cboSite.FormattingEnabled = true;
        cboSite.Location = new Point(113, 432);
        cboSite.Name = TextLookup.Get(-690266375);
        cboSite.Size = new Size(125, 24);
        cboSite.TabIndex = 123;
        cboSite.Visible = false;
        cboSite.SelectionChangeCommitted += CboSite_SelectionChangeCommitted;
        cboSite.Leave += CboSite_Leave;
        txtCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        txtCount.BackColor = System.Drawing.Color.White;
        txtCount.Enabled = false;
        txtCount.Location = new Point(783, 434);
        txtCount.Name = TextLookup.Get(-690266394);
        txtCount.Size = new Size(42, 20);
        txtCount.TabIndex = 125;
        txtCount.TextAlign = HorizontalAlignment.Center;
        btnPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnPrint.BackColor = System.Drawing.Color.White;
        btnPrint.Image = ImageResources.PrintImage();
        btnPrint.Location = new Point(783, 75);
        btnPrint.Name = TextLookup.Get(-690253036);
        btnPrint.Size = new Size(44, 44);
        btnPrint.TabIndex = 126;
        btnPrint.UseVisualStyleBackColor = false;
        btnPrint.Click += BtnPrint_Click;
        btnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnRefresh.BackColor = System.Drawing.Color.White;
        btnRefresh.Image = ImageResources.RefreshImage();
        btnRefresh.Location = new Point(783, 25);
        btnRefresh.Name = TextLookup.Get(-690252994);
        btnRefresh.Size = new Size(44, 44);
        btnRefresh.TabIndex = 127;
        btnRefresh.UseVisualStyleBackColor = false;
        btnRefresh.Click += BtnRefresh_Click;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.btnRefresh);
        this.Controls.Add(this.btnPrint);
        this.Controls.Add(this.txtCount);
        this.Controls.Add(this.cboSite);
        this.Controls.Add(this.btnSite);
        this.Controls.Add(this.btnMore);
        this.Controls.Add(this.filterCheckBox);
        this.Controls.Add(this.grid);
        this.Name = TextLookup.Get(-690251708);
        this.Size = new Size(826, 456);
        this.Load += RecordGridControl_Load;
        ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
        contextMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public void QueueRowUpdate(int id)
    {
        pendingUpdates.Add(id);
    }

    public void QueueRowInsert(int id)
    {
        pendingInserts.Add(id);
    }

    public void QueueDateRefresh(int id)
    {
        pendingDateRefreshes.Add(id);
    }

    public void QueueRowRemoval(int id)
    {
        pendingRemovals.Add(id);
    }

    public void QueueRowAdd(int id)
    {
        pendingAdds.Add(id);
    }

    public int GetMode()
    {
        return mode;
    }

    public void SetMode(int value)
    {
        mode = value;
    }

    public void ApplyPendingChanges()
    {
        if (mode == 2 || mode == 3)
        {
            if (pendingUpdates.Count > 0)
            {
                UpdateQueuedOrders();
            }
            if (pendingInserts.Count > 0)
            {
                InsertQueuedOrders();
            }
        }
        else if (mode == 5)
        {
            if (pendingAdds.Count > 0)
            {
                AddQueuedRecords();
            }
            if (pendingDateRefreshes.Count > 0)
            {
                RefreshQueuedDates();
            }
            if (pendingRemovals.Count > 0)
            {
                RemoveQueuedRows();
            }
        }
        this.Parent.Controls.SetChildIndex(this, 0);
        navButton.PerformClick();
    }

    private void RemoveQueuedRows()
    {
        int row = 0;
        int id = 0;
        row = grid.RowCount - 1;
        while (row > -1)
        {
            id = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
            if (pendingRemovals.IndexOf(id) > -1)
            {
                grid.Rows.RemoveAt(row);
            }
            row = row - 1;
        }
        pendingRemovals.Clear();
    }

    private void InsertQueuedOrders()
    {
        int row = 0;
        int id = 0;
        int index = 0;
        DateTime date;
        System.Data.Common.DbConnection connection = AppData.CreateConnection();
        System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
        System.Data.Common.DbDataReader reader;
        string statusFilter = TextLookup.Get(-690261441);
        if (mode == 3)
        {
            statusFilter = TextLookup.Get(-690266411);
        }
        string siteFilter = TextLookup.Get(-690287124) + this.siteId;
        connection.Open();
        while (index < pendingInserts.Count)
        {
            id = pendingInserts[index];
            command.CommandText = TextLookup.Get(-690266310) + id + statusFilter + siteFilter;
            reader = command.ExecuteReader();
            if (reader.Read())
            {
                grid.Rows.Add();
                row = grid.RowCount - 1;
                grid[1, row].Value = id.ToString().PadLeft(4, '0');
                grid.Rows[row].Cells[2] = new DataGridViewButtonCell();
                grid[2, row].Value = TextLookup.Get(-690283883);
                grid.Rows[row].Cells[3] = new DataGridViewButtonCell();
                grid[3, row].Value = TextLookup.Get(-690253701);
                grid[9, row].Value = string.Concat(reader[TextLookup.Get(-690266129)]);
                grid[4, row].Value = string.Concat(reader[TextLookup.Get(-690266143)]);
                DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690257204)]), out date);
                grid[10, row].Value = date;
                if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690256994)]), out date))
                {
                    if (date.Year > 2000 & date.Year < 2049)
                    {
                        grid[11, row].Value = date;
                    }
                }
            }
            reader.Close();
            index = index + 1;
        }
        connection.Close();
        pendingInserts.Clear();
    }

    private void UpdateQueuedOrders()
    {
        int row = 0;
        int id = 0;
        row = grid.RowCount - 1;
        while (row > -1)
        {
            id = (int)AppData.ToNumber(string.Concat(grid[1, row].Value));
            if (pendingUpdates.IndexOf(id) > -1)
            {
                UpdateOrderRow(row);
            }
            row = row - 1;
        }
        pendingUpdates.Clear();
    }

    private void UpdateOrderRow(int row)
    {
        System.Data.Common.DbConnection connection = AppData.CreateConnection();
        System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        System.Data.Common.DbDataReader reader;
        int id = (int)AppData.ToNumber(string.Concat(grid[1, row].Value));
        command.CommandText = TextLookup.Get(-690266158) + id;
        reader = command.ExecuteReader();
        if (reader.Read())
        {
            if (mode == 3 && (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690267019)])) != 0)
            {
                grid.Rows.RemoveAt(row);
            }
            else
            {
                grid[4, row].Value = string.Concat(reader[TextLookup.Get(-690257189)]);
                DateTime date;
                DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690257204)]), out date);
                grid[10, row].Value = date;
                if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690256994)]), out date))
                {
                    if (date.Year > 2000 & date.Year < 2049)
                    {
                        grid[11, row].Value = date;
                        if (mode == 2)
                        {
                            if (DateTime.Now.AddDays(1) > date)
                            {
                                grid[11, row].Style.BackColor = Color.Tomato;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            grid.Rows[row].Visible = false;
        }
        connection.Close();
    }

    private void AddQueuedRecords()
    {
        int row = 0;
        int orderId = 0;
        int index = 0;
        int recordId = 0;
        DateTime date;
        System.Data.Common.DbConnection connection = AppData.CreateConnection();
        System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
        System.Data.Common.DbDataReader reader;
        string siteFilter = TextLookup.Get(-690267036) + this.siteId;
        connection.Open();
        while (index < pendingAdds.Count)
        {
            recordId = pendingAdds[index];
            command.CommandText = TextLookup.Get(-690267065) + recordId + siteFilter;
            reader = command.ExecuteReader();
            if (reader.Read())
            {
                grid.Rows.Add();
                row = grid.RowCount - 1;
                grid.Rows[row].Cells[1] = new DataGridViewButtonCell();
                orderId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690261497)]));
                grid[0, row].Value = orderId;
                grid[3, row].Value = orderId.ToString().PadLeft(4, '0');
                grid[2, row].Value = recordId;
                grid[1, row].Value = TextLookup.Get(-690253701);
                grid[4, row].Value = orderId.ToString().PadLeft(4, '0') + TextLookup.Get(-690257168) + string.Concat(reader[TextLookup.Get(-690257326)]).PadLeft(3, '0');
                if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690257093)]), out date))
                {
                    if (date.Year > 2000 & date.Year < 2049)
                    {
                        grid[7, row].Value = date;
                    }
                }
                grid[5, row].Value = string.Concat(reader[TextLookup.Get(-690247156)]);
                grid[6, row].Value = string.Concat(reader[TextLookup.Get(-690266143)]);
            }
            reader.Close();
            index = index + 1;
        }
        connection.Close();
        pendingAdds.Clear();
    }

    private void RefreshQueuedDates()
    {
        int row = 0;
        int id = 0;
        while (row < grid.RowCount)
        {
            id = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
            if (pendingDateRefreshes.IndexOf(id) > -1)
            {
                RefreshDateRow(row);
            }
            row = row + 1;
        }
        pendingDateRefreshes.Clear();
    }

    private void RefreshDateRow(int row)
    {
        System.Data.Common.DbConnection connection = AppData.CreateConnection();
        System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        System.Data.Common.DbDataReader reader;
        int id = (int)AppData.ToNumber(string.Concat(grid[2, row].Value));
        command.CommandText = TextLookup.Get(-690266776) + id;
        reader = command.ExecuteReader();
        if (reader.Read())
        {
            DateTime date;
            if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690257093)]), out date))
            {
                if (date.Year > 2000 & date.Year < 2049)
                {
                    grid[7, row].Value = date;
                }
            }
            if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690257072)]), out date))
            {
                if (date.Year > 2000 & date.Year < 2049)
                {
                    grid[9, row].Value = date;
                    grid[8, row].Value = string.Concat(reader[TextLookup.Get(-690257056)]).PadLeft(4, '0');
                }
            }
        }
        else
        {
            grid.Rows[row].Visible = false;
        }
        connection.Close();
    }

    private void LoadOrders()
    {
        AppData.SetWaitCursor(true);
        string filter = string.Empty;
        int row = 0;
        int id = 0;
        int count = 0;
        DateTime date = DateTime.Now;
        System.Data.Common.DbConnection connection = AppData.CreateConnection();
        System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
        if (lastId >= 999999999)
        {
            grid.Rows.Clear();
            expandedCount = 0;
            AppData.SetColumnsSortable(grid, true);
            grid.ColumnCount = 12;
            grid.ReadOnly = true;
            grid.Columns[1].HeaderText = TextLookup.Get(-690266724);
            grid.Columns[1].Width = 100;
            if (mode == 2)
            {
                grid.Columns[2].HeaderText = TextLookup.Get(-690283883);
            }
            else
            {
                grid.Columns[2].HeaderText = string.Empty;
            }
            grid.Columns[2].Width = 20;
            grid.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            grid.Columns[3].HeaderText = string.Empty;
            grid.Columns[3].Width = 20;
            grid.Columns[9].HeaderText = TextLookup.Get(-690248225);
            grid.Columns[9].Width = 250;
            grid.Columns[4].HeaderText = TextLookup.Get(-690287481);
            grid.Columns[4].Width = 150;
            grid.Columns[5].HeaderText = TextLookup.Get(-690252070);
            grid.Columns[5].Width = 150;
            grid.Columns[5].Visible = false;
            grid.Columns[6].HeaderText = TextLookup.Get(-690244778);
            grid.Columns[6].Width = 150;
            grid.Columns[6].Visible = false;
            grid.Columns[7].HeaderText = TextLookup.Get(-690252088);
            grid.Columns[7].Width = 80;
            grid.Columns[7].Visible = false;
            grid.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[8].HeaderText = TextLookup.Get(-690266738);
            grid.Columns[8].Width = 80;
            grid.Columns[8].Visible = false;
            grid.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[10].HeaderText = TextLookup.Get(-690231496);
            grid.Columns[10].Width = 100;
            grid.Columns[10].DefaultCellStyle.Format = TextLookup.Get(-690252031);
            grid.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[11].HeaderText = TextLookup.Get(-690266752);
            grid.Columns[11].Width = 100;
            grid.Columns[11].DefaultCellStyle.Format = TextLookup.Get(-690252031);
            grid.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[11].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[0].HeaderText = TextLookup.Get(-690261414);
            grid.Columns[0].Width = 100;
            grid.Columns[0].Visible = false;
            grid.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            if (mode == 3)
            {
                grid.Columns[11].Visible = false;
            }
        }
        connection.Open();
        string siteFilter = TextLookup.Get(-690287124) + this.siteId;
        bool highlightDue = false;
        if (mode == 2)
        {
            highlightDue = true;
            filter = TextLookup.Get(-690266639) + this.lastId + TextLookup.Get(-690261441) + siteFilter;
            menuEdit.Visible = true;
            menuClose.Visible = true;
        }
        else
        {
            filter = TextLookup.Get(-690266639) + this.lastId + TextLookup.Get(-690266411) + siteFilter;
            menuEdit.Visible = false;
            menuClose.Visible = false;
        }
        command.CommandText = TextLookup.Get(-690286825) + this.pageSize + TextLookup.Get(-690266678) + filter + TextLookup.Get(-690261467);
        System.Data.Common.DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            row = row - 1;
            if (row < 0)
            {
                grid.Rows.Insert(0, 20);
                row = 19;
            }
            count = count + 1;
            id = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690261497)]));
            this.lastId = id;
            grid[1, row].Value = id.ToString().PadLeft(4, '0');
            grid.Rows[row].Cells[2] = new DataGridViewButtonCell();
            grid[2, row].Value = TextLookup.Get(-690283883);
            grid.Rows[row].Cells[3] = new DataGridViewButtonCell();
            grid[3, row].Value = TextLookup.Get(-690253701);
            grid[9, row].Value = string.Concat(reader[TextLookup.Get(-690266129)]);
            grid[4, row].Value = string.Concat(reader[TextLookup.Get(-690266143)]);
            DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690257204)]), out date);
            grid[10, row].Value = date;
            if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690256994)]), out date))
            {
                if (date.Year > 2000 & date.Year < 2049)
                {
                    grid[11, row].Value = date;
                    if (highlightDue == true)
                    {
                        if (DateTime.Now.AddDays(1) > date)
                        {
                            grid[11, row].Style.BackColor = Color.Tomato;
                        }
                    }
                }
            }
        }
        reader.Close();
        connection.Close();
        if (count < pageSize)
        {
            btnMore.Visible = false;
        }
        else
        {
            btnMore.Visible = true;
        }
        while (row > 0)
        {
            row = row - 1;
            grid.Rows.RemoveAt(0);
        }
        if (grid.RowCount > 0)
        {
            grid.CurrentCell = grid[1, grid.RowCount - 1];
        }
        AppData.LoadColumnWidths(this, grid);
        AppData.SetWaitCursor(false);
        this.txtCount.Text = grid.RowCount.ToString();
    }

    private void LoadRecords()
    {
        AppData.SetWaitCursor(true);
        int documentId = 0;
        int row = 0;
        int id = 0;
        int linkedId = 0;
        int count = 0;
        DateTime date = DateTime.Now;
        string extraFilter = string.Empty;
        bool showLinked = true;
        if (filterCheckBox.Checked)
        {
            showLinked = false;
            extraFilter = TextLookup.Get(-690273640);
        }
        System.Data.Common.DbConnection connection = AppData.CreateConnection();
        System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
        if (lastId >= 999999999)
        {
            grid.Rows.Clear();
            grid.ColumnCount = 10;
            grid.ReadOnly = true;
            grid.Columns[0].Visible = false;
            grid.Columns[1].HeaderText = string.Empty;
            grid.Columns[1].Width = 20;
            grid.Columns[2].HeaderText = TextLookup.Get(-690273537);
            grid.Columns[2].Width = 80;
            if (GetMode() == 5)
            {
                grid.Columns[2].Visible = AppData.ShowDocumentNumbers;
            }
            else
            {
                grid.Columns[2].Visible = false;
            }
            grid.Columns[3].HeaderText = TextLookup.Get(-690266724);
            grid.Columns[3].Width = 80;
            grid.Columns[4].HeaderText = TextLookup.Get(-690273554);
            grid.Columns[4].Width = 100;
            grid.Columns[7].HeaderText = TextLookup.Get(-690273570);
            grid.Columns[7].Width = 80;
            grid.Columns[7].DefaultCellStyle.Format = TextLookup.Get(-690252031);
            grid.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[5].HeaderText = TextLookup.Get(-690248225);
            grid.Columns[5].Width = 200;
            grid.Columns[6].HeaderText = TextLookup.Get(-690273590);
            grid.Columns[6].Width = 150;
            grid.Columns[8].HeaderText = TextLookup.Get(-690231737);
            grid.Columns[8].Width = 100;
            grid.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[8].Visible = showLinked;
            grid.Columns[9].HeaderText = TextLookup.Get(-690236105);
            grid.Columns[9].Width = 100;
            grid.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[9].Visible = showLinked;
            grid.Columns[9].DefaultCellStyle.Format = TextLookup.Get(-690252031);
        }
        connection.Open();
        string siteFilter = TextLookup.Get(-690267036) + this.siteId;
        command.CommandText = TextLookup.Get(-690273490) + this.pageSize + TextLookup.Get(-690273508) + this.lastId + extraFilter + siteFilter + TextLookup.Get(-690261467);
        System.Data.Common.DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            row = row - 1;
            if (row < 0)
            {
                grid.Rows.Insert(0, 20);
                row = 19;
            }
            count = count + 1;
            grid.Rows[row].Cells[1] = new DataGridViewButtonCell();
            id = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690261497)]));
            this.lastId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257176)]));
            grid[0, row].Value = id;
            grid[3, row].Value = id.ToString().PadLeft(4, '0');
            documentId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257176)]));
            grid[2, row].Value = documentId.ToString().PadLeft(5, '0');
            grid[1, row].Value = TextLookup.Get(-690253701);
            grid[4, row].Value = id.ToString().PadLeft(4, '0') + TextLookup.Get(-690257168) + string.Concat(reader[TextLookup.Get(-690257326)]).PadLeft(3, '0');
            if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690257093)]), out date))
            {
                if (date.Year > 2000 & date.Year < 2049)
                {
                    grid[7, row].Value = date;
                }
            }
            linkedId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257056)]));
            if (linkedId > 0)
            {
                grid[8, row].Value = linkedId.ToString().PadLeft(4, '0');
                if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690257072)]), out date))
                {
                    if (date.Year > 2000 & date.Year < 2049)
                    {
                        grid[9, row].Value = date;
                    }
                }
            }
            grid[5, row].Value = string.Concat(reader[TextLookup.Get(-690247156)]);
            grid[6, row].Value = string.Concat(reader[TextLookup.Get(-690266143)]);
        }
        reader.Close();
        connection.Close();
        if (count < pageSize)
        {
            btnMore.Visible = false;
        }
        else
        {
            btnMore.Visible = true;
        }
        while (row > 0)
        {
            row = row - 1;
            grid.Rows.RemoveAt(0);
        }
        if (grid.RowCount > 0)
        {
            grid.CurrentCell = grid[6, grid.RowCount - 1];
        }
        menuEdit.Visible = false;
        menuClose.Visible = false;
        this.txtCount.Text = grid.RowCount.ToString();
        grid.Sort(grid.Columns[4], System.ComponentModel.ListSortDirection.Ascending);
        AppData.SetWaitCursor(false);
    }

    private void RecordGridControl_Load(System.Object sender, EventArgs e)
    {
        this.BackColor = AppData.BackgroundColor;
        grid.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
        loadTimer.Enabled = true;
        GridExtensions.SetNonPublicGridFlag(grid, true);
        cboSite.Location = btnSite.Location;
        cboSite.SendToBack();
        cboSite.Visible = false;
        if (AppData.MultiSiteEnabled == true)
        {
            btnSite.Visible = true;
        }
        else
        {
            btnSite.Visible = false;
        }
    }

    private void LoadTimer_Tick(System.Object sender, EventArgs e)
    {
        loadTimer.Enabled = false;
        lastId = 999999999;
        switch (mode)
        {
            case 2:
            btnPrint.Visible = true;
            LoadOrders();
            break;
            case 3:
            btnPrint.Visible = true;
            LoadOrders();
            break;
            case 5:
            btnPrint.Visible = false;
            LoadRecords();
            filterCheckBox.Visible = true;
            break;
        }
        AppData.SetSiteButtonText(btnSite, AppData.CurrentSiteCode);
    }

    private void MenuOpen_Click(System.Object sender, EventArgs e)
    {
        int id = 0;
        int recordId = 0;
        int editorMode = 0;
        string tabTitle;
        RecordManagerControl editor;
        switch (mode)
        {
            case 3:
            id = (int)AppData.ToNumber(string.Concat(grid[1, grid.CurrentRow.Index].Value));
            editorMode = 2;
            break;
            case 2:
            id = (int)AppData.ToNumber(string.Concat(grid[1, grid.CurrentRow.Index].Value));
            editorMode = 2;
            break;
            case 5:
            id = (int)AppData.ToNumber(string.Concat(grid[3, grid.CurrentRow.Index].Value));
            recordId = (int)AppData.ToNumber(string.Concat(grid[2, grid.CurrentRow.Index].Value));
            editorMode = 5;
            break;
            case 4:
            return;
            default:
            return;
        }
        tabTitle = TextLookup.Get(-690250909) + id.ToString().PadLeft(4, '0');
        foreach (Label tabLabel in AppData.MainWindow.TabLabels)
        {
            if (tabLabel != null)
            {
                if (tabLabel.Text == tabTitle)
                {
                    MessageBox.Show(TextLookup.Get(-690273341) + AppData.FormatValue(id, TextLookup.Get(-690256583)) + TextLookup.Get(-690274271));
                    return;
                }
            }
        }
        editor = new RecordManagerControl(editorMode);
        this.Controls.Add(editor);
        editor.BringToFront();
        editor.Size = this.Size;
        editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        editor.SetRecordId(id);
        editor.SetSubRecordId(recordId);
        AppData.SetCaption(tabTitle);
    }

    private void Grid_CellClick(System.Object sender, DataGridViewCellEventArgs e)
    {
        int row = e.RowIndex;
        if (row < 0)
        {
            return;
        }
        if (string.Concat(grid[e.ColumnIndex, row].Value) == TextLookup.Get(-690253701))
        {
            if (string.Concat(grid[2, row].Value) == TextLookup.Get(-690257168))
            {
                ToggleRowDetails(row);
            }
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Rows[row].Selected = true;
            contextMenu.Show(MousePosition.X + 15, MousePosition.Y + 15);
        }
        else if (e.ColumnIndex == 2 && mode != 5)
        {
            ToggleRowDetails(row);
        }
        if (mode == 5)
        {
            if (AppData.CurrentUser.Level < 2)
            {
                menuOpen.Text = TextLookup.Get(-690253721);
                menuDelete.Enabled = false;
                menuClose.Enabled = false;
                menuEdit.Enabled = false;
                return;
            }
        }
        else
        {
            if (AppData.CurrentUser.Level < 2)
            {
                menuOpen.Text = TextLookup.Get(-690253721);
                menuDelete.Enabled = false;
                menuClose.Enabled = false;
            }
            if (AppData.CurrentUser.Level < 2)
            {
                menuEdit.Enabled = false;
            }
        }
    }

    private void ToggleRowDetails(int row)
    {
        int orderId;
        double quantity;
        double remaining;
        int detailRow;
        System.Data.Common.DbConnection connection;
        System.Data.Common.DbCommand command;
        DateTime date;
        System.Data.Common.DbDataReader reader;
        int nextRow;
        if (string.Concat(grid[2, row].Value) == TextLookup.Get(-690283883))
        {
            orderId = (int)AppData.ToNumber(string.Concat(grid[1, row].Value));
            quantity = 0;
            remaining = 0;
            connection = AppData.CreateConnection();
            command = AppData.CreateCommand(connection);
            date = DateTime.Now;
            connection.Open();
            command.CommandText = TextLookup.Get(-690274195) + orderId;
            reader = command.ExecuteReader();
            detailRow = row;
            while (reader.Read())
            {
                detailRow = detailRow + 1;
                grid.Rows.Insert(detailRow, 1);
                grid[5, detailRow].Value = string.Concat(reader[TextLookup.Get(-690243853)]);
                grid[5, detailRow].Style.BackColor = Color.Beige;
                grid[6, detailRow].Value = string.Concat(reader[TextLookup.Get(-690243869)]);
                grid[6, detailRow].Style.BackColor = Color.Beige;
                quantity = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257873)]));
                grid[7, detailRow].Value = quantity;
                grid[7, detailRow].Style.BackColor = Color.Beige;
                remaining = quantity - AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257890)]));
                grid[8, detailRow].Value = remaining;
                grid[8, detailRow].Style.BackColor = Color.Beige;
                grid[9, detailRow].Style.BackColor = Color.Beige;
                grid[10, detailRow].Style.BackColor = Color.Beige;
                if (DateTime.TryParse(string.Concat(reader[TextLookup.Get(-690257807)]), out date))
                {
                    if (date.Year > 2000 & date.Year < 2049)
                    {
                        grid[11, detailRow].Value = date.ToShortDateString();
                        if (mode == 2)
                        {
                            if (DateTime.Now.AddDays(1) > date)
                            {
                                grid[11, detailRow].Style.BackColor = Color.Tomato;
                            }
                            else
                            {
                                grid[11, detailRow].Style.BackColor = Color.Beige;
                            }
                        }
                    }
                }
            }
            if (detailRow > row)
            {
                expandedCount = expandedCount + 1;
                grid[2, row].Value = TextLookup.Get(-690257168);
            }
            connection.Close();
        }
        else if (string.Concat(grid[2, row].Value) == TextLookup.Get(-690257168))
        {
            nextRow = row + 1;
            while (nextRow < grid.Rows.Count)
            {
                if (string.Concat(grid[1, nextRow].Value) != string.Empty)
                {
                    break;
                }
                grid.Rows.RemoveAt(nextRow);
            }
            grid[2, row].Value = TextLookup.Get(-690283883);
            expandedCount = expandedCount - 1;
        }
        if (expandedCount == 0)
        {
            AppData.SetColumnsSortable(grid, true);
            grid.Columns[2].HeaderText = TextLookup.Get(-690283883);
            grid.Columns[5].Visible = false;
            grid.Columns[6].Visible = false;
            grid.Columns[7].Visible = false;
            grid.Columns[8].Visible = false;
        }
        else
        {
            grid.Columns[2].HeaderText = TextLookup.Get(-690257168);
            AppData.SetColumnsSortable(grid, false);
            grid.Columns[5].Visible = true;
            grid.Columns[6].Visible = true;
            grid.Columns[7].Visible = true;
            grid.Columns[8].Visible = true;
        }
    }

    private void MenuEdit_Click(System.Object sender, EventArgs e)
    {
        int id = (int)AppData.ToNumber(string.Concat(grid[1, grid.CurrentRow.Index].Value));
        string tabTitle = TextLookup.Get(-690250909) + id.ToString().PadLeft(4, '0');
        foreach (Label tabLabel in AppData.MainWindow.TabLabels)
        {
            if (tabLabel != null)
            {
                if (tabLabel.Text == tabTitle)
                {
                    MessageBox.Show(TextLookup.Get(-690273341) + AppData.FormatValue(id, TextLookup.Get(-690256583)) + TextLookup.Get(-690274271));
                    return;
                }
            }
        }
        RecordManagerControl editor = new RecordManagerControl(4);
        this.Controls.Add(editor);
        editor.BringToFront();
        editor.Size = this.Size;
        editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        editor.SetRecordId(id);
        editor.SetSubRecordId(0);
        AppData.SetCaption(tabTitle);
    }

    private void MenuDelete_Click(System.Object sender, EventArgs e)
    {
        int id = 0;
        int tabCount;
        int index;
        int row;
        string tabTitle;
        if (mode == 5)
        {
            string code = string.Concat(grid[4, grid.CurrentRow.Index].Value);
            string[] parts = code.Split('-');
            int orderId = (int)AppData.ToNumber(parts[0]);
            int lineId = (int)AppData.ToNumber(parts[1]);
            System.Data.Common.DbConnection connection = AppData.CreateConnection();
            System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
            connection.Open();
            command.CommandText = TextLookup.Get(-690274017) + orderId + TextLookup.Get(-690273947) + lineId;
            if (AppData.ToInt(command.ExecuteScalar()) > -1)
            {
                MessageBox.Show(TextLookup.Get(-690273971));
                connection.Close();
                return;
            }
            MenuOpen_Click(null, null);
            foreach (Control control in this.Controls)
            {
                if (control.Name == TextLookup.Get(-690233580))
                {
                    ((RecordManagerControl)(control)).IsCopy = true;
                    ((RecordManagerControl)(control)).SourceCode = code;
                }
            }
            connection.Close();
            return;
        }
        tabCount = mainForm.TabCount;
        row = grid.CurrentRow.Index;
        id = (int)AppData.ToNumber(string.Concat(grid[1, row].Value));
        tabTitle = string.Concat(grid[4, row].Value);
        if (tabTitle != string.Empty)
        {
            tabTitle = TextLookup.Get(-690273850) + tabTitle;
        }
        else
        {
            tabTitle = TextLookup.Get(-690250909) + AppData.FormatValue(id, TextLookup.Get(-690256583));
        }
        index = 1;
        while (index < tabCount + 1)
        {
            if (mainForm.TabLabels[index].Text == tabTitle)
            {
                MessageBox.Show(TextLookup.Get(-690272713) + tabTitle + TextLookup.Get(-690227540));
                return;
            }
            index = index + 1;
        }
        if (MessageBox.Show(TextLookup.Get(-690272735), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
        {
            return;
        }
        id = (int)AppData.ToNumber(string.Concat(grid[1, grid.CurrentRow.Index].Value));
        CloseOrDeleteOrder(id, true);
    }

    private void CloseOrDeleteOrder(int orderId, bool delete)
    {
        bool deleted = false;
        string kind = TextLookup.Get(-690272678);
        if (delete == true)
        {
            kind = TextLookup.Get(-690272690);
        }
        System.Data.Common.DbConnection connection = AppData.CreateConnection();
        System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        command.CommandText = TextLookup.Get(-690272703) + orderId + TextLookup.Get(-690272628);
        if (command.ExecuteScalar() != null)
        {
            MessageBox.Show(TextLookup.Get(-690272522) + kind + TextLookup.Get(-690272560) + kind + TextLookup.Get(-690272415));
            connection.Close();
            return;
        }
        System.Collections.Generic.List<int> itemIds = new System.Collections.Generic.List<int>();
        command.CommandText = TextLookup.Get(-690272272) + orderId;
        System.Data.Common.DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            itemIds.Add((int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257021)])));
        }
        reader.Close();
        command.Transaction = connection.BeginTransaction();
        try
        {
            if (delete == false)
            {
                command.CommandText = TextLookup.Get(-690232421) + orderId;
                command.ExecuteNonQuery();
            }
            else
            {
                System.Collections.Generic.List<int> documentIds = new System.Collections.Generic.List<int>();
                command.CommandText = TextLookup.Get(-690273244) + orderId;
                command.ExecuteNonQuery();
                command.CommandText = TextLookup.Get(-690273166) + orderId;
                command.ExecuteNonQuery();
                command.CommandText = TextLookup.Get(-690273098) + orderId;
                command.ExecuteNonQuery();
                command.CommandText = TextLookup.Get(-690274017) + orderId;
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    documentIds.Add((int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257176)])));
                }
                reader.Close();
                command.CommandText = TextLookup.Get(-690273143) + orderId;
                command.ExecuteNonQuery();
                foreach (int documentId in documentIds)
                {
                    command.CommandText = TextLookup.Get(-690227088) + documentId;
                    command.ExecuteNonQuery();
                }
            }
            command.CommandText = TextLookup.Get(-690232357) + orderId;
            command.ExecuteNonQuery();
            command.Transaction.Commit();
            deleted = true;
        }
        catch
        {
            command.Transaction.Rollback();
            deleted = false;
        }
        connection.Close();
        if (deleted)
        {
            int index;
            index = 0;
            while (index < itemIds.Count)
            {
                RefreshItemTotals(itemIds[index]);
                index = index + 1;
            }
        }
        if (deleted)
        {
            grid.Rows.RemoveAt(grid.CurrentRow.Index);
        }
        else
        {
            MessageBox.Show(TextLookup.Get(-690273066));
        }
    }

    private bool RefreshItemTotals(int itemId)
    {
        System.Data.Common.DbConnection connection = AppData.CreateConnection();
        connection.Open();
        AppData.RecalculateItem(connection, itemId);
        connection.Close();
        return true;
    }

    private void MenuClose_Click(System.Object sender, EventArgs e)
    {
        int tabCount = mainForm.TabLabels.Length;
        int index = 0;
        int row = grid.CurrentRow.Index;
        int id = (int)AppData.ToNumber(string.Concat(grid[1, row].Value));
        string tabTitle = string.Concat(grid[4, row].Value);
        if (tabTitle != string.Empty)
        {
            tabTitle = TextLookup.Get(-690273850) + tabTitle;
        }
        else
        {
            tabTitle = TextLookup.Get(-690250909) + AppData.FormatValue(id, TextLookup.Get(-690256583));
        }
        index = 1;
        while (index < tabCount)
        {
            if (mainForm.TabLabels[index].Text == tabTitle)
            {
                MessageBox.Show(TextLookup.Get(-690272994) + tabTitle + TextLookup.Get(-690227540));
                return;
            }
            index = index + 1;
        }
        CloseOrDeleteOrder(id, false);
    }

    private void FilterCheckBox_Click(System.Object sender, EventArgs e)
    {
        lastId = 999999999;
        LoadRecords();
    }

    private void Grid_ColumnWidthChanged(System.Object sender, DataGridViewColumnEventArgs e)
    {
        if (!AppData.IsLoadingLayout())
        {
            AppData.SaveColumnWidth(this, grid, e.Column.HeaderText, e.Column.Width);
        }
    }

    private void Grid_ColumnHeaderMouseClick(System.Object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.ColumnIndex != 2)
        {
            return;
        }
        string header = grid.Columns[2].HeaderText;
        if (header != TextLookup.Get(-690257168) & header != TextLookup.Get(-690283883))
        {
            return;
        }
        int row = 0;
        int rowCount = grid.Rows.Count;
        if (grid.Columns[2].HeaderText == TextLookup.Get(-690283883) & rowCount > 50 & expandAllAsked == false)
        {
            expandAllAsked = true;
            if (MessageBox.Show(TextLookup.Get(-690273015), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
        }
        row = rowCount - 1;
        while (row > -1)
        {
            if (string.Concat(this.grid[2, row].Value) == header)
            {
                ToggleRowDetails(row);
            }
            row = row - 1;
        }
        grid.Visible = true;
        if (header == TextLookup.Get(-690283883))
        {
            grid.Columns[2].HeaderText = TextLookup.Get(-690257168);
        }
        else
        {
            grid.Columns[2].HeaderText = TextLookup.Get(-690283883);
        }
    }

    private void BtnMore_Click(System.Object sender, EventArgs e)
    {
        if (this.mode == 5)
        {
            LoadRecords();
            return;
        }
        LoadOrders();
    }

    private void BtnSite_Click(System.Object sender, EventArgs e)
    {
        ShowSiteList();
    }

    private void ShowSiteList()
    {
        cboSite.Items.Clear();
        int index = 0;
        while (index < AppData.SiteNames.Count)
        {
            cboSite.Items.Add(AppData.SiteNames[index]);
            index = index + 1;
        }
        if (cboSite.Items.Count > 1)
        {
            cboSite.DroppedDown = true;
        }
    }

    private void CboSite_SelectionChangeCommitted(System.Object sender, EventArgs e)
    {
        AppData.SetSiteButtonText(btnSite, cboSite.Text);
        this.siteId = AppData.SiteIds[cboSite.SelectedIndex];
        cboSite.Visible = false;
        lastId = 999999999;
        BtnMore_Click(null, null);
    }

    private void CboSite_Leave(System.Object sender, EventArgs e)
    {
        cboSite.Visible = false;
    }

    private void BtnPrint_Click(System.Object sender, EventArgs e)
    {
        if (grid.RowCount < 1)
        {
            MessageBox.Show(TextLookup.Get(-690252125));
            return;
        }
        AppData.ShowProgress(this, 1, btnPrint.Location);
        bool menuColumnVisible = grid.Columns[3].Visible;
        bool expandColumnVisible = grid.Columns[2].Visible;
        grid.Columns[3].Visible = false;
        grid.Columns[2].Visible = false;
        AppData.PrintGrid(grid, string.Empty, string.Empty);
        grid.Columns[3].Visible = menuColumnVisible;
        grid.Columns[2].Visible = expandColumnVisible;
        AppData.ShowProgress(this, 1, btnPrint.Location);
    }

    private void BtnRefresh_Click(System.Object sender, EventArgs e)
    {
        LoadTimer_Tick(null, null);
    }
}
