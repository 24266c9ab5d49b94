/*
 * Shows the multi-level line structure of one part in a grid and, when a production job is
 * attached, books stock changes for that job. After Load, a one-shot timer may first read the job
 * row, and then FillForm reads the part row and expands child lines pass by pass from the
 * database. Each child's quantity is scaled by its parent's scaled quantity, and a cost total is
 * summed along the way. ApplyColumnVisibility decides which columns appear on screen and in
 * exports, using two parallel checkbox sets whose Y/N states are stored through AppData settings.
 * A summary mode merges rows per item. The booking panel calls ReserveComponents,
 * ConsumeComponents or BookProduction, and each walks the current grid rows inside one database
 * transaction, so what they write depends on the rows the grid holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

public sealed class OrderGridControl : UserControl
{

    /// <summary>
    /// Container for the non-visual parts: both timers, both context menus and the tooltip are
    /// created with it, so Dispose releases them with the control.
    /// </summary>
    private IContainer components;

    private DataGridView dataGridView1;

    /// <summary>
    /// One-shot timer for the first data load. Load enables it and its Tick handler disables itself
    /// first, so the grid is filled once after the control is shown rather than inside Load.
    /// </summary>
    private Timer timer1;

    private Button button_cancel;

    private Button button_export;

    private Button button_refresh;

    private TextBox textBox_totalCJ_;

    private Label label_totalCJ_;

    private Button button_print;

    private TextBox textBox2;

    private TextBox textBox1;

    private TextBox textBox4;

    private Label label1;

    private Button button_mail;

    private Button button_notBulk;

    private Button button_lock;

    private Panel panel_lockThisNote;

    private Label label2;

    private RadioButton radioButton2;

    private Label label3;

    private Label label4;

    private Label label5;

    private RadioButton radioButton3;

    private RadioButton radioButton1;

    private Button button_close;

    private Panel panel_conceptWaarschuwing;

    private Button button9;

    private Panel panel1;

    private Panel panel3;

    private CheckBox checkBox10;

    private CheckBox checkBox9;

    private CheckBox checkBox8;

    private Label label6;

    private Button button_ListOfColumns;

    private CheckBox checkBox7;

    private TextBox textBox8;

    private CheckBox checkBox6;

    private CheckBox checkBox5;

    private CheckBox checkBox4;

    private Label label7;

    private Label label8;

    private Label label9;

    private Label label10;

    private ContextMenuStrip contextMenuStrip1;

    private ToolStripMenuItem toolStripMenuItem3;

    private ToolStripMenuItem toolStripMenuItem4;

    private ContextMenuStrip printContext;

    private ToolStripMenuItem TsiPrintPlus;

    private ToolStripMenuItem TsiSave2Excel;

    private ToolStripMenuItem TsiSend2Mail;

    private ToolStripMenuItem TsiSingleLevel;

    private ToolStripMenuItem TsiMultiLevel;

    private ToolStripMenuItem TsiColumns;

    private ToolStripSeparator TssPrintList1;

    private ToolStripSeparator TssPrintList2;

    private ToolStripSeparator TssPrintList3;

    private TextBox textBoxNaam;

    private ToolTip toolTip1;

    private CheckBox checkBox3;

    private CheckBox checkBox1;

    private CheckBox checkBox2;

    private CheckBox checkBox12;

    private Button button8;

    private CheckBox checkBox11;

    private CheckBox checkBox13;

    private CheckBox checkBox15;

    private CheckBox checkBox18;

    private CheckBox checkBox19;

    private CheckBox checkBox20;

    private CheckBox checkBox21;

    private CheckBox checkBox22;

    private CheckBox checkBox23;

    private CheckBox checkBox24;

    private CheckBox checkBox25;

    private Label label11;

    private Label label13;

    private CheckBox checkBox16;

    private CheckBox checkBox17;

    private CheckBox checkBox26;

    private CheckBox checkBox27;

    private Button button1;

    private Button button2;

    private Panel panel_bulkActions;

    private Button button3;

    private Button button4;

    private Label label_BulkActionIndicator;

    private DropdownSelectorControl voorraadPlaatsStrook1;

    private Panel title_panel1;

    private PictureBox pictureBox1;

    private Label label12;

    private Panel panel_quantities;

    private Label label_otherQty;

    private TextBox textBox_producedQty;

    private Label label_producedQty;

    private TextBox textBox_otherQty;

    private Label label_orderQty;

    private TextBox textBox_orderQty;

    private Label label_newOtherQty;

    private TextBox textBox_newOtherQty;

    private Label label_newProducedQty;

    private TextBox textBox_newProducedQty;

    private Label label_current;

    private Panel panel_current;

    private Label label_previous;

    private Panel panel_previous;

    private CheckBox checkBox28;

    private CheckBox checkBox29;

    private ToolStripMenuItem TsiRecordsView;

    private ToolStripMenuItem TsiPrintOption;

    private CheckBox checkBox30;

    private CheckBox checkBox31;

    private CheckBox checkBox32;

    private CheckBox checkBox33;

    private CheckBox checkBox34;

    private CheckBox checkBox35;

    /// <summary>
    /// Debounce timer (1000 ms) for saving the column order. Each display-index change enables it,
    /// and its tick saves once.
    /// </summary>
    private Timer timer2;

    /// <summary>
    /// True for the multi-level view. timer1_Tick sets it to true when there is no job,
    /// LoadProductionOrder reads it from the job row, and the level menu items switch it.
    /// timer1_Tick passes it to FillForm and ReserveComponents reads it.
    /// </summary>
    private bool expandSubAssemblies;

    /// <summary>
    /// Set by FillForm as soon as any child line qualifies as a sub-assembly. No statement in this
    /// class sets it back to false, so it carries over into later refills. It drives the caption,
    /// the level column and the hiding of level menu items.
    /// </summary>
    private bool hasSubAssemblies;

    /// <summary>
    /// Designer size of the booking panel, captured in Load before any animation.
    /// button_close_Click shrinks the panel down to button size, and ShowProductionPanel restores
    /// it from this value.
    /// </summary>
    private Size panelConceptSize;

    /// <summary>
    /// Item id of the root row. GetTotalAmount returns 0 without touching the database while this
    /// is below 1.
    /// </summary>
    private int partId;

    /// <summary>
    /// Production job id. A value above 0 puts timer1_Tick into job mode: it loads the job and may
    /// open the booking panel.
    /// </summary>
    private int jobId;

    /// <summary>
    /// Job progress as used by the booking code: 0 is untouched, 1 after reservation, 2 after
    /// consumption or a partial booking, 3 once produced plus other quantities reach the job
    /// quantity.
    /// </summary>
    private int jobStatus;

    /// <summary>
    /// Set by GetTotalAmount so FillForm skips the caption text and the depth-limit message when
    /// only the total is wanted.
    /// </summary>
    private bool totalOnly;

    /// <summary>
    /// Navigation button captured at construction. ShowAndRefresh clicks it to let the host reload.
    /// </summary>
    private Button externalRefreshButton;

    /// <summary>
    /// Guards LoadAttachmentIcons so the attachment query runs at most once per grid fill. FillForm
    /// and the refresh button clear it.
    /// </summary>
    private bool attachmentsLoaded;

    /// <summary>
    /// Only one attachment panel exists at a time. A new icon click disposes the previous one
    /// before creating another.
    /// </summary>
    private AttachmentPanel attachmentPanel;

    /// <summary>
    /// FillForm clears this, then sets it whenever a child sub-assembly is marked for expansion in
    /// explode mode. While true, SetColumnsSortable is called with false, so user sorting cannot
    /// scramble the parent-child row order.
    /// </summary>
    private bool hasPendingExpansion = true;

    /// <summary>
    /// Stock site used by the child query and by every stock statement. It defaults to 1;
    /// LoadProductionOrder replaces it from the job row and clamps it to 1..6.
    /// </summary>
    private int siteId = 1;

    /// <summary>
    /// Application caption read at construction. It is restored when the control closes itself
    /// through the cancel button.
    /// </summary>
    private string previousCaption = AppData.GetCaption();

    /// <summary>
    /// Header text of the last clicked column header. The summary toggle resets it to empty.
    /// </summary>
    private string clickedHeader = string.Empty;

    /// <summary>
    /// Job label from the job row, empty without a job. It is shown in textBoxNaam and written into
    /// export headers and stock log statements.
    /// </summary>
    private string jobLabel = string.Empty;

    /// <summary>
    /// Multiplier for the root row: FillForm seeds the root's scaled quantity with it, so every
    /// child quantity is scaled by it. The refresh button enforces a minimum of 1.
    /// </summary>
    private int jobQuantity = 1;

    public int currentIndex = -1;

    /// <summary>
    /// Item ids that have attachments, as read by the last LoadAttachmentIcons query. It is matched
    /// against grid column 0.
    /// </summary>
    private List<int> attachedParts = new List<int>();

    /// <summary>
    /// Default constructor: keeps siteId at 1 until a job row replaces it.
    /// </summary>
    public OrderGridControl()
    {
        InitializeComponent();
        // The navigation button is read at construction time, so ShowAndRefresh clicks the button
        // that was current when this control was created.
        externalRefreshButton = AppData.CurrentNavButton;
    }

    public OrderGridControl(int siteId)
    {
        // Site is stored before the designer code runs. For a job, LoadProductionOrder overwrites
        // it later with the job's site.
        this.siteId = siteId;
        InitializeComponent();
        externalRefreshButton = AppData.CurrentNavButton;
    }

    /// <summary>
    /// Releases the component container (timers, menus, tooltip) when disposing, then lets
    /// UserControl dispose child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. It builds the grid; the booking panel, where panel_lockThisNote wraps
    /// panel_conceptWaarschuwing with the three radio buttons and the quantities panel; the column
    /// chooser panel1 with its paired checkboxes in panel3; the side button strip; and the two
    /// context menus, and it wires their events. Control names and texts come from TextLookup.
    /// Layout is suspended while children are added and resumed at the end, so positions are
    /// computed once.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(OrderGridControl));
        dataGridView1 = new DataGridView();
        timer1 = new Timer(components);
        textBox_totalCJ_ = new TextBox();
        label_totalCJ_ = new Label();
        textBox2 = new TextBox();
        textBox1 = new TextBox();
        textBox4 = new TextBox();
        label1 = new Label();
        button_lock = new Button();
        panel_lockThisNote = new Panel();
        panel_conceptWaarschuwing = new Panel();
        panel_quantities = new Panel();
        label_current = new Label();
        panel_current = new Panel();
        textBox_newOtherQty = new TextBox();
        textBox_newProducedQty = new TextBox();
        label_newProducedQty = new Label();
        label_newOtherQty = new Label();
        label_previous = new Label();
        panel_previous = new Panel();
        label_producedQty = new Label();
        textBox_producedQty = new TextBox();
        label_otherQty = new Label();
        textBox_otherQty = new TextBox();
        label_orderQty = new Label();
        textBox_orderQty = new TextBox();
        button2 = new Button();
        panel_bulkActions = new Panel();
        button3 = new Button();
        button4 = new Button();
        label_BulkActionIndicator = new Label();
        voorraadPlaatsStrook1 = new DropdownSelectorControl();
        label12 = new Label();
        label2 = new Label();
        label3 = new Label();
        label4 = new Label();
        radioButton2 = new RadioButton();
        radioButton3 = new RadioButton();
        radioButton1 = new RadioButton();
        label5 = new Label();
        button_close = new Button();
        panel1 = new Panel();
        panel3 = new Panel();
        checkBox32 = new CheckBox();
        checkBox33 = new CheckBox();
        checkBox34 = new CheckBox();
        checkBox35 = new CheckBox();
        checkBox30 = new CheckBox();
        checkBox31 = new CheckBox();
        checkBox28 = new CheckBox();
        checkBox29 = new CheckBox();
        button8 = new Button();
        button1 = new Button();
        checkBox26 = new CheckBox();
        checkBox27 = new CheckBox();
        checkBox16 = new CheckBox();
        button_ListOfColumns = new Button();
        checkBox17 = new CheckBox();
        checkBox11 = new CheckBox();
        checkBox13 = new CheckBox();
        checkBox15 = new CheckBox();
        checkBox18 = new CheckBox();
        checkBox19 = new CheckBox();
        checkBox20 = new CheckBox();
        checkBox21 = new CheckBox();
        checkBox22 = new CheckBox();
        checkBox23 = new CheckBox();
        checkBox24 = new CheckBox();
        checkBox25 = new CheckBox();
        label11 = new Label();
        label13 = new Label();
        checkBox12 = new CheckBox();
        checkBox3 = new CheckBox();
        checkBox1 = new CheckBox();
        checkBox2 = new CheckBox();
        checkBox5 = new CheckBox();
        checkBox4 = new CheckBox();
        checkBox6 = new CheckBox();
        checkBox7 = new CheckBox();
        checkBox10 = new CheckBox();
        checkBox9 = new CheckBox();
        checkBox8 = new CheckBox();
        label6 = new Label();
        textBox8 = new TextBox();
        label7 = new Label();
        label8 = new Label();
        label9 = new Label();
        label10 = new Label();
        contextMenuStrip1 = new ContextMenuStrip(components);
        toolStripMenuItem3 = new ToolStripMenuItem();
        toolStripMenuItem4 = new ToolStripMenuItem();
        printContext = new ContextMenuStrip(components);
        TsiPrintPlus = new ToolStripMenuItem();
        TsiRecordsView = new ToolStripMenuItem();
        TssPrintList1 = new ToolStripSeparator();
        TsiSave2Excel = new ToolStripMenuItem();
        TsiSend2Mail = new ToolStripMenuItem();
        TsiPrintOption = new ToolStripMenuItem();
        TssPrintList2 = new ToolStripSeparator();
        TsiSingleLevel = new ToolStripMenuItem();
        TsiMultiLevel = new ToolStripMenuItem();
        TssPrintList3 = new ToolStripSeparator();
        TsiColumns = new ToolStripMenuItem();
        textBoxNaam = new TextBox();
        toolTip1 = new ToolTip(components);
        button_refresh = new Button();
        button_print = new Button();
        button_mail = new Button();
        button_notBulk = new Button();
        button_export = new Button();
        button_cancel = new Button();
        title_panel1 = new Panel();
        button9 = new Button();
        pictureBox1 = new PictureBox();
        timer2 = new Timer(components);
        ((ISupportInitialize)dataGridView1).BeginInit();
        panel_lockThisNote.SuspendLayout();
        panel_conceptWaarschuwing.SuspendLayout();
        panel_quantities.SuspendLayout();
        panel_current.SuspendLayout();
        panel_previous.SuspendLayout();
        panel_bulkActions.SuspendLayout();
        panel1.SuspendLayout();
        panel3.SuspendLayout();
        contextMenuStrip1.SuspendLayout();
        printContext.SuspendLayout();
        title_panel1.SuspendLayout();
        ((ISupportInitialize)pictureBox1).BeginInit();
        SuspendLayout();
        //dataGridView1
        dataGridView1.AllowUserToAddRows = false;
        dataGridView1.AllowUserToDeleteRows = false;
        dataGridView1.AllowUserToOrderColumns = true;
        dataGridView1.AllowUserToResizeRows = false;
        dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dataGridView1.BackgroundColor = Color.White;
        dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridView1.EnableHeadersVisualStyles = false;
        dataGridView1.Location = new Point(10, 72);
        dataGridView1.Name = TextLookup.Get(-690278602);
        dataGridView1.ReadOnly = true;
        dataGridView1.RowHeadersVisible = false;
        dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
        dataGridView1.ShowCellToolTips = false;
        dataGridView1.Size = new Size(837, 590);
        dataGridView1.TabIndex = 2;
        dataGridView1.CellClick += new DataGridViewCellEventHandler(dataGridView1_CellClick);
        dataGridView1.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(dataGridView1_ColumnDisplayIndexChanged);
        dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
        dataGridView1.ColumnWidthChanged += new DataGridViewColumnEventHandler(dataGridView1_ColumnWidthChanged);
        //timer1
        timer1.Tick += new EventHandler(timer1_Tick);
        //textBox_totalCJ_
        textBox_totalCJ_.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        textBox_totalCJ_.BackColor = Color.White;
        textBox_totalCJ_.Enabled = false;
        textBox_totalCJ_.Location = new Point(850, 642);
        textBox_totalCJ_.Name = TextLookup.Get(-690278616);
        textBox_totalCJ_.ReadOnly = true;
        textBox_totalCJ_.Size = new Size(61, 20);
        textBox_totalCJ_.TabIndex = 12;
        textBox_totalCJ_.TextAlign = HorizontalAlignment.Right;
        //label_totalCJ_
        label_totalCJ_.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        label_totalCJ_.AutoSize = true;
        label_totalCJ_.Location = new Point(847, 626);
        label_totalCJ_.Name = TextLookup.Get(-690244665);
        label_totalCJ_.Size = new Size(55, 13);
        label_totalCJ_.TabIndex = 13;
        label_totalCJ_.Text = TextLookup.Get(-690278635);
        //textBox2
        textBox2.BackColor = Color.White;
        textBox2.Enabled = false;
        textBox2.ForeColor = Color.Black;
        textBox2.Location = new Point(10, 50);
        textBox2.Name = TextLookup.Get(-690278652);
        textBox2.ReadOnly = true;
        textBox2.Size = new Size(226, 20);
        textBox2.TabIndex = 19;
        //textBox1
        textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        textBox1.BackColor = Color.White;
        textBox1.Enabled = false;
        textBox1.ForeColor = Color.Black;
        textBox1.Location = new Point(371, 50);
        textBox1.Name = TextLookup.Get(-690278545);
        textBox1.ReadOnly = true;
        textBox1.Size = new Size(476, 20);
        textBox1.TabIndex = 20;
        //textBox4
        textBox4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        textBox4.BackColor = Color.White;
        textBox4.Location = new Point(853, 50);
        textBox4.Name = TextLookup.Get(-690278567);
        textBox4.Size = new Size(52, 20);
        textBox4.TabIndex = 21;
        textBox4.TextAlign = HorizontalAlignment.Center;
        //label1
        label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label1.AutoSize = true;
        label1.Location = new Point(850, 34);
        label1.Name = TextLookup.Get(-690246585);
        label1.Size = new Size(23, 13);
        label1.TabIndex = 24;
        label1.Text = TextLookup.Get(-690251934);
        //button_lock
        button_lock.Enabled = false;
        button_lock.ForeColor = Color.Black;
        button_lock.Location = new Point(405, 273);
        button_lock.Name = TextLookup.Get(-690281560);
        button_lock.Size = new Size(76, 26);
        button_lock.TabIndex = 2;
        button_lock.Text = TextLookup.Get(-690235051);
        button_lock.UseVisualStyleBackColor = true;
        button_lock.Click += new EventHandler(button_lock_Click);
        //panel_lockThisNote
        panel_lockThisNote.Anchor = AnchorStyles.None;
        panel_lockThisNote.BackColor = Color.FromArgb(69, 130, 199);
        panel_lockThisNote.BorderStyle = BorderStyle.FixedSingle;
        panel_lockThisNote.Controls.Add(panel_conceptWaarschuwing);
        panel_lockThisNote.Controls.Add(label5);
        panel_lockThisNote.Controls.Add(button_close);
        panel_lockThisNote.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        panel_lockThisNote.Location = new Point(67, 202);
        panel_lockThisNote.Name = TextLookup.Get(-690278583);
        panel_lockThisNote.Size = new Size(517, 331);
        panel_lockThisNote.TabIndex = 27;
        panel_lockThisNote.Visible = false;
        //panel_conceptWaarschuwing
        panel_conceptWaarschuwing.BackColor = Color.FromArgb(230, 230, 230);
        panel_conceptWaarschuwing.BorderStyle = BorderStyle.FixedSingle;
        panel_conceptWaarschuwing.Controls.Add(button_lock);
        panel_conceptWaarschuwing.Controls.Add(panel_quantities);
        panel_conceptWaarschuwing.Controls.Add(button2);
        panel_conceptWaarschuwing.Controls.Add(panel_bulkActions);
        panel_conceptWaarschuwing.Controls.Add(label12);
        panel_conceptWaarschuwing.Controls.Add(label2);
        panel_conceptWaarschuwing.Controls.Add(label3);
        panel_conceptWaarschuwing.Controls.Add(label4);
        panel_conceptWaarschuwing.Controls.Add(radioButton2);
        panel_conceptWaarschuwing.Controls.Add(radioButton3);
        panel_conceptWaarschuwing.Controls.Add(radioButton1);
        panel_conceptWaarschuwing.Location = new Point(3, 17);
        panel_conceptWaarschuwing.Name = TextLookup.Get(-690248252);
        panel_conceptWaarschuwing.Size = new Size(508, 309);
        panel_conceptWaarschuwing.TabIndex = 27;
        //panel_quantities
        panel_quantities.BorderStyle = BorderStyle.FixedSingle;
        panel_quantities.Controls.Add(label_current);
        panel_quantities.Controls.Add(panel_current);
        panel_quantities.Controls.Add(label_previous);
        panel_quantities.Controls.Add(panel_previous);
        panel_quantities.Controls.Add(label_orderQty);
        panel_quantities.Controls.Add(textBox_orderQty);
        panel_quantities.Location = new Point(226, 63);
        panel_quantities.Name = TextLookup.Get(-690278475);
        panel_quantities.Size = new Size(197, 215);
        panel_quantities.TabIndex = 121;
        panel_quantities.Visible = false;
        //label_current
        label_current.AutoSize = true;
        label_current.Location = new Point(30, 125);
        label_current.Name = TextLookup.Get(-690236219);
        label_current.Size = new Size(46, 13);
        label_current.TabIndex = 12;
        label_current.Text = TextLookup.Get(-690278498);
        //panel_current
        panel_current.BorderStyle = BorderStyle.FixedSingle;
        panel_current.Controls.Add(textBox_newOtherQty);
        panel_current.Controls.Add(textBox_newProducedQty);
        panel_current.Controls.Add(label_newProducedQty);
        panel_current.Controls.Add(label_newOtherQty);
        panel_current.Location = new Point(25, 132);
        panel_current.Name = TextLookup.Get(-690278511);
        panel_current.Size = new Size(155, 72);
        panel_current.TabIndex = 11;
        //textBox_newOtherQty
        textBox_newOtherQty.Location = new Point(84, 14);
        textBox_newOtherQty.Name = TextLookup.Get(-690278524);
        textBox_newOtherQty.Size = new Size(60, 20);
        textBox_newOtherQty.TabIndex = 8;
        //textBox_newProducedQty
        textBox_newProducedQty.Location = new Point(84, 38);
        textBox_newProducedQty.Name = TextLookup.Get(-690278415);
        textBox_newProducedQty.Size = new Size(60, 20);
        textBox_newProducedQty.TabIndex = 6;
        //label_newProducedQty
        label_newProducedQty.Location = new Point(3, 38);
        label_newProducedQty.Name = TextLookup.Get(-690236309);
        label_newProducedQty.Size = new Size(75, 20);
        label_newProducedQty.TabIndex = 7;
        label_newProducedQty.Text = TextLookup.Get(-690278434);
        label_newProducedQty.TextAlign = ContentAlignment.MiddleRight;
        //label_newOtherQty
        label_newOtherQty.Location = new Point(-22, 14);
        label_newOtherQty.Name = TextLookup.Get(-690236228);
        label_newOtherQty.Size = new Size(100, 20);
        label_newOtherQty.TabIndex = 9;
        label_newOtherQty.Text = TextLookup.Get(-690278453);
        label_newOtherQty.TextAlign = ContentAlignment.MiddleRight;
        //label_previous
        label_previous.AutoSize = true;
        label_previous.Location = new Point(30, 36);
        label_previous.Name = TextLookup.Get(-690236262);
        label_previous.Size = new Size(33, 13);
        label_previous.TabIndex = 6;
        label_previous.Text = TextLookup.Get(-690251988);
        //panel_previous
        panel_previous.BorderStyle = BorderStyle.FixedSingle;
        panel_previous.Controls.Add(label_producedQty);
        panel_previous.Controls.Add(textBox_producedQty);
        panel_previous.Controls.Add(label_otherQty);
        panel_previous.Controls.Add(textBox_otherQty);
        panel_previous.Location = new Point(25, 43);
        panel_previous.Name = TextLookup.Get(-690244956);
        panel_previous.Size = new Size(155, 71);
        panel_previous.TabIndex = 10;
        //label_producedQty
        label_producedQty.Location = new Point(19, 36);
        label_producedQty.Name = TextLookup.Get(-690246496);
        label_producedQty.Size = new Size(59, 20);
        label_producedQty.TabIndex = 3;
        label_producedQty.Text = TextLookup.Get(-690245273);
        label_producedQty.TextAlign = ContentAlignment.MiddleRight;
        //textBox_producedQty
        textBox_producedQty.Enabled = false;
        textBox_producedQty.Location = new Point(84, 38);
        textBox_producedQty.Name = TextLookup.Get(-690279362);
        textBox_producedQty.Size = new Size(60, 20);
        textBox_producedQty.TabIndex = 4;
        //label_otherQty
        label_otherQty.Location = new Point(16, 14);
        label_otherQty.Name = TextLookup.Get(-690246224);
        label_otherQty.Size = new Size(62, 20);
        label_otherQty.TabIndex = 5;
        label_otherQty.Text = TextLookup.Get(-690250009);
        label_otherQty.TextAlign = ContentAlignment.MiddleRight;
        //textBox_otherQty
        textBox_otherQty.Enabled = false;
        textBox_otherQty.Location = new Point(84, 14);
        textBox_otherQty.Name = TextLookup.Get(-690279380);
        textBox_otherQty.Size = new Size(60, 20);
        textBox_otherQty.TabIndex = 2;
        //label_orderQty
        label_orderQty.Location = new Point(30, 10);
        label_orderQty.Name = TextLookup.Get(-690245684);
        label_orderQty.Size = new Size(74, 20);
        label_orderQty.TabIndex = 1;
        label_orderQty.Text = TextLookup.Get(-690279398);
        label_orderQty.TextAlign = ContentAlignment.MiddleRight;
        //textBox_orderQty
        textBox_orderQty.Enabled = false;
        textBox_orderQty.Location = new Point(110, 10);
        textBox_orderQty.Name = TextLookup.Get(-690279415);
        textBox_orderQty.Size = new Size(60, 20);
        textBox_orderQty.TabIndex = 0;
        //button2
        button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        button2.AutoSize = true;
        button2.BackColor = Color.White;
        button2.Enabled = false;
        button2.ForeColor = Color.Black;
        button2.Image = ImageResources.SiteImage();
        button2.ImageAlign = ContentAlignment.BottomLeft;
        button2.Location = new Point(3, 277);
        button2.Name = TextLookup.Get(-690243997);
        button2.Size = new Size(88, 31);
        button2.TabIndex = 120;
        button2.TextAlign = ContentAlignment.MiddleRight;
        button2.UseVisualStyleBackColor = false;
        button2.Visible = false;
        //panel_bulkActions
        panel_bulkActions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        panel_bulkActions.BackColor = SystemColors.Control;
        panel_bulkActions.BorderStyle = BorderStyle.FixedSingle;
        panel_bulkActions.Controls.Add(button3);
        panel_bulkActions.Controls.Add(button4);
        panel_bulkActions.Controls.Add(label_BulkActionIndicator);
        panel_bulkActions.Controls.Add(voorraadPlaatsStrook1);
        panel_bulkActions.Location = new Point(131, 230);
        panel_bulkActions.Name = TextLookup.Get(-690234923);
        panel_bulkActions.Size = new Size(237, 85);
        panel_bulkActions.TabIndex = 119;
        panel_bulkActions.Visible = false;
        //button3
        button3.ForeColor = Color.Black;
        button3.Location = new Point(137, 50);
        button3.Name = TextLookup.Get(-690279304);
        button3.Size = new Size(55, 24);
        button3.TabIndex = 122;
        button3.Text = TextLookup.Get(-690279330);
        button3.UseVisualStyleBackColor = true;
        //button4
        button4.ForeColor = Color.Black;
        button4.Location = new Point(196, 50);
        button4.Name = TextLookup.Get(-690234943);
        button4.Size = new Size(36, 24);
        button4.TabIndex = 121;
        button4.Text = TextLookup.Get(-690235051);
        button4.UseVisualStyleBackColor = true;
        //label_BulkActionIndicator
        label_BulkActionIndicator.AutoSize = true;
        label_BulkActionIndicator.ForeColor = Color.Black;
        label_BulkActionIndicator.Location = new Point(2, 5);
        label_BulkActionIndicator.Name = TextLookup.Get(-690279343);
        label_BulkActionIndicator.Size = new Size(86, 13);
        label_BulkActionIndicator.TabIndex = 120;
        label_BulkActionIndicator.Text = TextLookup.Get(-690279239);
        //voorraadPlaatsStrook1
        voorraadPlaatsStrook1.SetDroppedDown(false);
        voorraadPlaatsStrook1.SetFitWidth(true);
        voorraadPlaatsStrook1.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        voorraadPlaatsStrook1.ForeColor = Color.Black;
        voorraadPlaatsStrook1.SelectIndex(-1);
        voorraadPlaatsStrook1.Location = new Point(4, 21);
        voorraadPlaatsStrook1.Margin = new Padding(4);
        voorraadPlaatsStrook1.MaximumSize = new Size(534, 22);
        voorraadPlaatsStrook1.MinimumSize = new Size(54, 22);
        voorraadPlaatsStrook1.Name = TextLookup.Get(-690233847);
        voorraadPlaatsStrook1.Size = new Size(228, 22);
        voorraadPlaatsStrook1.TabIndex = 119;
        //label12
        label12.ForeColor = Color.White;
        label12.Location = new Point(50, 8);
        label12.Name = TextLookup.Get(-690279262);
        label12.Size = new Size(431, 15);
        label12.TabIndex = 12;
        label12.Text = TextLookup.Get(-690244765);
        label12.Visible = false;
        //label2
        label2.BorderStyle = BorderStyle.FixedSingle;
        label2.ForeColor = Color.Black;
        label2.Location = new Point(50, 226);
        label2.Name = TextLookup.Get(-690279280);
        label2.Size = new Size(431, 39);
        label2.TabIndex = 11;
        label2.Text = TextLookup.Get(-690279176);
        //label3
        label3.BorderStyle = BorderStyle.FixedSingle;
        label3.ForeColor = Color.Black;
        label3.Location = new Point(50, 161);
        label3.Name = TextLookup.Get(-690279048);
        label3.Size = new Size(431, 40);
        label3.TabIndex = 9;
        label3.Text = TextLookup.Get(-690279067);
        //label4
        label4.BorderStyle = BorderStyle.FixedSingle;
        label4.ForeColor = Color.Black;
        label4.Location = new Point(50, 46);
        label4.Name = TextLookup.Get(-690279032);
        label4.Size = new Size(431, 88);
        label4.TabIndex = 8;
        label4.Text = resources.GetString(TextLookup.Get(-690278926));
        //radioButton2
        radioButton2.AutoSize = true;
        radioButton2.ForeColor = Color.Black;
        radioButton2.Location = new Point(29, 206);
        radioButton2.Name = TextLookup.Get(-690278953);
        radioButton2.Size = new Size(269, 17);
        radioButton2.TabIndex = 10;
        radioButton2.TabStop = true;
        radioButton2.Text = TextLookup.Get(-690278973);
        radioButton2.UseVisualStyleBackColor = true;
        radioButton2.Click += new EventHandler(radioButton_Click);
        //radioButton3
        radioButton3.AutoSize = true;
        radioButton3.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        radioButton3.ForeColor = Color.Black;
        radioButton3.Location = new Point(29, 141);
        radioButton3.Name = TextLookup.Get(-690286071);
        radioButton3.Size = new Size(150, 17);
        radioButton3.TabIndex = 6;
        radioButton3.TabStop = true;
        radioButton3.Text = TextLookup.Get(-690285958);
        radioButton3.UseVisualStyleBackColor = true;
        radioButton3.Click += new EventHandler(radioButton_Click);
        //radioButton1
        radioButton1.AutoSize = true;
        radioButton1.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        radioButton1.ForeColor = Color.Black;
        radioButton1.Location = new Point(29, 26);
        radioButton1.Name = TextLookup.Get(-690285991);
        radioButton1.Size = new Size(165, 17);
        radioButton1.TabIndex = 5;
        radioButton1.TabStop = true;
        radioButton1.Text = TextLookup.Get(-690286009);
        radioButton1.UseVisualStyleBackColor = true;
        radioButton1.Click += new EventHandler(radioButton_Click);
        //label5
        label5.AutoSize = true;
        label5.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        label5.ForeColor = Color.White;
        label5.Location = new Point(3, 1);
        label5.Name = TextLookup.Get(-690244719);
        label5.Size = new Size(137, 13);
        label5.TabIndex = 7;
        label5.Text = TextLookup.Get(-690285919);
        //button_close
        button_close.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        button_close.ForeColor = Color.White;
        button_close.Location = new Point(467, -11);
        button_close.Name = TextLookup.Get(-690285828);
        button_close.Size = new Size(44, 29);
        button_close.TabIndex = 3;
        button_close.Text = TextLookup.Get(-690244803);
        button_close.TextAlign = ContentAlignment.BottomCenter;
        button_close.UseVisualStyleBackColor = false;
        button_close.Click += new EventHandler(button_close_Click);
        //panel1
        panel1.BackColor = Color.FromArgb(69, 130, 199);
        panel1.BorderStyle = BorderStyle.FixedSingle;
        panel1.Controls.Add(panel3);
        panel1.Controls.Add(label6);
        panel1.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        panel1.Location = new Point(604, 34);
        panel1.Name = TextLookup.Get(-690285842);
        panel1.Size = new Size(239, 427);
        panel1.TabIndex = 31;
        panel1.Visible = false;
        //panel3
        panel3.BackColor = Color.FromArgb(230, 230, 230);
        panel3.BorderStyle = BorderStyle.FixedSingle;
        panel3.Controls.Add(checkBox32);
        panel3.Controls.Add(checkBox33);
        panel3.Controls.Add(checkBox34);
        panel3.Controls.Add(checkBox35);
        panel3.Controls.Add(checkBox30);
        panel3.Controls.Add(checkBox31);
        panel3.Controls.Add(checkBox28);
        panel3.Controls.Add(checkBox29);
        panel3.Controls.Add(button8);
        panel3.Controls.Add(button1);
        panel3.Controls.Add(checkBox26);
        panel3.Controls.Add(checkBox27);
        panel3.Controls.Add(checkBox16);
        panel3.Controls.Add(button_ListOfColumns);
        panel3.Controls.Add(checkBox17);
        panel3.Controls.Add(checkBox11);
        panel3.Controls.Add(checkBox13);
        panel3.Controls.Add(checkBox15);
        panel3.Controls.Add(checkBox18);
        panel3.Controls.Add(checkBox19);
        panel3.Controls.Add(checkBox20);
        panel3.Controls.Add(checkBox21);
        panel3.Controls.Add(checkBox22);
        panel3.Controls.Add(checkBox23);
        panel3.Controls.Add(checkBox24);
        panel3.Controls.Add(checkBox25);
        panel3.Controls.Add(label11);
        panel3.Controls.Add(label13);
        panel3.Controls.Add(checkBox12);
        panel3.Controls.Add(checkBox3);
        panel3.Controls.Add(checkBox1);
        panel3.Controls.Add(checkBox2);
        panel3.Controls.Add(checkBox5);
        panel3.Controls.Add(checkBox4);
        panel3.Controls.Add(checkBox6);
        panel3.Controls.Add(checkBox7);
        panel3.Controls.Add(checkBox10);
        panel3.Controls.Add(checkBox9);
        panel3.Controls.Add(checkBox8);
        panel3.Location = new Point(3, 17);
        panel3.Name = TextLookup.Get(-690246050);
        panel3.Size = new Size(231, 406);
        panel3.TabIndex = 27;
        //checkBox32
        checkBox32.AutoSize = true;
        checkBox32.Location = new Point(184, 186);
        checkBox32.Name = TextLookup.Get(-690285864);
        checkBox32.Size = new Size(15, 14);
        checkBox32.TabIndex = 40;
        checkBox32.UseVisualStyleBackColor = true;
        //checkBox33
        checkBox33.AutoSize = true;
        checkBox33.Location = new Point(184, 166);
        checkBox33.Name = TextLookup.Get(-690285885);
        checkBox33.Size = new Size(15, 14);
        checkBox33.TabIndex = 39;
        checkBox33.UseVisualStyleBackColor = true;
        //checkBox34
        checkBox34.CheckAlign = ContentAlignment.MiddleRight;
        checkBox34.Location = new Point(4, 185);
        checkBox34.Name = TextLookup.Get(-690285775);
        checkBox34.Size = new Size(150, 17);
        checkBox34.TabIndex = 38;
        checkBox34.Text = TextLookup.Get(-690285795);
        checkBox34.TextAlign = ContentAlignment.MiddleRight;
        checkBox34.UseVisualStyleBackColor = true;
        checkBox34.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox35
        checkBox35.CheckAlign = ContentAlignment.MiddleRight;
        checkBox35.Location = new Point(51, 165);
        checkBox35.Name = TextLookup.Get(-690285697);
        checkBox35.Size = new Size(103, 17);
        checkBox35.TabIndex = 37;
        checkBox35.Text = TextLookup.Get(-690285714);
        checkBox35.TextAlign = ContentAlignment.MiddleRight;
        checkBox35.UseVisualStyleBackColor = true;
        checkBox35.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox30
        checkBox30.AutoSize = true;
        checkBox30.Enabled = false;
        checkBox30.Location = new Point(184, 46);
        checkBox30.Name = TextLookup.Get(-690285733);
        checkBox30.Size = new Size(15, 14);
        checkBox30.TabIndex = 36;
        checkBox30.UseVisualStyleBackColor = true;
        //checkBox31
        checkBox31.CheckAlign = ContentAlignment.MiddleRight;
        checkBox31.Location = new Point(64, 45);
        checkBox31.Name = TextLookup.Get(-690285753);
        checkBox31.Size = new Size(90, 17);
        checkBox31.TabIndex = 35;
        checkBox31.Text = TextLookup.Get(-690285644);
        checkBox31.TextAlign = ContentAlignment.MiddleRight;
        checkBox31.UseVisualStyleBackColor = true;
        checkBox31.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox28
        checkBox28.AutoSize = true;
        checkBox28.Location = new Point(184, 226);
        checkBox28.Name = TextLookup.Get(-690285656);
        checkBox28.Size = new Size(15, 14);
        checkBox28.TabIndex = 34;
        checkBox28.UseVisualStyleBackColor = true;
        //checkBox29
        checkBox29.CheckAlign = ContentAlignment.MiddleRight;
        checkBox29.Location = new Point(33, 225);
        checkBox29.Name = TextLookup.Get(-690285681);
        checkBox29.Size = new Size(121, 17);
        checkBox29.TabIndex = 33;
        checkBox29.Text = TextLookup.Get(-690285577);
        checkBox29.TextAlign = ContentAlignment.MiddleRight;
        checkBox29.UseVisualStyleBackColor = true;
        //button8
        button8.Location = new Point(64, 364);
        button8.Name = TextLookup.Get(-690244651);
        button8.Size = new Size(43, 25);
        button8.TabIndex = 28;
        button8.Text = TextLookup.Get(-690245006);
        button8.UseVisualStyleBackColor = false;
        button8.Click += new EventHandler(button8_Click);
        //button1
        button1.Location = new Point(118, 364);
        button1.Name = TextLookup.Get(-690285596);
        button1.Size = new Size(60, 25);
        button1.TabIndex = 32;
        button1.Text = TextLookup.Get(-690279330);
        button1.UseVisualStyleBackColor = false;
        button1.Click += new EventHandler(button1_Click);
        //checkBox26
        checkBox26.AutoSize = true;
        checkBox26.Checked = true;
        checkBox26.CheckState = CheckState.Checked;
        checkBox26.Location = new Point(184, 266);
        checkBox26.Name = TextLookup.Get(-690285620);
        checkBox26.Size = new Size(15, 14);
        checkBox26.TabIndex = 31;
        checkBox26.UseVisualStyleBackColor = true;
        //checkBox27
        checkBox27.CheckAlign = ContentAlignment.MiddleRight;
        checkBox27.Checked = true;
        checkBox27.CheckState = CheckState.Checked;
        checkBox27.Location = new Point(33, 265);
        checkBox27.Name = TextLookup.Get(-690286534);
        checkBox27.Size = new Size(121, 17);
        checkBox27.TabIndex = 30;
        checkBox27.Text = TextLookup.Get(-690286551);
        checkBox27.TextAlign = ContentAlignment.MiddleRight;
        checkBox27.UseVisualStyleBackColor = true;
        checkBox27.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox16
        checkBox16.AutoSize = true;
        checkBox16.Location = new Point(139, 390);
        checkBox16.Name = TextLookup.Get(-690286566);
        checkBox16.Size = new Size(15, 14);
        checkBox16.TabIndex = 29;
        checkBox16.UseVisualStyleBackColor = true;
        checkBox16.Visible = false;
        //button_ListOfColumns
        button_ListOfColumns.Location = new Point(184, 364);
        button_ListOfColumns.Name = TextLookup.Get(-690286589);
        button_ListOfColumns.Size = new Size(35, 25);
        button_ListOfColumns.TabIndex = 3;
        button_ListOfColumns.Text = TextLookup.Get(-690235051);
        button_ListOfColumns.UseVisualStyleBackColor = false;
        button_ListOfColumns.Click += new EventHandler(button_ListOfColumns_Click);
        //checkBox17
        checkBox17.AutoSize = true;
        checkBox17.CheckAlign = ContentAlignment.MiddleRight;
        checkBox17.Location = new Point(33, 391);
        checkBox17.Name = TextLookup.Get(-690286484);
        checkBox17.Size = new Size(88, 17);
        checkBox17.TabIndex = 28;
        checkBox17.Text = TextLookup.Get(-690286506);
        checkBox17.UseVisualStyleBackColor = true;
        checkBox17.Visible = false;
        checkBox17.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox11
        checkBox11.AutoSize = true;
        checkBox11.Checked = true;
        checkBox11.CheckState = CheckState.Checked;
        checkBox11.Location = new Point(184, 25);
        checkBox11.Name = TextLookup.Get(-690286526);
        checkBox11.Size = new Size(29, 17);
        checkBox11.TabIndex = 27;
        checkBox11.Text = TextLookup.Get(-690231713);
        checkBox11.UseVisualStyleBackColor = true;
        //checkBox13
        checkBox13.AutoSize = true;
        checkBox13.Location = new Point(184, 66);
        checkBox13.Name = TextLookup.Get(-690286421);
        checkBox13.Size = new Size(15, 14);
        checkBox13.TabIndex = 26;
        checkBox13.UseVisualStyleBackColor = true;
        //checkBox15
        checkBox15.AutoSize = true;
        checkBox15.Checked = true;
        checkBox15.CheckState = CheckState.Checked;
        checkBox15.Location = new Point(184, 106);
        checkBox15.Name = TextLookup.Get(-690286444);
        checkBox15.Size = new Size(15, 14);
        checkBox15.TabIndex = 25;
        checkBox15.UseVisualStyleBackColor = true;
        //checkBox18
        checkBox18.AutoSize = true;
        checkBox18.Location = new Point(184, 326);
        checkBox18.Name = TextLookup.Get(-690286462);
        checkBox18.Size = new Size(15, 14);
        checkBox18.TabIndex = 24;
        checkBox18.UseVisualStyleBackColor = true;
        //checkBox19
        checkBox19.AutoSize = true;
        checkBox19.Checked = true;
        checkBox19.CheckState = CheckState.Checked;
        checkBox19.Location = new Point(184, 246);
        checkBox19.Name = TextLookup.Get(-690286355);
        checkBox19.Size = new Size(15, 14);
        checkBox19.TabIndex = 23;
        checkBox19.UseVisualStyleBackColor = true;
        //checkBox20
        checkBox20.AutoSize = true;
        checkBox20.Location = new Point(184, 306);
        checkBox20.Name = TextLookup.Get(-690286374);
        checkBox20.Size = new Size(15, 14);
        checkBox20.TabIndex = 22;
        checkBox20.UseVisualStyleBackColor = true;
        //checkBox21
        checkBox21.AutoSize = true;
        checkBox21.Location = new Point(184, 286);
        checkBox21.Name = TextLookup.Get(-690286395);
        checkBox21.Size = new Size(15, 14);
        checkBox21.TabIndex = 21;
        checkBox21.UseVisualStyleBackColor = true;
        //checkBox22
        checkBox22.AutoSize = true;
        checkBox22.Location = new Point(184, 146);
        checkBox22.Name = TextLookup.Get(-690286288);
        checkBox22.Size = new Size(15, 14);
        checkBox22.TabIndex = 20;
        checkBox22.UseVisualStyleBackColor = true;
        //checkBox23
        checkBox23.AutoSize = true;
        checkBox23.Location = new Point(184, 126);
        checkBox23.Name = TextLookup.Get(-690286307);
        checkBox23.Size = new Size(15, 14);
        checkBox23.TabIndex = 19;
        checkBox23.UseVisualStyleBackColor = true;
        //checkBox24
        checkBox24.AutoSize = true;
        checkBox24.Checked = true;
        checkBox24.CheckState = CheckState.Checked;
        checkBox24.Location = new Point(184, 86);
        checkBox24.Name = TextLookup.Get(-690286328);
        checkBox24.Size = new Size(15, 14);
        checkBox24.TabIndex = 18;
        checkBox24.UseVisualStyleBackColor = true;
        //checkBox25
        checkBox25.AutoSize = true;
        checkBox25.Location = new Point(184, 206);
        checkBox25.Name = TextLookup.Get(-690286218);
        checkBox25.Size = new Size(15, 14);
        checkBox25.TabIndex = 17;
        checkBox25.UseVisualStyleBackColor = true;
        //label11
        label11.AutoSize = true;
        label11.Location = new Point(182, 4);
        label11.Name = TextLookup.Get(-690245641);
        label11.Size = new Size(28, 13);
        label11.TabIndex = 16;
        label11.Text = TextLookup.Get(-690234536);
        label11.TextAlign = ContentAlignment.TopRight;
        //label13
        label13.AutoSize = true;
        label13.Location = new Point(124, 4);
        label13.Name = TextLookup.Get(-690246460);
        label13.Size = new Size(30, 13);
        label13.TabIndex = 15;
        label13.Text = TextLookup.Get(-690253721);
        label13.TextAlign = ContentAlignment.TopRight;
        //checkBox12
        checkBox12.CheckAlign = ContentAlignment.MiddleRight;
        checkBox12.ImageAlign = ContentAlignment.MiddleRight;
        checkBox12.Location = new Point(33, 205);
        checkBox12.Name = TextLookup.Get(-690286242);
        checkBox12.Size = new Size(121, 17);
        checkBox12.TabIndex = 14;
        checkBox12.Text = TextLookup.Get(-690286265);
        checkBox12.TextAlign = ContentAlignment.MiddleRight;
        checkBox12.UseVisualStyleBackColor = true;
        checkBox12.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox3
        checkBox3.CheckAlign = ContentAlignment.MiddleRight;
        checkBox3.Location = new Point(33, 325);
        checkBox3.Name = TextLookup.Get(-690286155);
        checkBox3.Size = new Size(121, 17);
        checkBox3.TabIndex = 13;
        checkBox3.Text = TextLookup.Get(-690286175);
        checkBox3.TextAlign = ContentAlignment.MiddleRight;
        checkBox3.UseVisualStyleBackColor = true;
        checkBox3.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox1
        checkBox1.CheckAlign = ContentAlignment.MiddleRight;
        checkBox1.Location = new Point(33, 305);
        checkBox1.Name = TextLookup.Get(-690286197);
        checkBox1.Size = new Size(121, 17);
        checkBox1.TabIndex = 12;
        checkBox1.Text = TextLookup.Get(-690286089);
        checkBox1.TextAlign = ContentAlignment.MiddleRight;
        checkBox1.UseVisualStyleBackColor = true;
        checkBox1.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox2
        checkBox2.CheckAlign = ContentAlignment.MiddleRight;
        checkBox2.Location = new Point(33, 285);
        checkBox2.Name = TextLookup.Get(-690286111);
        checkBox2.Size = new Size(121, 17);
        checkBox2.TabIndex = 11;
        checkBox2.Text = TextLookup.Get(-690286131);
        checkBox2.TextAlign = ContentAlignment.MiddleRight;
        checkBox2.UseVisualStyleBackColor = true;
        checkBox2.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox5
        checkBox5.CheckAlign = ContentAlignment.MiddleRight;
        checkBox5.Location = new Point(33, 125);
        checkBox5.Name = TextLookup.Get(-690285001);
        checkBox5.Size = new Size(121, 17);
        checkBox5.TabIndex = 10;
        checkBox5.Text = TextLookup.Get(-690248210);
        checkBox5.TextAlign = ContentAlignment.MiddleRight;
        checkBox5.UseVisualStyleBackColor = true;
        checkBox5.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox4
        checkBox4.CheckAlign = ContentAlignment.MiddleRight;
        checkBox4.Location = new Point(33, 145);
        checkBox4.Name = TextLookup.Get(-690285021);
        checkBox4.Size = new Size(121, 17);
        checkBox4.TabIndex = 9;
        checkBox4.Text = TextLookup.Get(-690285039);
        checkBox4.TextAlign = ContentAlignment.MiddleRight;
        checkBox4.UseVisualStyleBackColor = true;
        checkBox4.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox6
        checkBox6.CheckAlign = ContentAlignment.MiddleRight;
        checkBox6.Checked = true;
        checkBox6.CheckState = CheckState.Checked;
        checkBox6.Location = new Point(33, 105);
        checkBox6.Name = TextLookup.Get(-690284937);
        checkBox6.Size = new Size(121, 17);
        checkBox6.TabIndex = 8;
        checkBox6.Text = TextLookup.Get(-690237665);
        checkBox6.TextAlign = ContentAlignment.MiddleRight;
        checkBox6.UseVisualStyleBackColor = true;
        checkBox6.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox7
        checkBox7.CheckAlign = ContentAlignment.MiddleRight;
        checkBox7.Checked = true;
        checkBox7.CheckState = CheckState.Checked;
        checkBox7.Location = new Point(64, 25);
        checkBox7.Name = TextLookup.Get(-690284954);
        checkBox7.Size = new Size(90, 17);
        checkBox7.TabIndex = 7;
        checkBox7.Text = TextLookup.Get(-690251879);
        checkBox7.TextAlign = ContentAlignment.TopRight;
        checkBox7.UseVisualStyleBackColor = true;
        checkBox7.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox10
        checkBox10.CheckAlign = ContentAlignment.MiddleRight;
        checkBox10.Checked = true;
        checkBox10.CheckState = CheckState.Checked;
        checkBox10.Location = new Point(33, 245);
        checkBox10.Name = TextLookup.Get(-690284976);
        checkBox10.Size = new Size(121, 17);
        checkBox10.TabIndex = 6;
        checkBox10.Text = TextLookup.Get(-690251894);
        checkBox10.TextAlign = ContentAlignment.MiddleRight;
        checkBox10.UseVisualStyleBackColor = true;
        checkBox10.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox9
        checkBox9.CheckAlign = ContentAlignment.MiddleRight;
        checkBox9.Checked = true;
        checkBox9.CheckState = CheckState.Checked;
        checkBox9.Location = new Point(51, 85);
        checkBox9.Name = TextLookup.Get(-690284866);
        checkBox9.Size = new Size(103, 17);
        checkBox9.TabIndex = 5;
        checkBox9.Text = TextLookup.Get(-690284883);
        checkBox9.TextAlign = ContentAlignment.MiddleRight;
        checkBox9.UseVisualStyleBackColor = true;
        checkBox9.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //checkBox8
        checkBox8.CheckAlign = ContentAlignment.MiddleRight;
        checkBox8.Location = new Point(33, 65);
        checkBox8.Name = TextLookup.Get(-690284904);
        checkBox8.Size = new Size(121, 17);
        checkBox8.TabIndex = 4;
        checkBox8.Text = TextLookup.Get(-690250954);
        checkBox8.TextAlign = ContentAlignment.MiddleRight;
        checkBox8.UseVisualStyleBackColor = true;
        checkBox8.CheckedChanged += new EventHandler(columnCheckBox_CheckedChanged);
        //label6
        label6.AutoSize = true;
        label6.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        label6.ForeColor = Color.White;
        label6.Location = new Point(3, 1);
        label6.Name = TextLookup.Get(-690246407);
        label6.Size = new Size(110, 13);
        label6.TabIndex = 7;
        label6.Text = TextLookup.Get(-690284926);
        //textBox8
        textBox8.BackColor = Color.White;
        textBox8.Enabled = false;
        textBox8.ForeColor = Color.Black;
        textBox8.Location = new Point(248, 50);
        textBox8.Name = TextLookup.Get(-690284824);
        textBox8.ReadOnly = true;
        textBox8.Size = new Size(113, 20);
        textBox8.TabIndex = 32;
        //label7
        label7.AutoSize = true;
        label7.Location = new Point(7, 34);
        label7.Name = TextLookup.Get(-690244765);
        label7.Size = new Size(113, 13);
        label7.TabIndex = 33;
        label7.Text = TextLookup.Get(-690284845);
        //label8
        label8.AutoSize = true;
        label8.Location = new Point(245, 34);
        label8.Name = TextLookup.Get(-690245861);
        label8.Size = new Size(48, 13);
        label8.TabIndex = 34;
        label8.Text = TextLookup.Get(-690251879);
        //label9
        label9.AutoSize = true;
        label9.Location = new Point(368, 34);
        label9.Name = TextLookup.Get(-690244047);
        label9.Size = new Size(60, 13);
        label9.TabIndex = 35;
        label9.Text = TextLookup.Get(-690244778);
        //label10
        label10.AutoSize = true;
        label10.BackColor = Color.FromArgb(72, 138, 199);
        label10.BorderStyle = BorderStyle.FixedSingle;
        label10.Font = new Font(TextLookup.Get(-690244811), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        label10.ForeColor = Color.White;
        label10.Location = new Point(94, 3);
        label10.Name = TextLookup.Get(-690244060);
        label10.Padding = new Padding(5);
        label10.Size = new Size(12, 27);
        label10.TabIndex = 84;
        label10.TextAlign = ContentAlignment.MiddleRight;
        //contextMenuStrip1
        contextMenuStrip1.Items.AddRange(new ToolStripItem[]
        {
            toolStripMenuItem3,
            toolStripMenuItem4
        });
        contextMenuStrip1.Name = TextLookup.Get(-690253271);
        contextMenuStrip1.Size = new Size(224, 48);
        //toolStripMenuItem3
        toolStripMenuItem3.Name = TextLookup.Get(-690284744);
        toolStripMenuItem3.Size = new Size(223, 22);
        toolStripMenuItem3.Text = TextLookup.Get(-690284765);
        //toolStripMenuItem4
        toolStripMenuItem4.Name = TextLookup.Get(-690284799);
        toolStripMenuItem4.Size = new Size(223, 22);
        toolStripMenuItem4.Text = TextLookup.Get(-690284696);
        //printContext
        printContext.Items.AddRange(new ToolStripItem[]
        {
            TsiPrintPlus,
            TsiRecordsView,
            TssPrintList1,
            TsiSave2Excel,
            TsiSend2Mail,
            TsiPrintOption,
            TssPrintList2,
            TsiSingleLevel,
            TsiMultiLevel,
            TssPrintList3,
            TsiColumns
        });
        printContext.Name = TextLookup.Get(-690253271);
        printContext.Size = new Size(233, 198);
        //TsiPrintPlus
        TsiPrintPlus.Name = TextLookup.Get(-690284728);
        TsiPrintPlus.Size = new Size(232, 22);
        TsiPrintPlus.Text = TextLookup.Get(-690284634);
        TsiPrintPlus.Click += new EventHandler(TsiPrintPlus_Click);
        //TsiRecordsView
        TsiRecordsView.Name = TextLookup.Get(-690235584);
        TsiRecordsView.Size = new Size(232, 22);
        TsiRecordsView.Text = TextLookup.Get(-690284671);
        TsiRecordsView.Click += new EventHandler(TsiRecordsView_Click);
        //TssPrintList1
        TssPrintList1.Name = TextLookup.Get(-690234621);
        TssPrintList1.Size = new Size(229, 6);
        //TsiSave2Excel
        TsiSave2Excel.Name = TextLookup.Get(-690234521);
        TsiSave2Excel.Size = new Size(232, 22);
        TsiSave2Excel.Text = TextLookup.Get(-690234536);
        TsiSave2Excel.Click += new EventHandler(TsiSave2Excel_Click);
        //TsiSend2Mail
        TsiSend2Mail.Name = TextLookup.Get(-690234548);
        TsiSend2Mail.Size = new Size(232, 22);
        TsiSend2Mail.Text = TextLookup.Get(-690234442);
        TsiSend2Mail.Click += new EventHandler(TsiSend2Mail_Click);
        //TsiPrintOption
        TsiPrintOption.Name = TextLookup.Get(-690284564);
        TsiPrintOption.Size = new Size(232, 22);
        TsiPrintOption.Text = TextLookup.Get(-690284594);
        TsiPrintOption.Click += new EventHandler(TsiPrintOption_Click);
        //TssPrintList2
        TssPrintList2.Name = TextLookup.Get(-690234407);
        TssPrintList2.Size = new Size(229, 6);
        //TsiSingleLevel
        TsiSingleLevel.Name = TextLookup.Get(-690285519);
        TsiSingleLevel.Size = new Size(232, 22);
        TsiSingleLevel.Text = TextLookup.Get(-690285543);
        TsiSingleLevel.Click += new EventHandler(TsiSingleLevel_Click);
        //TsiMultiLevel
        TsiMultiLevel.Checked = true;
        TsiMultiLevel.CheckState = CheckState.Checked;
        TsiMultiLevel.Name = TextLookup.Get(-690285566);
        TsiMultiLevel.Size = new Size(232, 22);
        TsiMultiLevel.Text = TextLookup.Get(-690285461);
        TsiMultiLevel.Click += new EventHandler(TsiMultiLevel_Click);
        //TssPrintList3
        TssPrintList3.Name = TextLookup.Get(-690285483);
        TssPrintList3.Size = new Size(229, 6);
        //TsiColumns
        TsiColumns.Name = TextLookup.Get(-690285381);
        TsiColumns.Size = new Size(232, 22);
        TsiColumns.Text = TextLookup.Get(-690285399);
        TsiColumns.Click += new EventHandler(TsiColumns_Click);
        //textBoxNaam
        textBoxNaam.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        textBoxNaam.BackColor = Color.White;
        textBoxNaam.Font = new Font(TextLookup.Get(-690244811), 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        textBoxNaam.ForeColor = Color.Black;
        textBoxNaam.Location = new Point(507, 10);
        textBoxNaam.Multiline = true;
        textBoxNaam.Name = TextLookup.Get(-690285423);
        textBoxNaam.ReadOnly = true;
        textBoxNaam.Size = new Size(340, 23);
        textBoxNaam.TabIndex = 85;
        //button_refresh
        button_refresh.BackColor = Color.White;
        button_refresh.Image = ImageResources.RefreshImage();
        button_refresh.Location = new Point(9, 3);
        button_refresh.Name = TextLookup.Get(-690252994);
        button_refresh.Size = new Size(44, 44);
        button_refresh.TabIndex = 11;
        toolTip1.SetToolTip(button_refresh, TextLookup.Get(-690285437));
        button_refresh.UseVisualStyleBackColor = false;
        button_refresh.Click += new EventHandler(button_refresh_Click);
        //button_print
        button_print.BackColor = Color.White;
        button_print.Image = ImageResources.PrintImage();
        button_print.Location = new Point(9, 48);
        button_print.Name = TextLookup.Get(-690235317);
        button_print.Size = new Size(44, 44);
        button_print.TabIndex = 14;
        toolTip1.SetToolTip(button_print, TextLookup.Get(-690235202));
        button_print.UseVisualStyleBackColor = false;
        button_print.Click += new EventHandler(button_print_Click);
        //button_mail
        button_mail.BackColor = Color.White;
        button_mail.Image = ImageResources.ExportSelectionImage();
        button_mail.Location = new Point(9, 138);
        button_mail.Name = TextLookup.Get(-690235257);
        button_mail.Size = new Size(44, 44);
        button_mail.TabIndex = 19;
        toolTip1.SetToolTip(button_mail, TextLookup.Get(-690234442));
        button_mail.UseVisualStyleBackColor = false;
        button_mail.Click += new EventHandler(button_export_Click);
        //button_notBulk
        button_notBulk.BackColor = Color.White;
        button_notBulk.Image = ImageResources.StepImage();
        button_notBulk.Location = new Point(9, 183);
        button_notBulk.Name = TextLookup.Get(-690285323);
        button_notBulk.Size = new Size(44, 44);
        button_notBulk.TabIndex = 26;
        toolTip1.SetToolTip(button_notBulk, TextLookup.Get(-690285337));
        button_notBulk.UseVisualStyleBackColor = false;
        button_notBulk.Visible = false;
        button_notBulk.Click += new EventHandler(button_notBulk_Click);
        //button_export
        button_export.BackColor = Color.White;
        button_export.Image = ImageResources.ExportImage();
        button_export.Location = new Point(9, 93);
        button_export.Name = TextLookup.Get(-690235222);
        button_export.Size = new Size(44, 44);
        button_export.TabIndex = 10;
        toolTip1.SetToolTip(button_export, TextLookup.Get(-690234536));
        button_export.UseVisualStyleBackColor = false;
        button_export.Click += new EventHandler(button_export_Click);
        //button_cancel
        button_cancel.BackColor = Color.White;
        button_cancel.Font = new Font(TextLookup.Get(-690244811), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        button_cancel.ForeColor = Color.White;
        button_cancel.Image = ImageResources.CloseImage();
        button_cancel.Location = new Point(10, 2);
        button_cancel.Name = TextLookup.Get(-690243982);
        button_cancel.Size = new Size(36, 29);
        button_cancel.TabIndex = 9;
        toolTip1.SetToolTip(button_cancel, TextLookup.Get(-690235371));
        button_cancel.UseVisualStyleBackColor = false;
        button_cancel.Click += new EventHandler(button_cancel_Click);
        //title_panel1
        title_panel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        title_panel1.Controls.Add(button_refresh);
        title_panel1.Controls.Add(button_print);
        title_panel1.Controls.Add(button_mail);
        title_panel1.Controls.Add(button_notBulk);
        title_panel1.Controls.Add(button_export);
        title_panel1.Location = new Point(849, 74);
        title_panel1.Name = TextLookup.Get(-690240681);
        title_panel1.Size = new Size(63, 241);
        title_panel1.TabIndex = 86;
        //button9
        button9.BackColor = Color.White;
        button9.Image = ImageResources.MenuImage();
        button9.Location = new Point(47, 2);
        button9.Name = TextLookup.Get(-690253295);
        button9.Size = new Size(42, 29);
        button9.TabIndex = 30;
        button9.UseVisualStyleBackColor = false;
        button9.Click += new EventHandler(button9_Click);
        //pictureBox1
        pictureBox1.BackColor = Color.White;
        pictureBox1.Image = ImageResources.LogoImage();
        pictureBox1.Location = new Point(87, 3);
        pictureBox1.Name = TextLookup.Get(-690285360);
        pictureBox1.Size = new Size(201, 67);
        pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
        pictureBox1.TabIndex = 87;
        pictureBox1.TabStop = false;
        pictureBox1.Visible = false;
        //timer2
        timer2.Interval = 1000;
        timer2.Tick += new EventHandler(timer2_Tick);
        //OrderGridControl
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.button9);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.title_panel1);
        this.Controls.Add(this.label10);
        this.Controls.Add(this.label7);
        this.Controls.Add(this.label9);
        this.Controls.Add(this.label8);
        this.Controls.Add(this.panel_lockThisNote);
        this.Controls.Add(this.textBox4);
        this.Controls.Add(this.textBox1);
        this.Controls.Add(this.textBox_totalCJ_);
        this.Controls.Add(this.button_cancel);
        this.Controls.Add(this.label_totalCJ_);
        this.Controls.Add(this.textBox8);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.dataGridView1);
        this.Controls.Add(this.textBox2);
        this.Controls.Add(this.textBoxNaam);
        this.Name = TextLookup.Get(-690285370);
        this.Size = new Size(912, 666);
        this.Load += new EventHandler(OrderGridControl_Load);
        ((ISupportInitialize)dataGridView1).EndInit();
        panel_lockThisNote.ResumeLayout(false);
        panel_lockThisNote.PerformLayout();
        panel_conceptWaarschuwing.ResumeLayout(false);
        panel_conceptWaarschuwing.PerformLayout();
        panel_quantities.ResumeLayout(false);
        panel_quantities.PerformLayout();
        panel_current.ResumeLayout(false);
        panel_current.PerformLayout();
        panel_previous.ResumeLayout(false);
        panel_previous.PerformLayout();
        panel_bulkActions.ResumeLayout(false);
        panel_bulkActions.PerformLayout();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        panel3.ResumeLayout(false);
        panel3.PerformLayout();
        contextMenuStrip1.ResumeLayout(false);
        printContext.ResumeLayout(false);
        title_panel1.ResumeLayout(false);
        ((ISupportInitialize)pictureBox1).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    public int GetPartId()
    {
        return partId;
    }

    public void SetPartId(int value)
    {
        partId = value;
    }

    public int GetJobQuantity()
    {
        return jobQuantity;
    }

    /// <summary>
    /// Sets the job quantity before the first load. timer1_Tick copies it into textBox4 and the
    /// quantities panel, and FillForm uses it to scale the root.
    /// </summary>
    public void SetJobQuantity(int value)
    {
        jobQuantity = value;
    }

    /// <summary>
    /// Must be set before timer1 fires for job mode to apply, because timer1_Tick checks jobId only
    /// once.
    /// </summary>
    public void SetJobId(int value)
    {
        jobId = value;
    }

    /// <summary>
    /// Returns the cost total of the fully expanded structure. It does this by running FillForm in
    /// explode mode and parsing the formatted text it writes to textBox_totalCJ_.
    /// </summary>
    public double GetTotalAmount()
    {
        // Set first so the fill skips caption text and the depth-limit message. It stays set for
        // later fills of this instance.
        totalOnly = true;
        if (partId < 1)
        {
            return 0.0;
        }
        FillForm(true);
        // The value comes back from formatted text, so it carries the formatting's rounding.
        // Totals from 1000 up use a different format string than smaller ones.
        return AppData.ToNumber(textBox_totalCJ_.Text);
    }

    /// <summary>
    /// Moves this control to index 0 of its parent's child collection, which is the front of the
    /// z-order, then clicks the stored navigation button.
    /// </summary>
    public void ShowAndRefresh()
    {
        Parent.Controls.SetChildIndex(this, 0);
        externalRefreshButton.PerformClick();
    }

    /// <summary>
    /// Returns false unconditionally.
    /// </summary>
    public bool CanClose()
    {
        return false;
    }

    /// <summary>
    /// Rebuilds the grid. It defines 31 columns, applies the stored column settings, reads captions
    /// for three optional columns, loads the root row for partId, and then expands level by level.
    /// Each pass scans for rows whose column 3 holds the pending marker, replaces the marker, and
    /// inserts that row's children directly beneath it. With explode false only one pass runs, so
    /// only direct children appear.
    /// </summary>
    private void FillForm(bool explode)
    {
        // Wait cursor for the database work. It is switched off after the total and captions are
        // written.
        AppData.SetWaitCursor(true);
        int dropPercent = 0;
        int dropQuantity = 0;
        bool hasDropRate = false;
        int row = 0;
        int level = 0;
        string levelPrefix = string.Empty;
        bool expanded = false;
        int parentItemId = 0;
        string parentCode = string.Empty;
        double parentQuantity = 1d;
        double quantity = 0d;
        int lastLineId = 0;
        int lineId = 0;
        double unitCost = 0d;
        double totalCost = 0d;
        string dimensions = string.Empty;
        string[] dimensionParts;
        string makeType = string.Empty;
        string category = string.Empty;
        string orderBy = TextLookup.Get(-690285263);
        bool isSubAssembly = false;
        int supplierId = 0;
        double rate = 0d;
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);

        // Rows and the attachment flag are reset together, so LoadAttachmentIcons re-queries for
        // the new rows.
        dataGridView1.Rows.Clear();
        attachmentsLoaded = false;
        // Column roles as used below: 0 item id, 1 row number, 2 level text, 3 expansion marker, 4
        // parent code, 5 sub-assembly marker, 6 code, 10 attachment icon, 11 make type, 12
        // category, 21 quantity per parent, 22 drop percent, 23 scaled quantity, 24 summed
        // quantity, 25 and 26 stock figures, 27 a summed figure, 28 unit cost, 29 summed cost, 30
        // a text field.
        dataGridView1.ColumnCount = 31;
        dataGridView1.Columns[0].HeaderText = TextLookup.Get(-690248378);
        dataGridView1.Columns[0].Visible = false;
        dataGridView1.Columns[1].HeaderText = TextLookup.Get(-690232304);
        dataGridView1.Columns[1].Width = 30;
        dataGridView1.Columns[2].HeaderText = TextLookup.Get(-690285299);
        dataGridView1.Columns[2].Width = 60;
        dataGridView1.Columns[3].Visible = false;
        dataGridView1.Columns[4].HeaderText = TextLookup.Get(-690285311);
        dataGridView1.Columns[4].Visible = false;
        dataGridView1.Columns[5].Visible = false;
        dataGridView1.Columns[6].HeaderText = TextLookup.Get(-690252070);
        dataGridView1.Columns[6].Width = 150;
        dataGridView1.Columns[7].HeaderText = TextLookup.Get(-690251879);
        dataGridView1.Columns[7].Width = 60;
        dataGridView1.Columns[8].HeaderText = TextLookup.Get(-690286131);
        dataGridView1.Columns[8].Width = 50;
        dataGridView1.Columns[8].Visible = false;
        dataGridView1.Columns[9].HeaderText = TextLookup.Get(-690244778);
        dataGridView1.Columns[9].Width = 250;
        dataGridView1.Columns[10].HeaderText = string.Empty;
        dataGridView1.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dataGridView1.Columns[10].Width = 30;
        dataGridView1.Columns[10].Visible = false;
        dataGridView1.Columns[11].HeaderText = TextLookup.Get(-690252046);
        dataGridView1.Columns[11].Width = 50;
        dataGridView1.Columns[12].HeaderText = TextLookup.Get(-690250954);
        dataGridView1.Columns[12].Width = 50;
        dataGridView1.Columns[14].HeaderText = TextLookup.Get(-690237665);
        dataGridView1.Columns[14].Width = 50;
        dataGridView1.Columns[13].HeaderText = TextLookup.Get(-690285196);
        dataGridView1.Columns[13].Width = 50;
        dataGridView1.Columns[15].HeaderText = TextLookup.Get(-690248210);
        dataGridView1.Columns[15].Width = 70;
        dataGridView1.Columns[16].HeaderText = TextLookup.Get(-690285206);
        dataGridView1.Columns[16].Width = 70;
        dataGridView1.Columns[17].HeaderText = TextLookup.Get(-690285714);
        dataGridView1.Columns[17].Width = 70;
        dataGridView1.Columns[18].HeaderText = TextLookup.Get(-690285229);
        dataGridView1.Columns[18].Width = 70;
        dataGridView1.Columns[19].HeaderText = TextLookup.Get(-690286089);
        dataGridView1.Columns[19].Width = 50;
        dataGridView1.Columns[19].Visible = false;
        dataGridView1.Columns[20].HeaderText = TextLookup.Get(-690286175);
        dataGridView1.Columns[20].Width = 50;
        dataGridView1.Columns[20].Visible = false;
        dataGridView1.Columns[21].HeaderText = TextLookup.Get(-690285128);
        dataGridView1.Columns[21].Width = 50;
        dataGridView1.Columns[21].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[21].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[23].HeaderText = TextLookup.Get(-690251911);
        dataGridView1.Columns[23].Width = 50;
        dataGridView1.Columns[23].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[23].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[30].HeaderText = TextLookup.Get(-690286551);
        dataGridView1.Columns[30].Width = 200;
        dataGridView1.Columns[24].HeaderText = TextLookup.Get(-690251934);
        dataGridView1.Columns[24].Width = 60;
        dataGridView1.Columns[24].Visible = false;
        dataGridView1.Columns[24].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[24].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[22].HeaderText = TextLookup.Get(-690285142);
        dataGridView1.Columns[22].Width = 60;
        dataGridView1.Columns[22].Visible = false;
        dataGridView1.Columns[22].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[22].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[25].HeaderText = TextLookup.Get(-690285158);
        dataGridView1.Columns[25].Width = 50;
        dataGridView1.Columns[25].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[25].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[26].HeaderText = TextLookup.Get(-690251777);
        dataGridView1.Columns[26].Width = 50;
        dataGridView1.Columns[26].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[26].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[26].Visible = true;
        dataGridView1.Columns[27].HeaderText = TextLookup.Get(-690285171);
        dataGridView1.Columns[27].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[27].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[27].Visible = false;
        dataGridView1.Columns[28].HeaderText = TextLookup.Get(-690285058);
        dataGridView1.Columns[28].Width = 50;
        dataGridView1.Columns[28].DefaultCellStyle.Format = AppData.CurrencyFormat;
        dataGridView1.Columns[28].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[28].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[29].HeaderText = TextLookup.Get(-690251894);
        dataGridView1.Columns[29].Width = 60;
        dataGridView1.Columns[29].Visible = false;
        dataGridView1.Columns[29].DefaultCellStyle.Format = AppData.CurrencyFormat;
        dataGridView1.Columns[29].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[29].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

        // Applies the stored checkbox states before data arrives. Later steps in this method
        // override the visibility of columns 2, 22 and 23 again.
        LoadColumnSettings();
        connection.Open();
        command.CommandText = TextLookup.Get(-690285074);
        DbDataReader reader = command.ExecuteReader();
        // Only the first row is used. Each of three caption fields either renames an optional
        // column and its checkbox, or, when it equals one specific lookup value, unchecks and
        // disables both checkboxes and hides the column.
        if (reader.Read())
        {
            string caption = string.Concat(reader[TextLookup.Get(-690284006)]);
            if (caption == TextLookup.Get(-690244757))
            {
                checkBox2.Checked = false;
                checkBox2.Enabled = false;
                checkBox21.Checked = false;
                checkBox21.Enabled = false;
                dataGridView1.Columns[8].Visible = false;
            }
            else
            {
                dataGridView1.Columns[8].HeaderText = caption;
                checkBox2.Text = caption;
                checkBox2.Enabled = true;
            }
            caption = string.Concat(reader[TextLookup.Get(-690284019)]);
            if (caption == TextLookup.Get(-690244757))
            {
                checkBox1.Checked = false;
                checkBox1.Enabled = false;
                checkBox20.Checked = false;
                checkBox20.Enabled = false;
                dataGridView1.Columns[19].Visible = false;
            }
            else
            {
                dataGridView1.Columns[19].HeaderText = caption;
                checkBox1.Text = caption;
                checkBox1.Enabled = true;
            }
            caption = string.Concat(reader[TextLookup.Get(-690284032)]);
            if (caption == TextLookup.Get(-690244757))
            {
                checkBox3.Checked = false;
                checkBox3.Enabled = false;
                checkBox18.Checked = false;
                checkBox18.Enabled = false;
                dataGridView1.Columns[20].Visible = false;
            }
            else
            {
                dataGridView1.Columns[20].HeaderText = caption;
                checkBox3.Text = caption;
                checkBox3.Enabled = true;
            }
        }
        reader.Close();

        // Root query for partId. If it returns no row, the connection is closed and the method
        // returns with an empty grid.
        command.CommandText = string.Concat((object)TextLookup.Get(-690283917), (object)partId);
        reader = command.ExecuteReader();
        if (reader.Read())
        {
            dataGridView1.Rows.Add();
            dataGridView1[0, 0].Value = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690248378)]));
            // The root gets the pending marker in column 3 so the first pass expands it.
            dataGridView1[3, 0].Value = TextLookup.Get(-690283883);
            dataGridView1[2, row].Value = string.Empty;
            // The root also gets the sub-assembly marker in column 5. The booking loops skip rows
            // whose column 5 is not empty, which keeps the root out of them.
            dataGridView1[5, row].Value = TextLookup.Get(-690283891);
            textBox2.Text = string.Concat(reader[TextLookup.Get(-690243853)]);
            dataGridView1[6, 0].Value = textBox2.Text;
            textBox8.Text = string.Concat(reader[TextLookup.Get(-690251093)]);
            dataGridView1[7, 0].Value = textBox8.Text;
            textBox1.Text = string.Concat(reader[TextLookup.Get(-690243869)]);
            dataGridView1[9, 0].Value = textBox1.Text;
            if (string.Concat(reader[TextLookup.Get(-690251157)]) == TextLookup.Get(-690283903))
            {
                dataGridView1[11, 0].Value = TextLookup.Get(-690283903);
            }
            else
            {
                dataGridView1[11, 0].Value = TextLookup.Get(-690251199);
            }
            // Root quantity per parent is 1 and its scaled quantity is jobQuantity. Example:
            // jobQuantity 5 makes a child with 2 per parent show 10.
            dataGridView1[21, row].Value = 1d;
            dataGridView1[23, row].Value = (double)jobQuantity;
            row++;
        }
        else
        {
            connection.Close();
            return;
        }

        // Cleared before expansion. Any child marked for expansion below sets it again, and the
        // final SetColumnsSortable call depends on it.
        hasPendingExpansion = false;
        // One pass per level. level counts passes, so for a structure that ends naturally at depth
        // d the loop exits with level d+1 (depth 2 gives 3). The loop stops when a pass expands
        // nothing, at 20 passes, or after one pass when explode is false.
        do
        {
            level++;
            expanded = false;
            // row advances inside the loop as children are inserted, so after a parent the scan
            // resumes past its new children. Sub-assemblies inserted in this pass therefore wait
            // for the next pass, which keeps the level number equal to the depth.
            for (row = 0; row < dataGridView1.RowCount; row++)
            {
                if (string.Concat(dataGridView1[3, row].Value) != TextLookup.Get(-690283883))
                {
                    continue;
                }
                // Duplicate detection restarts for every parent, because lastLineId is compared
                // only with the previous reader row.
                lastLineId = 0;
                expanded = true;
                parentCode = string.Concat(dataGridView1[6, row].Value);
                parentQuantity = AppData.ToNumber(string.Concat(dataGridView1[23, row].Value));
                // Replacing the marker makes the row count as expanded, so later passes do not
                // read its children again.
                dataGridView1[3, row].Value = TextLookup.Get(-690257168);
                parentItemId = (int)AppData.ToNumber(string.Concat(dataGridView1[0, row].Value));
                // The single command and connection are reused, so the previous reader must be
                // closed before the child query executes.
                reader.Close();
                // Child query for one parent, filtered by siteId. The order clause is appended so
                // rows sharing a line id arrive adjacent.
                command.CommandText = string.Concat(new object[] { TextLookup.Get(-690283786), siteId, TextLookup.Get(-690284358), parentItemId, orderBy });
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    lineId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690252057)]));
                    // Skips a reader row whose line id equals the one before it. Only adjacent
                    // duplicates are dropped, which is why the ordering matters.
                    if (lineId == lastLineId)
                    {
                        continue;
                    }
                    lastLineId = lineId;
                    row++;
                    // Inserts the child directly under its parent, or under the previous sibling,
                    // keeping each subtree contiguous in grid order.
                    dataGridView1.Rows.Insert(row, 1);
                    dataGridView1[0, row].Value = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690284132)]));
                    // A child counts as a sub-assembly when one field, upper-cased, equals a
                    // lookup value and its make-type field differs from another. Only in explode
                    // mode does it get the pending and sub-assembly markers. Otherwise column 5
                    // stays unset, and the booking loops treat the row like a plain line.
                    if (string.Concat(reader[TextLookup.Get(-690251923)]).ToUpper() == TextLookup.Get(-690251168) && string.Concat(reader[TextLookup.Get(-690251157)]) != TextLookup.Get(-690283903))
                    {
                        isSubAssembly = true;
                        hasSubAssemblies = true;
                        if (explode)
                        {
                            dataGridView1[3, row].Value = TextLookup.Get(-690283883);
                            dataGridView1[5, row].Value = TextLookup.Get(-690283891);
                            hasPendingExpansion = true;
                        }
                    }
                    else
                    {
                        // Plain lines get an empty column 5. ConsumeComponents and BookProduction
                        // book exactly the rows whose column 5 is empty.
                        isSubAssembly = false;
                        dataGridView1[5, row].Value = string.Empty;
                    }
                    // Level text is the accumulated prefix followed by the pass number. The prefix
                    // grows after every pass.
                    dataGridView1[2, row].Value = string.Concat((object)levelPrefix, (object)level);
                    dataGridView1[4, row].Value = parentCode;
                    dataGridView1[6, row].Value = string.Concat(reader[TextLookup.Get(-690243853)]);
                    dataGridView1[7, row].Value = string.Concat(reader[TextLookup.Get(-690251093)]);
                    dataGridView1[9, row].Value = string.Concat(reader[TextLookup.Get(-690243869)]);
                    category = string.Concat(reader[TextLookup.Get(-690250954)]);
                    dataGridView1[12, row].Value = category;
                    makeType = string.Concat(reader[TextLookup.Get(-690251157)]);
                    // Normalizes make type to one of three outcomes. It keeps either of two
                    // accepted values, maps to the second when the upper-cased field matches the
                    // sub-assembly value, and otherwise becomes empty. An empty make type enables
                    // the supplier-rate conversion below.
                    if (makeType != TextLookup.Get(-690251199) && makeType != TextLookup.Get(-690283903))
                    {
                        if (makeType == TextLookup.Get(-690251082))
                        {
                            makeType = string.Empty;
                        }
                        else if (string.Concat(reader[TextLookup.Get(-690251923)]).ToUpper() == TextLookup.Get(-690251168))
                        {
                            makeType = TextLookup.Get(-690251199);
                        }
                        else
                        {
                            makeType = string.Empty;
                        }
                    }
                    dataGridView1[11, row].Value = makeType;
                    dataGridView1[14, row].Value = string.Concat(reader[TextLookup.Get(-690284146)]);
                    dataGridView1[13, row].Value = string.Concat(reader[TextLookup.Get(-690238067)]);
                    // Column 25 holds one stock figure, and column 26 holds that figure minus a
                    // second field.
                    quantity = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690251103)]));
                    dataGridView1[25, row].Value = quantity;
                    quantity -= AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690251122)]));
                    dataGridView1[26, row].Value = quantity;
                    // The quantity per parent is formatted and re-parsed, which rounds it to the
                    // lookup format before display. Only the per-parent value is rounded here,
                    // before scaling.
                    quantity = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690284157)]));
                    dataGridView1[21, row].Value = AppData.ToNumber(AppData.FormatValue(string.Concat(quantity), TextLookup.Get(-690257793)));
                    // Scales by the parent's scaled quantity from column 23. Example: job 5, child
                    // 2 per unit gives 10, and a grandchild with 3 per child gives 30.
                    quantity = parentQuantity * quantity;
                    // Drop allowance when enabled: a positive percent adds Math.Round(quantity *
                    // percent / 100), but at least 1. Example: 30 at 5% gives 1.5, which rounds to
                    // even as 2, for 32. 10 at 3% gives 0.3, which rounds to 0 and is raised to 1,
                    // for 11.
                    if (AppData.ShowPercent)
                    {
                        dropQuantity = 0;
                        dropPercent = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690284042)]));
                        if (dropPercent > 0)
                        {
                            hasDropRate = true;
                            dataGridView1[22, row].Value = string.Concat(dropPercent);
                            dropQuantity = (int)Math.Round(quantity / 100d * dropPercent);
                            if (dropQuantity < 1)
                            {
                                dropQuantity = 1;
                            }
                            quantity += dropQuantity;
                        }
                    }
                    // The scaled quantity is stored rounded, and children read this rounded value
                    // as their parent quantity in the next pass.
                    dataGridView1[23, row].Value = AppData.ToNumber(AppData.FormatValue(string.Concat(quantity), TextLookup.Get(-690257793)));
                    // Cost is added only for rows not expanded further, so an expanded
                    // sub-assembly's cost comes from its children and is not counted twice. In
                    // single-level mode sub-assemblies are priced at their own unit cost.
                    if (!isSubAssembly || !explode)
                    {
                        unitCost = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690284056)]));
                        supplierId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690284068)]));
                        // Supplier conversion applies only to rows with empty make type and a
                        // supplier id from 1 up to one below the rate list count. Rates of 0 or
                        // less, or exactly 1, leave the cost unchanged. Example: cost 10 at rate
                        // 1.25 becomes 8.
                        if (makeType == string.Empty && supplierId > 0 && supplierId < AppData.SupplierRates.Count)
                        {
                            rate = AppData.SupplierRates[supplierId];
                            if (rate > 0d && rate != 1d)
                            {
                                unitCost /= rate;
                            }
                        }
                        dataGridView1[28, row].Value = unitCost;
                        totalCost += quantity * unitCost;
                    }
                    dataGridView1[15, row].Value = string.Concat(reader[TextLookup.Get(-690246922)]);
                    dataGridView1[16, row].Value = string.Concat(reader[TextLookup.Get(-690240023)]);
                    // A comma-separated value is split. Columns 17 and 18 are filled only when
                    // there are exactly three parts, from the second and third; the first part is
                    // not displayed.
                    dimensions = string.Concat(reader[TextLookup.Get(-690248263)]).Trim();
                    dimensionParts = dimensions.Split(',');
                    if (dimensionParts.Length == 3)
                    {
                        dataGridView1[17, row].Value = dimensionParts[1];
                        dataGridView1[18, row].Value = dimensionParts[2];
                    }
                    dataGridView1[8, row].Value = string.Concat(reader[TextLookup.Get(-690284085)]);
                    dataGridView1[19, row].Value = string.Concat(reader[TextLookup.Get(-690282948)]);
                    dataGridView1[20, row].Value = string.Concat(reader[TextLookup.Get(-690282960)]);
                    dataGridView1[30, row].Value = string.Concat(reader[TextLookup.Get(-690282972)]);
                    // Column 27 is the sum of two numeric fields, formatted with the same lookup
                    // format as the quantities.
                    dataGridView1[27, row].Value = AppData.FormatValue(AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690251012)])) + AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690251032)])), TextLookup.Get(-690257793));
                }
            }
            levelPrefix += TextLookup.Get(-690282987);
        }
        while (expanded && level < 20 && explode);

        reader.Close();
        connection.Close();
        // Row numbers in column 1 start at 1 for the first child (the root gets none). Sorting by
        // column 1 later restores the build order.
        dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.Automatic;
        for (row = 1; row < dataGridView1.RowCount; row++)
        {
            dataGridView1[1, row].Value = row;
        }
        // Totals below 1000 use the currency format and larger ones a different format, which
        // affects what GetTotalAmount parses back.
        if (totalCost < 1000d)
        {
            textBox_totalCJ_.Text = AppData.FormatValue(totalCost, AppData.CurrencyFormat);
        }
        else
        {
            textBox_totalCJ_.Text = AppData.FormatValue(totalCost, TextLookup.Get(-690251844));
        }
        if (!totalOnly)
        {
            if (jobLabel != string.Empty)
            {
                label10.Text = TextLookup.Get(-690282998) + jobLabel;
            }
            else
            {
                label10.Text = TextLookup.Get(-690282895) + textBox2.Text;
            }
        }
        AppData.SetWaitCursor(false);
        // Reaching 20 passes means the structure may be cut off. The booking button and panel are
        // hidden so no stock is booked from a possibly incomplete grid, and a message is shown.
        if (!totalOnly && level >= 20)
        {
            button_notBulk.Visible = false;
            panel_lockThisNote.Visible = false;
            MessageBox.Show(TextLookup.Get(-690282912));
        }
        // level > 2 means at least a grandchild level was expanded, so the level column and scaled
        // quantities are shown.
        if (level > 2)
        {
            dataGridView1.Columns[2].Visible = true;
            dataGridView1.Columns[23].Visible = true;
        }
        else
        {
            dataGridView1.Columns[2].Visible = false;
            dataGridView1.Columns[23].Visible = false;
            // Without deeper levels, scaled quantities still differ from per-parent quantities
            // when the job quantity exceeds 1, so column 23 is shown then.
            if (AppData.ToNumber(textBox4.Text) > 1d)
            {
                dataGridView1.Columns[23].Visible = true;
            }
        }
        // The root row shows no quantity or cost of its own and is tinted to set it apart from
        // child lines.
        if (dataGridView1.Rows.Count > 0)
        {
            dataGridView1[28, 0].Value = null;
            dataGridView1[21, 0].Value = null;
            dataGridView1[23, 0].Value = null;
            dataGridView1.Rows[0].DefaultCellStyle.BackColor = Color.Beige;
        }
        // Drop percent and scaled quantity columns are shown once any child had a drop allowance.
        if (hasDropRate)
        {
            dataGridView1.Columns[22].Visible = true;
            dataGridView1.Columns[23].Visible = true;
        }
        // UpdateCaption runs after the caption above, so its label10 text is what remains visible.
        UpdateCaption();
        AppData.LoadColumnWidths(this, dataGridView1);
        // User sorting is allowed only when no sub-assembly was marked for expansion in this fill.
        AppData.SetColumnsSortable(dataGridView1, !hasPendingExpansion);
        LoadAttachmentIcons();
    }

    /// <summary>
    /// Loads attachment icons for the grid rows, but only while the attachment column is visible
    /// and not yet loaded for this fill.
    /// </summary>
    private void LoadAttachmentIcons()
    {
        if (dataGridView1.Columns[10].Visible && !attachmentsLoaded)
        {
            attachedParts.Clear();
            DbConnection connection = AppData.CreateConnection();
            DbCommand command = AppData.CreateCommand(connection);
            connection.Open();
            command.CommandText = TextLookup.Get(-690282603);
            DbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // Collects every item id that has an attachment. Each grid row is then checked
                // against this list with a linear IndexOf.
                attachedParts.Add((int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690282519)])));
            }
            connection.Close();
            for (int row = 0; row < dataGridView1.RowCount; row++)
            {
                if (attachedParts.IndexOf((int)AppData.ToNumber(string.Concat(dataGridView1[0, row].Value))) > -1)
                {
                    // The cell is replaced by an image cell before its value is set to the icon.
                    // Rows without attachments keep a text cell with a null value.
                    dataGridView1[10, row] = new DataGridViewImageCell();
                    AppData.RemoveShiftedCell(dataGridView1.Rows[row], 10);
                    dataGridView1[10, row].Value = ImageResources.AttachmentCellImage();
                }
                else
                {
                    dataGridView1[10, row].Value = null;
                }
            }
            // Marks the icons as loaded, so showing the column again without a refill does not
            // re-query.
            attachmentsLoaded = true;
        }
    }

    /// <summary>
    /// Chooses the caption text from hasSubAssemblies and expandSubAssemblies, then shows
    /// textBoxNaam only when a job label exists.
    /// </summary>
    private void UpdateCaption()
    {
        if (hasSubAssemblies)
        {
            if (expandSubAssemblies)
            {
                label10.Text = TextLookup.Get(-690282537) + textBox2.Text;
            }
            else
            {
                label10.Text = TextLookup.Get(-690283467) + textBox2.Text;
            }
        }
        else
        {
            label10.Text = TextLookup.Get(-690283503) + textBox2.Text;
        }
        textBoxNaam.Text = TextLookup.Get(-690283398) + jobLabel;
        if (jobLabel != string.Empty)
        {
            textBoxNaam.Visible = true;
            return;
        }
        textBoxNaam.Visible = false;
    }

    /// <summary>
    /// First-load sequence. In job mode the job row is read before FillForm, because it sets
    /// jobQuantity, siteId and expandSubAssemblies, which the fill uses.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
        // Disabled first so the load runs once even though the timer would keep ticking.
        timer1.Enabled = false;
        // The booking panel opens automatically only for users above level 1, and the site button
        // appears only when multiple sites are enabled.
        if (jobId > 0)
        {
            LoadProductionOrder();
            textBox4.Enabled = false;
            if (AppData.CurrentUser.Level > 1)
            {
                ShowProductionPanel();
            }
            if (AppData.MultiSiteEnabled)
            {
                AppData.SetSiteButtonText(button2, siteId);
                button2.Visible = true;
            }
            else
            {
                button2.Visible = false;
            }
        }
        else
        {
            // Without a job, the view always starts fully expanded and the booking panel stays
            // hidden.
            panel_lockThisNote.Visible = false;
            expandSubAssemblies = true;
            button2.Visible = false;
        }
        // The quantity field and the order quantity in the booking panel both start from
        // jobQuantity.
        textBox4.Text = jobQuantity.ToString();
        textBox_orderQty.Text = textBox4.Text;
        AppData.ShowProgress(this, 10, button_notBulk.Location);
        FillForm(expandSubAssemblies);
        // With no sub-assemblies, the level switch and the summary entries have nothing to act on,
        // so they and their separators are hidden.
        if (!hasSubAssemblies)
        {
            TsiSingleLevel.Visible = false;
            TsiMultiLevel.Visible = false;
            TssPrintList2.Visible = false;
            TsiPrintPlus.Visible = false;
            TssPrintList1.Visible = false;
        }
        if (expandSubAssemblies)
        {
            TsiSingleLevel.Checked = false;
            TsiMultiLevel.Checked = true;
        }
        else
        {
            TsiSingleLevel.Checked = true;
            TsiMultiLevel.Checked = false;
        }
        string printSetting = string.Empty;
        string unusedSetting = string.Empty;
        // Only the first stored value is used: the print option is checked when it equals the
        // lookup value that TsiPrintOption_Click saves for checked.
        AppData.LoadSetting(TextLookup.Get(-690283424), out printSetting, out unusedSetting);
        TsiPrintOption.Checked = printSetting == TextLookup.Get(-690251374);
        AppData.ShowProgress(this, 0);
        // Blocks for roughly 1.6 seconds while the logo animation runs.
        AnimateLogo();
    }

    /// <summary>
    /// Opens the booking panel in the control's centre with all choices cleared. Example: width 912
    /// and panel width 517 give left 456 - 258 = 198.
    /// </summary>
    private void ShowProductionPanel()
    {
        // Restores the designer size, because button_close_Click shrinks the panel down to the
        // size of a button.
        panel_lockThisNote.Size = panelConceptSize;
        panel_lockThisNote.Left = this.Width / 2 - panel_lockThisNote.Width / 2;
        panel_lockThisNote.Top = this.Height / 2 - panel_lockThisNote.Height / 2;
        button_notBulk.Visible = false;
        button_lock.Enabled = false;
        panel_quantities.Visible = false;
        radioButton1.Enabled = true;
        radioButton3.Enabled = true;
        radioButton2.Enabled = true;
        radioButton1.Checked = false;
        radioButton3.Checked = false;
        radioButton2.Checked = false;
        // jobStatus 0 enables all three choices. Status 1 disables the reserve choice and status 2
        // also the consume choice, both with changed texts. Status 3 keeps the panel hidden. Other
        // values leave its visibility as it was.
        switch (jobStatus)
        {
            case 0:
                panel_lockThisNote.Visible = true;
                break;
            case 1:
                panel_lockThisNote.Visible = true;
                radioButton1.Enabled = false;
                label4.Text = TextLookup.Get(-690283443);
                break;
            case 2:
                panel_lockThisNote.Visible = true;
                radioButton1.Enabled = false;
                radioButton3.Enabled = false;
                label4.Text = TextLookup.Get(-690251988);
                label3.Text = TextLookup.Get(-690251988);
                label2.Text = TextLookup.Get(-690283252);
                break;
            case 3:
                panel_lockThisNote.Visible = false;
                break;
        }
    }

    /// <summary>
    /// Reads the job row and sets label, status, quantity, expansion mode, site and the quantity
    /// fields. If no row is found, all of these keep their previous values.
    /// </summary>
    private void LoadProductionOrder()
    {
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        command.CommandText = string.Concat((object)TextLookup.Get(-690283094), (object)jobId);
        DbDataReader reader = command.ExecuteReader();
        if (reader.Read())
        {
            jobLabel = string.Concat(reader[TextLookup.Get(-690249890)]);
            AppData.SetCaption(TextLookup.Get(-690290132) + jobLabel);
            jobStatus = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690250040)]));
            // Once a job has progressed, the level switch is locked so the grid stays in the job's
            // mode.
            if (jobStatus > 0)
            {
                TsiMultiLevel.Enabled = false;
                TsiSingleLevel.Enabled = false;
            }
            jobQuantity = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690249906)]));
            expandSubAssemblies = false;
            // The expansion flag is read by a direct bool cast. A null or non-boolean value
            // throws, and the catch keeps the false set just before.
            try
            {
                expandSubAssemblies = (bool)reader[TextLookup.Get(-690290151)];
            }
            catch
            {
            }
            // Site ids outside 1..6 fall back to 1.
            siteId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690290167)]));
            if (siteId < 1 || siteId > 6)
            {
                siteId = 1;
            }
            int producedQuantity = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690249793)]));
            int otherQuantity = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690249810)]));
            textBox_producedQty.Text = string.Concat(producedQuantity);
            textBox_otherQty.Text = string.Concat(otherQuantity);
            textBox_newProducedQty.Text = string.Empty;
            textBox_newOtherQty.Text = string.Empty;
            // For a finished job the new-quantity fields are locked. A produced quantity of 0 is
            // displayed as the full job quantity.
            if (jobStatus == 3)
            {
                if (producedQuantity == 0)
                {
                    textBox_producedQty.Text = string.Concat(jobQuantity);
                }
                textBox_newProducedQty.Enabled = false;
                textBox_newOtherQty.Enabled = false;
            }
            else
            {
                // Proposes the remaining quantity. Example: job 100, produced 60, other 5 gives
                // 35.
                textBox_newProducedQty.Text = string.Concat(jobQuantity - producedQuantity - otherQuantity);
                textBox_newOtherQty.Text = TextLookup.Get(-690251191);
            }
        }
        connection.Close();
    }

    /// <summary>
    /// Captures the panel's designer size, applies colours, and starts the one-shot load timer. The
    /// timer's default interval is 100 ms, so loading happens once the message loop runs.
    /// </summary>
    private void OrderGridControl_Load(object sender, EventArgs e)
    {
        panelConceptSize = panel_lockThisNote.Size;
        this.BackColor = AppData.BackgroundColor;
        dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderColor;
        timer1.Enabled = true;
        GridExtensions.SetNonPublicGridFlag(dataGridView1, true);
    }

    /// <summary>
    /// Grows the logo from 1x1 in 20 steps, holds it, and shrinks it in 18 steps. Each step sleeps
    /// 10 ms and pumps messages, so the UI repaints while the caller is blocked.
    /// </summary>
    private void AnimateLogo()
    {
        Size fullSize = pictureBox1.Size;
        pictureBox1.Width = 1;
        pictureBox1.Height = 1;
        pictureBox1.Visible = true;
        // Integer step sizes: a width of 201 gives 10 per step, reaching 201; a height of 67 gives
        // 3 per step, reaching 61.
        for (int step = 0; step < 20; step++)
        {
            pictureBox1.Width += fullSize.Width / 20;
            pictureBox1.Height += fullSize.Height / 20;
            System.Threading.Thread.Sleep(10);
            Application.DoEvents();
        }
        // Hold phase: 120 pauses of 10 ms, about 1.2 seconds.
        for (int step = 0; step < 120; step++)
        {
            System.Threading.Thread.Sleep(10);
            Application.DoEvents();
        }
        for (int step = 0; step < 18; step++)
        {
            pictureBox1.Width -= fullSize.Width / 20;
            pictureBox1.Height -= fullSize.Height / 20;
            System.Threading.Thread.Sleep(10);
            Application.DoEvents();
        }
        // Resets the designer size before hiding, so the next animation starts from the same full
        // size.
        pictureBox1.Size = fullSize;
        pictureBox1.Visible = false;
    }

    /// <summary>
    /// Closes the control. If the summary view is active, a click first leaves the summary instead.
    /// </summary>
    private void button_cancel_Click(object sender, EventArgs e)
    {
        if (TsiPrintPlus.Checked)
        {
            TsiPrintPlus_Click(null, null);
            return;
        }
        // Handling depends on the parent's name: one parent closes the active page directly, and
        // two others are cast and reactivated before this control removes itself.
        if (this.Parent.Name == TextLookup.Get(-690248252))
        {
            AppData.MainWindow.CloseActivePage();
            return;
        }
        if (this.Parent.Name == TextLookup.Get(-690230788))
        {
            ((OrderListControl)this.Parent).ActivateView();
        }
        else if (this.Parent.Name == TextLookup.Get(-690230804))
        {
            ((RecordGridPanel)this.Parent).RefreshAndActivate();
        }
        // Removes itself from the parent, restores the caption captured at construction, and
        // disposes.
        this.Parent.Controls.Remove(this);
        AppData.SetCaption(previousCaption);
        base.Dispose();
    }

    /// <summary>
    /// Reloads with the quantity typed in textBox4. It always fills fully expanded, then reapplies
    /// the current view mode.
    /// </summary>
    private void button_refresh_Click(object sender, EventArgs e)
    {
        UpdateCaption();
        // A quantity below 1 (including text that parses to 0) is replaced by 1, and the field
        // text is reset.
        jobQuantity = (int)AppData.ToNumber(textBox4.Text ?? string.Empty);
        if (jobQuantity < 1)
        {
            jobQuantity = 1;
            textBox4.Text = TextLookup.Get(-690251366);
        }
        // Cleared so the icons are queried again after the refill.
        attachmentsLoaded = false;
        FillForm(true);
        // Calling the toggle while the summary is checked switches it off, so a refresh leaves the
        // summary view.
        if (TsiPrintPlus.Checked)
        {
            TsiPrintPlus_Click(null, null);
        }
        // In single-level mode the full fill above is replaced by a one-level fill.
        if (TsiSingleLevel.Checked)
        {
            TsiSingleLevel_Click(null, null);
        }
    }

    /// <summary>
    /// Prints the grid as currently shown, with progress indicated around the call.
    /// </summary>
    private void button_print_Click(object sender, EventArgs e)
    {
        AppData.ShowProgress(this, 1, button_print.Location);
        AppData.PrintGrid(dataGridView1, string.Empty, string.Empty);
        AppData.ShowProgress(this, 1, button_print.Location);
    }

    /// <summary>
    /// Remembers the header text of the clicked column.
    /// </summary>
    private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        clickedHeader = dataGridView1.Columns[e.ColumnIndex].HeaderText;
    }

    /// <summary>
    /// Exports the grid through an ExportForm. It uses print-layout column visibility during the
    /// export and restores screen visibility afterwards. sender must be a Button, because its name
    /// decides between file export and mail.
    /// </summary>
    private void button_export_Click(object sender, EventArgs e)
    {
        ExportForm exportForm = new ExportForm();
        string reference = TextLookup.Get(-690290061);
        // The reference part is used only when textBox8 has text; otherwise it is empty.
        if (textBox8.Text.Trim() != string.Empty)
        {
            reference += textBox8.Text.Trim();
        }
        else
        {
            reference = string.Empty;
        }
        this.Controls.Add(exportForm);
        exportForm.Top = 0;
        exportForm.Left = 0;
        string header = string.Empty;
        // With a job, the title is prefixed by the job label and the current date and time.
        if (jobLabel != string.Empty)
        {
            header = string.Concat(new string[]
            {
                TextLookup.Get(-690290078),
                jobLabel,
                TextLookup.Get(-690290096),
                DateTime.Now.ToShortDateString(),
                TextLookup.Get(-690231713),
                DateTime.Now.ToShortTimeString(),
                TextLookup.Get(-690250052)
            });
        }
        exportForm.Visible = false;
        // Print layout shows a column only if both its column checkbox and its print checkbox are
        // checked, and it hides the attachment icons.
        ApplyColumnVisibility(true);
        string title = string.Concat(new object[]
        {
            header,
            textBox2.Text,
            TextLookup.Get(-690290003),
            textBox1.Text,
            TextLookup.Get(-690290016),
            reference,
            TextLookup.Get(-690290028),
            jobQuantity
        });
        // Mail is chosen when sender's name equals button_mail's designer name. TsiSend2Mail_Click
        // passes button_mail for that reason.
        bool sendByMail = ((Button)sender).Name == TextLookup.Get(-690235257);
        exportForm.Export(dataGridView1, title, string.Empty, true, sendByMail, TsiPrintOption.Checked);
        // Restores the on-screen columns after the export has read the grid.
        ApplyColumnVisibility(false);
    }

    /// <summary>
    /// Animates the booking panel shrinking towards button_notBulk, then shows that button and
    /// hides the panel.
    /// </summary>
    private void button_close_Click(object sender, EventArgs e)
    {
        panel_lockThisNote.Top = button_notBulk.Top;
        // Each step removes 40 px of width and shifts 40 px right. Height shrinks 40 px per step
        // (moving down 5) while it is still taller than the button.
        while (panel_lockThisNote.Width > 40)
        {
            panel_lockThisNote.Width -= 40;
            panel_lockThisNote.Left += 40;
            if (panel_lockThisNote.Height > button_notBulk.Height)
            {
                panel_lockThisNote.Height -= 40;
                panel_lockThisNote.Top += 5;
            }
            AppData.Wait(1);
        }
        // Snaps to the button's size and top, then slides right in 10 px steps until reaching the
        // button's left.
        panel_lockThisNote.Width = button_notBulk.Width;
        panel_lockThisNote.Height = button_notBulk.Height;
        panel_lockThisNote.Top = button_notBulk.Top;
        while (panel_lockThisNote.Left < button_notBulk.Left)
        {
            panel_lockThisNote.Left += 10;
            AppData.Wait(1);
        }
        button_notBulk.Visible = true;
        panel_lockThisNote.Visible = false;
    }

    /// <summary>
    /// Reopens the booking panel, but only for users at level 2 or above; lower levels get an
    /// access notice.
    /// </summary>
    private void button_notBulk_Click(object sender, EventArgs e)
    {
        if (AppData.CurrentUser.Level < 2)
        {
            AppData.ShowAccessNotice(button_notBulk.Parent, 2, button_notBulk.Location);
            return;
        }
        // The summary view sorts and hides rows, so the grid is refreshed first and the booking
        // code walks the normal row set.
        if (TsiPrintPlus.Checked)
        {
            button_refresh_Click(null, null);
        }
        ShowProductionPanel();
    }

    /// <summary>
    /// Runs the chosen booking action, closes the panel, and asks the main window to refresh the
    /// job.
    /// </summary>
    private void button_lock_Click(object sender, EventArgs e)
    {
        bool booked = false;
        string question = string.Empty;
        // Progress position is the booking button's location offset by title_panel1, since that
        // button sits inside that panel.
        Point origin = title_panel1.Location;
        origin.X += button_notBulk.Left;
        origin.Y += button_notBulk.Top;
        AppData.ShowProgress(this, 5, origin);
        // Reserve moves the status to 1 and consume to 2, each only when its transaction
        // committed.
        if (radioButton1.Checked)
        {
            if (ReserveComponents())
            {
                jobStatus = 1;
            }
        }
        else if (radioButton3.Checked)
        {
            if (ConsumeComponents())
            {
                jobStatus = 2;
            }
        }
        else if (radioButton2.Checked)
        {
            // For status 0 or 1, booking a produced quantity different from the order quantity
            // asks for confirmation. Cancel stops before any change.
            if (jobStatus < 2 && AppData.ToNumber(textBox_orderQty.Text) != AppData.ToNumber(textBox_newProducedQty.Text))
            {
                if (jobStatus == 0)
                {
                    question = string.Concat((object)TextLookup.Get(-690289928), (object)AppData.ToNumber(textBox_newProducedQty.Text), (object)TextLookup.Get(-690289885));
                }
                if (jobStatus == 1)
                {
                    question = string.Concat((object)TextLookup.Get(-690289760), (object)AppData.ToNumber(textBox_newProducedQty.Text), (object)TextLookup.Get(-690290646));
                }
                if (MessageBox.Show(question, string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                {
                    return;
                }
            }
            // Rejects negative new quantities, or both being zero.
            if (AppData.ToNumber(textBox_newOtherQty.Text) < 0d || AppData.ToNumber(textBox_newProducedQty.Text) < 0d)
            {
                MessageBox.Show(TextLookup.Get(-690290540));
                return;
            }
            if (AppData.ToNumber(textBox_newOtherQty.Text) == 0d && AppData.ToNumber(textBox_newProducedQty.Text) == 0d)
            {
                MessageBox.Show(TextLookup.Get(-690290456));
                return;
            }
            // Rejects bookings whose cumulative total exceeds the order. Example: order 100,
            // produced 60, other 5, new 40 gives 105 and is refused.
            if (AppData.ToNumber(textBox_otherQty.Text) + AppData.ToNumber(textBox_producedQty.Text) + AppData.ToNumber(textBox_newOtherQty.Text) + AppData.ToNumber(textBox_newProducedQty.Text) > AppData.ToNumber(textBox_orderQty.Text))
            {
                MessageBox.Show(TextLookup.Get(-690290369));
                return;
            }
            // BookProduction returns 2 or 3 on success and -1 on failure. Only a success updates
            // jobStatus.
            int newStatus = BookProduction();
            if (newStatus > 1)
            {
                jobStatus = newStatus;
            }
            booked = true;
        }
        // The panel is closed with its animation whichever choice ran and whether or not it
        // succeeded.
        button_close_Click(null, null);
        // The booking button is hidden once the job is complete or after any production booking.
        if (jobStatus == 3 || booked)
        {
            button_notBulk.Visible = false;
        }
        AppData.MainWindow.QueueOrderRefresh(jobId);
        // After a production booking the part itself is recalculated and its entry refreshed.
        if (radioButton2.Checked)
        {
            AppData.RecalculateItem(partId);
            AppData.MainWindow.RefreshEntry(partId);
        }
        AppData.ShowProgress(this, 1);
    }

    /// <summary>
    /// Reserves the grid's quantities for the job in one transaction. Four statements run per row,
    /// then a final one stores the expansion mode for the job. Returns true only after commit.
    /// </summary>
    private bool ReserveComponents()
    {
        int row = 0;
        int itemId = 0;
        double quantity = 0d;
        bool success = false;
        string error = string.Empty;
        DbConnection connection = AppData.CreateConnection();
        DbCommand command = AppData.CreateCommand(connection);
        connection.Open();
        // Every statement below runs in this transaction, so any failure rolls back the whole
        // reservation.
        command.Transaction = connection.BeginTransaction();
        try
        {
            for (row = 1; row < dataGridView1.RowCount; row++)
            {
                // Starts at row 1 to skip the root. Rows with an empty column 5 qualify, and when
                // expandSubAssemblies is false every row qualifies.
                if (string.Concat(dataGridView1[5, row].Value) == string.Empty || !expandSubAssemblies)
                {
                    itemId = (int)AppData.ToNumber(string.Concat(dataGridView1[0, row].Value));
                    quantity = AppData.ToNumber(string.Concat(dataGridView1[23, row].Value));
                    // The first statement records job, item and scaled quantity from column 23.
                    command.CommandText = string.Concat(new object[] { TextLookup.Get(-690290319), jobId, TextLookup.Get(-690242252), itemId, TextLookup.Get(-690242252), AppData.FormatNumber(quantity), TextLookup.Get(-690255593) });
                    command.ExecuteNonQuery();
                    command.CommandText = string.Concat(new object[] { TextLookup.Get(-690290264), AppData.FormatNumber(quantity), TextLookup.Get(-690226508), itemId, TextLookup.Get(-690226672), siteId });
                    // Update-then-insert: when the per-site update for the item affects no row, an
                    // insert creates it with the quantity.
                    if (command.ExecuteNonQuery() < 1)
                    {
                        command.CommandText = string.Concat(new object[] { TextLookup.Get(-690225795), itemId, TextLookup.Get(-690242252), siteId, TextLookup.Get(-690290199), AppData.FormatNumber(quantity), TextLookup.Get(-690290212) });
                        command.ExecuteNonQuery();
                    }
                    command.CommandText = string.Concat(new object[] { TextLookup.Get(-690290222), AppData.FormatNumber(quantity), TextLookup.Get(-690226451), itemId });
                    command.ExecuteNonQuery();
                }
            }
            // The expansion mode is stored as 1 or 0 with the job.
            int allLevels = 0;
            if (expandSubAssemblies)
            {
                allLevels = 1;
            }
            command.CommandText = string.Concat(new object[] { TextLookup.Get(-690289125), allLevels, TextLookup.Get(-690227358), jobId });
            command.ExecuteNonQuery();
            command.Transaction.Commit();
            success = true;
        }
        catch (Exception ex)
        {
            // Any exception rolls back all rows. The message is shown after the connection closes
            // and false is returned.
            command.Transaction.Rollback();
            error = TextLookup.Get(-690289048) + ex.Message;
            success = false;
        }
        connection.Close();
        if (!success)
        {
            MessageBox.Show(error);
        }
        return success;
    }

    /// <summary>
    /// Books component consumption for the job. It re-reads the job's status and label, undoes an
    /// existing reservation when the status is 1, then lowers stock for each plain grid row and
    /// logs it, all in one write transaction.
    /// </summary>
    private bool ConsumeComponents()
    {
        bool success = false;
        int affected = 0;
        double stock = 0d;
        int row = 0;
        int itemId = 0;
        double quantity = 0d;
        string error = string.Empty;
        // The description is a prefix plus the part code, cut to 50 characters.
        string description = TextLookup.Get(-690288901) + textBox2.Text;
        if (description.Length > 50)
        {
            description = description.Substring(0, 50);
        }
        // Reads run on a separate connection outside the transaction, and all writes run on the
        // second connection inside it.
        DbConnection readConnection = AppData.CreateConnection();
        DbCommand readCommand = AppData.CreateCommand(readConnection);
        DbConnection writeConnection = AppData.CreateConnection();
        DbCommand writeCommand = AppData.CreateCommand(writeConnection);
        readConnection.Open();
        writeConnection.Open();
        writeCommand.Transaction = writeConnection.BeginTransaction();
        try
        {
            // Status and label come from the database here, not from the cached fields, and the
            // fields are updated with them.
            readCommand.CommandText = string.Concat((object)TextLookup.Get(-690288924), (object)jobId);
            DbDataReader reader = readCommand.ExecuteReader();
            if (reader.Read())
            {
                jobStatus = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690250040)]));
                jobLabel = string.Concat(reader[TextLookup.Get(-690249890)]);
            }
            reader.Close();
            // For a reserved job, each reserved line is reversed with two statements, and the
            // job's reserved lines are then cleared by job id.
            if (jobStatus == 1)
            {
                readCommand.CommandText = string.Concat((object)TextLookup.Get(-690288858), (object)jobId);
                reader = readCommand.ExecuteReader();
                while (reader.Read())
                {
                    quantity = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690249906)]));
                    itemId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257021)]));
                    writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690288798), AppData.FormatNumber(quantity), TextLookup.Get(-690226508), itemId, TextLookup.Get(-690226672), siteId });
                    writeCommand.ExecuteNonQuery();
                    writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690288732), AppData.FormatNumber(quantity), TextLookup.Get(-690226451), itemId });
                    writeCommand.ExecuteNonQuery();
                }
                writeCommand.CommandText = string.Concat((object)TextLookup.Get(-690288658), (object)jobId);
                writeCommand.ExecuteNonQuery();
            }
            reader.Close();
            // Loops from row 0. The root is excluded because FillForm gave it a non-empty column
            // 5.
            for (row = 0; row < dataGridView1.RowCount; row++)
            {
                if (string.Concat(dataGridView1[5, row].Value) == string.Empty)
                {
                    itemId = (int)AppData.ToNumber(string.Concat(dataGridView1[0, row].Value));
                    quantity = AppData.ToNumber(string.Concat(dataGridView1[23, row].Value));
                    writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690227757), itemId, TextLookup.Get(-690226672), siteId });
                    // Reads the current site stock, then writes stock minus quantity. Example:
                    // stock 12, quantity 5 gives 7. If no stock row exists, one is inserted with
                    // -5.
                    stock = AppData.ToNumber(string.Concat(writeCommand.ExecuteScalar()));
                    writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690289602), AppData.FormatNumber(stock - quantity), TextLookup.Get(-690226508), itemId, TextLookup.Get(-690226672), siteId });
                    affected = writeCommand.ExecuteNonQuery();
                    if (affected < 1)
                    {
                        writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690225795), itemId, TextLookup.Get(-690242252), siteId, TextLookup.Get(-690225787), AppData.FormatNumber(0d - quantity), TextLookup.Get(-690275460) });
                        writeCommand.ExecuteNonQuery();
                    }
                    writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690289652), AppData.FormatNumber(quantity), TextLookup.Get(-690226451), itemId });
                    writeCommand.ExecuteNonQuery();
                    // The log row records item, date, job label, quantity, description, job id,
                    // the stock before the change, and site. Text values go through EscapeSql.
                    writeCommand.CommandText = string.Concat(new object[]
                    {
                        TextLookup.Get(-690289569), itemId,
                        TextLookup.Get(-690242252), AppData.FormatSqlDate(DateTime.Today),
                        TextLookup.Get(-690289443), AppData.EscapeSql(jobLabel),
                        TextLookup.Get(-690248029), AppData.FormatNumber(quantity),
                        TextLookup.Get(-690242465), AppData.EscapeSql(description),
                        TextLookup.Get(-690248029), jobId,
                        TextLookup.Get(-690242252), AppData.FormatNumber(stock),
                        TextLookup.Get(-690242252), siteId,
                        TextLookup.Get(-690255593)
                    });
                    writeCommand.ExecuteNonQuery();
                    // The main window's entry is refreshed before commit, so a later rollback can
                    // leave it showing values that were not saved.
                    AppData.MainWindow.RefreshEntry(itemId);
                }
            }
            // A final statement keyed by job id runs before commit.
            writeCommand.CommandText = string.Concat((object)TextLookup.Get(-690289460), (object)jobId);
            writeCommand.ExecuteNonQuery();
            writeCommand.Transaction.Commit();
            success = true;
        }
        catch (Exception ex)
        {
            // Rollback undoes every write of this call. Reads on the other connection need no
            // undo.
            writeCommand.Transaction.Rollback();
            error = TextLookup.Get(-690289386) + ex.Message;
            success = false;
        }
        readConnection.Close();
        writeConnection.Close();
        if (!success)
        {
            MessageBox.Show(error);
        }
        return success;
    }

    /// <summary>
    /// Books produced and other quantities for the job. Components are consumed first if that has
    /// not happened (status below 2). Then the part's stock is raised, the job's totals and status
    /// are updated, and the result is logged.
    /// </summary>
    private int BookProduction()
    {
        int producedQuantity = (int)AppData.ToNumber(textBox_producedQty.Text);
        int otherQuantity = (int)AppData.ToNumber(textBox_otherQty.Text);
        int newProduced = (int)AppData.ToNumber(textBox_newProducedQty.Text);
        int newOther = (int)AppData.ToNumber(textBox_newOtherQty.Text);
        // Status 3 unless the new cumulative total is short of the job quantity. Example: job 100,
        // produced 60, other 5, new produced 30 gives 95, so status 2; new produced 35 gives 100,
        // so status 3.
        int newStatus = 3;
        if (newProduced + newOther + producedQuantity + otherQuantity < jobQuantity)
        {
            newStatus = 2;
        }
        int result = -1;
        double stock = 0d;
        int row = 0;
        int itemId = 0;
        double quantity = 0d;
        string error = string.Empty;
        string description = TextLookup.Get(-690288901) + textBox2.Text;
        if (description.Length > 50)
        {
            description = description.Substring(0, 50);
        }
        DbConnection readConnection = AppData.CreateConnection();
        DbCommand readCommand = AppData.CreateCommand(readConnection);
        DbConnection writeConnection = AppData.CreateConnection();
        DbCommand writeCommand = AppData.CreateCommand(writeConnection);
        readConnection.Open();
        writeConnection.Open();
        writeCommand.Transaction = writeConnection.BeginTransaction();
        try
        {
            // Uses the cached jobStatus. A reserved job has its reservation reversed first, with
            // the same two statements in the other order and a site-filtered variant.
            if (jobStatus == 1)
            {
                readCommand.CommandText = string.Concat((object)TextLookup.Get(-690288858), (object)jobId);
                DbDataReader reader = readCommand.ExecuteReader();
                while (reader.Read())
                {
                    quantity = AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690249906)]));
                    itemId = (int)AppData.ToNumber(string.Concat(reader[TextLookup.Get(-690257021)]));
                    writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690288732), AppData.FormatNumber(quantity), TextLookup.Get(-690226451), itemId });
                    writeCommand.ExecuteNonQuery();
                    writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690288798), AppData.FormatNumber(quantity), TextLookup.Get(-690225893), siteId, TextLookup.Get(-690289234), itemId });
                    writeCommand.ExecuteNonQuery();
                }
                reader.Close();
                writeCommand.CommandText = string.Concat((object)TextLookup.Get(-690288658), (object)jobId);
                writeCommand.ExecuteNonQuery();
            }
            // Statuses 0 and 1 still need component consumption, done row by row as in
            // ConsumeComponents.
            if (jobStatus < 2)
            {
                for (row = 0; row < dataGridView1.RowCount; row++)
                {
                    if (string.Concat(dataGridView1[5, row].Value) == string.Empty)
                    {
                        itemId = (int)AppData.ToNumber(string.Concat(dataGridView1[0, row].Value));
                        quantity = AppData.ToNumber(string.Concat(dataGridView1[23, row].Value));
                        writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690226004), siteId, TextLookup.Get(-690289234), itemId });
                        stock = AppData.ToNumber(string.Concat(writeCommand.ExecuteScalar()));
                        writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690289602), AppData.FormatNumber(stock - quantity), TextLookup.Get(-690225893), siteId, TextLookup.Get(-690225946), itemId });
                        if (writeCommand.ExecuteNonQuery() < 1)
                        {
                            writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690225795), itemId, TextLookup.Get(-690242252), siteId, TextLookup.Get(-690225787), AppData.FormatNumber(0d - quantity), TextLookup.Get(-690275460) });
                            writeCommand.ExecuteNonQuery();
                        }
                        writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690289652), AppData.FormatNumber(quantity), TextLookup.Get(-690226451), itemId });
                        writeCommand.ExecuteNonQuery();
                        writeCommand.CommandText = string.Concat(new object[]
                        {
                            TextLookup.Get(-690289259), itemId,
                            TextLookup.Get(-690242252), AppData.FormatSqlDate(DateTime.Today),
                            TextLookup.Get(-690289443), AppData.EscapeSql(jobLabel),
                            TextLookup.Get(-690248029), AppData.FormatNumber(quantity),
                            TextLookup.Get(-690242465), AppData.EscapeSql(description),
                            TextLookup.Get(-690248029), jobId,
                            TextLookup.Get(-690242252), AppData.FormatNumber(stock),
                            TextLookup.Get(-690242252), siteId,
                            TextLookup.Get(-690255593)
                        });
                        writeCommand.ExecuteNonQuery();
                        AppData.MainWindow.RefreshEntry(itemId);
                    }
                }
            }
            // Part stock at the site is read before adding newProduced, and that prior value is
            // logged.
            writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690227757), partId, TextLookup.Get(-690226672), siteId });
            stock = AppData.ToNumber(string.Concat(writeCommand.ExecuteScalar()));
            writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690288108), AppData.FormatNumber((double)newProduced), TextLookup.Get(-690226451), partId });
            writeCommand.ExecuteNonQuery();
            // Update-then-insert again: a missing stock row for the part is created with
            // newProduced.
            writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690289602), AppData.FormatNumber(stock + newProduced), TextLookup.Get(-690226508), partId, TextLookup.Get(-690226672), siteId });
            if (writeCommand.ExecuteNonQuery() < 1)
            {
                writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690225795), partId, TextLookup.Get(-690242252), siteId, TextLookup.Get(-690225787), AppData.FormatNumber((double)newProduced), TextLookup.Get(-690275460) });
                writeCommand.ExecuteNonQuery();
            }
            // The job stores the new status and cumulative totals: produced plus newProduced,
            // other plus newOther.
            writeCommand.CommandText = string.Concat(new object[] { TextLookup.Get(-690288025), newStatus, TextLookup.Get(-690288061), producedQuantity + newProduced, TextLookup.Get(-690287955), otherQuantity + newOther, TextLookup.Get(-690227358), jobId });
            writeCommand.ExecuteNonQuery();
            description = TextLookup.Get(-690282895) + textBox2.Text;
            if (description.Length > 50)
            {
                description = description.Substring(0, 50);
            }
            writeCommand.CommandText = string.Concat(new object[]
            {
                TextLookup.Get(-690289259), partId,
                TextLookup.Get(-690242252), AppData.FormatSqlDate(DateTime.Today),
                TextLookup.Get(-690287979), AppData.EscapeSql(jobLabel),
                TextLookup.Get(-690248029), AppData.FormatNumber((double)newProduced),
                TextLookup.Get(-690242465), AppData.EscapeSql(description),
                TextLookup.Get(-690248029), jobId,
                TextLookup.Get(-690242252), AppData.FormatNumber(stock),
                TextLookup.Get(-690242252), siteId,
                TextLookup.Get(-690255593)
            });
            writeCommand.ExecuteNonQuery();
            // Commits all bookings together. The result then carries newStatus, 2 or 3.
            writeCommand.Transaction.Commit();
            AppData.MainWindow.RefreshEntry(itemId);
            result = newStatus;
        }
        catch (Exception ex)
        {
            writeCommand.Transaction.Rollback();
            error = TextLookup.Get(-690287873) + ex.Message;
            result = -1;
        }
        readConnection.Close();
        writeConnection.Close();
        // Success always yields 2 or 3, so the message appears only after a failure.
        if (result < 2)
        {
            MessageBox.Show(error);
        }
        return result;
    }

    /// <summary>
    /// Any choice enables the confirm button. The quantities panel is shown only for the production
    /// choice, identified by its designer name.
    /// </summary>
    private void radioButton_Click(object sender, EventArgs e)
    {
        button_lock.Enabled = true;
        if (((RadioButton)sender).Name == TextLookup.Get(-690278953))
        {
            panel_quantities.Visible = true;
            return;
        }
        panel_quantities.Visible = false;
    }

    /// <summary>
    /// Stores a column's width keyed by header text, except while AppData is loading a layout, so
    /// applying stored widths does not write them back.
    /// </summary>
    private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        if (!AppData.IsLoadingLayout())
        {
            AppData.SaveColumnWidth(this, dataGridView1, e.Column.HeaderText, e.Column.Width);
        }
    }

    /// <summary>
    /// Opens the print menu 15 px below and right of the cursor.
    /// </summary>
    private void button9_Click(object sender, EventArgs e)
    {
        printContext.Show(Control.MousePosition.X + 15, Control.MousePosition.Y + 15);
    }

    /// <summary>
    /// Saves the chooser's choices, closes it, and applies them. Icons load here if the attachment
    /// column has just become visible.
    /// </summary>
    private void button_ListOfColumns_Click(object sender, EventArgs e)
    {
        SaveColumnSettings();
        panel1.Visible = false;
        ApplyColumnVisibility(false);
        LoadAttachmentIcons();
    }

    /// <summary>
    /// Column checkboxes in storage order. Position i pairs with position i of PrintCheckBoxes and
    /// with character i of both stored strings, so reordering either array changes how stored
    /// settings are read.
    /// </summary>
    private CheckBox[] ColumnCheckBoxes()
    {
        return new CheckBox[]
        {
            checkBox8, checkBox10, checkBox9, checkBox7, checkBox6, checkBox5, checkBox4, checkBox2, checkBox1,
            checkBox3, checkBox12, checkBox17, checkBox27, checkBox29, checkBox31, checkBox35, checkBox34
        };
    }

    /// <summary>
    /// Print checkboxes in the same order. Position 14 pairs the attachment choice with a disabled
    /// box, because icons are never printed.
    /// </summary>
    private CheckBox[] PrintCheckBoxes()
    {
        return new CheckBox[]
        {
            checkBox13, checkBox19, checkBox24, checkBox11, checkBox15, checkBox23, checkBox22, checkBox21, checkBox20,
            checkBox18, checkBox25, checkBox16, checkBox26, checkBox28, checkBox30, checkBox33, checkBox32
        };
    }

    /// <summary>
    /// Stores two 17-character Y/N strings: shown per column box, and printed only when both boxes
    /// of a pair are checked. Example: checkBox8 checked with checkBox13 unchecked gives Y and N at
    /// position 0.
    /// </summary>
    private void SaveColumnSettings()
    {
        CheckBox[] columnBoxes = ColumnCheckBoxes();
        CheckBox[] printBoxes = PrintCheckBoxes();
        char[] shown = new char[columnBoxes.Length];
        char[] printed = new char[columnBoxes.Length];
        for (int i = 0; i < columnBoxes.Length; i++)
        {
            shown[i] = columnBoxes[i].Checked ? 'Y' : 'N';
            // The attachment column is stored as not printed regardless of its print box.
            if (i == 14)
            {
                printed[i] = 'N';
            }
            else
            {
                printed[i] = (columnBoxes[i].Checked && printBoxes[i].Checked) ? 'Y' : 'N';
            }
        }
        // Both strings go under one setting key, which LoadColumnSettings reads back.
        AppData.SaveSetting(TextLookup.Get(-690287849), new string(shown), new string(printed));
    }

    /// <summary>
    /// Reads the two stored strings and sets both checkbox sets from them, then applies screen
    /// visibility.
    /// </summary>
    private void LoadColumnSettings()
    {
        string shown = string.Empty;
        string printed = string.Empty;
        AppData.LoadSetting(TextLookup.Get(-690287849), out shown, out printed);
        // A fixed suffix is appended to both strings before the per-position reads.
        shown += TextLookup.Get(-690287870);
        printed += TextLookup.Get(-690287870);
        CheckBox[] columnBoxes = ColumnCheckBoxes();
        CheckBox[] printBoxes = PrintCheckBoxes();
        for (int i = 0; i < columnBoxes.Length; i++)
        {
            // A position counts as checked only when its character equals the lookup value.
            // Setting Checked raises columnCheckBox_CheckedChanged for the column boxes that have
            // it wired.
            columnBoxes[i].Checked = shown.Substring(i, 1) == TextLookup.Get(-690251374);
            if (i == 14)
            {
                printBoxes[i].Checked = false;
            }
            else
            {
                printBoxes[i].Checked = printed.Substring(i, 1) == TextLookup.Get(-690251374);
            }
            // A print box is visible only next to a checked column box.
            printBoxes[i].Visible = columnBoxes[i].Checked;
        }
        ApplyColumnVisibility(false);
    }

    /// <summary>
    /// Sets column visibility from the summary state and the checkboxes. With printLayout true, a
    /// column needs both its column box and its print box, which is the export view.
    /// </summary>
    private void ApplyColumnVisibility(bool printLayout)
    {
        // In summary mode, row numbers, per-parent and scaled quantities and column 30 are hidden,
        // and the summed quantity column 24 is shown.
        dataGridView1.Columns[1].Visible = !TsiPrintPlus.Checked;
        dataGridView1.Columns[21].Visible = !TsiPrintPlus.Checked;
        if (TsiPrintPlus.Checked)
        {
            dataGridView1.Columns[23].Visible = false;
        }
        else
        {
            dataGridView1.Columns[23].Visible = (int)AppData.ToNumber(textBox4.Text) > 1 || hasSubAssemblies;
        }
        dataGridView1.Columns[30].Visible = !TsiPrintPlus.Checked;
        dataGridView1.Columns[24].Visible = TsiPrintPlus.Checked;
        // The level column shows only when sub-assemblies exist and the summary is off.
        dataGridView1.Columns[2].Visible = hasSubAssemblies && !TsiPrintPlus.Checked;
        if (!printLayout)
        {
            dataGridView1.Columns[10].Visible = checkBox31.Checked;
            dataGridView1.Columns[12].Visible = checkBox8.Checked;
            dataGridView1.Columns[28].Visible = checkBox10.Checked;
            // Summed cost appears only in summary mode and only while the unit cost column is
            // chosen.
            dataGridView1.Columns[29].Visible = TsiPrintPlus.Checked;
            if (!checkBox10.Checked)
            {
                dataGridView1.Columns[29].Visible = false;
            }
            dataGridView1.Columns[13].Visible = checkBox9.Checked;
            dataGridView1.Columns[7].Visible = checkBox7.Checked;
            dataGridView1.Columns[14].Visible = checkBox6.Checked;
            dataGridView1.Columns[25].Visible = checkBox12.Checked;
            // Column 26 is hidden here on both paths, although FillForm makes it visible.
            dataGridView1.Columns[26].Visible = false;
            dataGridView1.Columns[15].Visible = checkBox5.Checked;
            dataGridView1.Columns[16].Visible = checkBox4.Checked;
            // The three renamable columns also need their checkbox enabled, which FillForm clears
            // when their caption is unused.
            dataGridView1.Columns[8].Visible = checkBox2.Checked && checkBox2.Enabled;
            dataGridView1.Columns[19].Visible = checkBox1.Checked && checkBox1.Enabled;
            dataGridView1.Columns[20].Visible = checkBox3.Checked && checkBox3.Enabled;
            dataGridView1.Columns[30].Visible = checkBox27.Checked;
            dataGridView1.Columns[27].Visible = checkBox29.Checked;
            dataGridView1.Columns[17].Visible = checkBox35.Checked;
            dataGridView1.Columns[18].Visible = checkBox34.Checked;
            return;
        }
        // Icons never appear in print layout.
        dataGridView1.Columns[10].Visible = false;
        dataGridView1.Columns[12].Visible = checkBox8.Checked && checkBox13.Checked;
        dataGridView1.Columns[28].Visible = checkBox10.Checked && checkBox19.Checked;
        dataGridView1.Columns[29].Visible = TsiPrintPlus.Checked;
        if (!checkBox10.Checked)
        {
            dataGridView1.Columns[29].Visible = false;
        }
        dataGridView1.Columns[13].Visible = checkBox9.Checked && checkBox24.Checked;
        dataGridView1.Columns[7].Visible = checkBox7.Checked && checkBox11.Checked;
        dataGridView1.Columns[14].Visible = checkBox6.Checked && checkBox15.Checked;
        dataGridView1.Columns[25].Visible = checkBox12.Checked && checkBox25.Checked;
        dataGridView1.Columns[26].Visible = false;
        dataGridView1.Columns[15].Visible = checkBox5.Checked && checkBox23.Checked;
        dataGridView1.Columns[16].Visible = checkBox4.Checked && checkBox22.Checked;
        dataGridView1.Columns[8].Visible = checkBox2.Checked && checkBox21.Checked;
        dataGridView1.Columns[19].Visible = checkBox1.Checked && checkBox20.Checked;
        dataGridView1.Columns[20].Visible = checkBox3.Checked && checkBox18.Checked;
        dataGridView1.Columns[30].Visible = checkBox27.Checked && checkBox26.Checked;
        dataGridView1.Columns[27].Visible = checkBox29.Checked && checkBox28.Checked;
        dataGridView1.Columns[17].Visible = checkBox35.Checked && checkBox33.Checked;
        dataGridView1.Columns[18].Visible = checkBox34.Checked && checkBox32.Checked;
    }

    /// <summary>
    /// Merges rows per item. It sorts by item id so equal items sit together, sums quantity and
    /// cost per run into the last row of that run, and hides the other rows. Example: item 7 with 4
    /// and 6 at unit cost 2.5 gives 10 and 25 on its last row.
    /// </summary>
    private void BuildSummary()
    {
        dataGridView1.Rows[0].Visible = false;
        // Sorting moves the hidden root row to wherever its item id falls.
        dataGridView1.Sort(dataGridView1.Columns[0], ListSortDirection.Ascending);
        dataGridView1.Columns[24].Visible = true;
        dataGridView1.Columns[29].Visible = true;
        int row = 0;
        // If the hidden root ended up at the top, the accumulation starts at row 1.
        if (!dataGridView1.Rows[0].Visible)
        {
            row = 1;
        }
        int previousItemId = (int)AppData.ToNumber(string.Concat(dataGridView1[0, row].Value));
        int itemId = previousItemId;
        double quantity = AppData.ToNumber(string.Concat(dataGridView1[23, row].Value));
        double totalQuantity = quantity;
        double totalCost = AppData.ToNumber(string.Concat(dataGridView1[28, row].Value)) * quantity;
        row++;
        // Each item-id change closes the previous run: its totals go to row - 1 and new totals
        // start from the current row.
        for (; row < dataGridView1.RowCount; row++)
        {
            itemId = (int)AppData.ToNumber(string.Concat(dataGridView1[0, row].Value));
            if (itemId == previousItemId)
            {
                quantity = AppData.ToNumber(string.Concat(dataGridView1[23, row].Value));
                totalQuantity += quantity;
                totalCost += AppData.ToNumber(string.Concat(dataGridView1[28, row].Value)) * quantity;
            }
            else
            {
                // Totals are formatted and parsed back, rounding them to the summary formats.
                dataGridView1[24, row - 1].Value = AppData.ToNumber(AppData.FormatValue(totalQuantity, TextLookup.Get(-690251961)));
                dataGridView1[29, row - 1].Value = AppData.ToNumber(AppData.FormatValue(totalCost, AppData.CurrencyFormat));
                quantity = AppData.ToNumber(string.Concat(dataGridView1[23, row].Value));
                totalCost = AppData.ToNumber(string.Concat(dataGridView1[28, row].Value)) * quantity;
                totalQuantity = quantity;
            }
            previousItemId = itemId;
        }
        dataGridView1[24, row - 1].Value = AppData.ToNumber(AppData.FormatValue(totalQuantity, TextLookup.Get(-690251961)));
        dataGridView1[29, row - 1].Value = AppData.ToNumber(AppData.FormatValue(totalCost, AppData.CurrencyFormat));
        // Rows without a total and rows with one particular make type are hidden, leaving one
        // visible row per item.
        for (row = 0; row < dataGridView1.RowCount; row++)
        {
            if (dataGridView1[24, row].Value == null)
            {
                dataGridView1.Rows[row].Visible = false;
            }
            if (string.Concat(dataGridView1[11, row].Value) == TextLookup.Get(-690251199))
            {
                dataGridView1.Rows[row].Visible = false;
            }
        }
        label10.Text = TextLookup.Get(-690287768) + textBox2.Text;
    }

    /// <summary>
    /// Opens the column chooser at a fixed spot near the top left.
    /// </summary>
    private void TsiColumns_Click(object sender, EventArgs e)
    {
        panel1.Left = 58;
        panel1.Top = 3;
        panel1.Visible = true;
    }

    /// <summary>
    /// Passes button_export as sender, because the export handler casts sender to Button and tests
    /// its name.
    /// </summary>
    private void TsiSave2Excel_Click(object sender, EventArgs e)
    {
        button_export_Click(button_export, null);
    }

    private void TsiSend2Mail_Click(object sender, EventArgs e)
    {
        button_export_Click(button_mail, null);
    }

    /// <summary>
    /// Switches to one level: refills with explode false, then sets a caption after FillForm's own
    /// caption.
    /// </summary>
    private void TsiSingleLevel_Click(object sender, EventArgs e)
    {
        TsiSingleLevel.Checked = true;
        TsiMultiLevel.Checked = false;
        expandSubAssemblies = false;
        FillForm(false);
        // Overrides the caption that UpdateCaption set during the fill.
        label10.Text = TextLookup.Get(-690287799);
    }

    /// <summary>
    /// Switches to full expansion and refills with explode true.
    /// </summary>
    private void TsiMultiLevel_Click(object sender, EventArgs e)
    {
        TsiSingleLevel.Checked = false;
        TsiMultiLevel.Checked = true;
        expandSubAssemblies = true;
        FillForm(true);
        label10.Text = TextLookup.Get(-690287708);
    }

    /// <summary>
    /// Toggles the summary view and then reapplies column visibility for the new state.
    /// </summary>
    private void TsiPrintPlus_Click(object sender, EventArgs e)
    {
        if (TsiPrintPlus.Checked)
        {
            TsiPrintPlus.Checked = false;
            // Leaving the summary: all rows are made visible first, because a hidden row's cell
            // cannot become the current cell.
            for (int row = 0; row < dataGridView1.RowCount; row++)
            {
                dataGridView1.Rows[row].Visible = true;
            }
            dataGridView1.CurrentCell = dataGridView1[6, 0];
            // Sorting by row number restores the order in which FillForm built the rows.
            dataGridView1.Sort(dataGridView1.Columns[1], ListSortDirection.Ascending);
            clickedHeader = string.Empty;
            UpdateCaption();
            dataGridView1.Rows[0].Visible = true;
            TsiSingleLevel.Enabled = true;
            TsiMultiLevel.Enabled = true;
            TsiColumns.Enabled = true;
            // Sorting returns to the rule used after a fill: allowed only without pending
            // expansion.
            AppData.SetColumnsSortable(dataGridView1, !hasPendingExpansion);
        }
        else
        {
            TsiPrintPlus.Checked = true;
            // Rows are put in build order before BuildSummary sorts them by item id.
            dataGridView1.Sort(dataGridView1.Columns[1], ListSortDirection.Ascending);
            BuildSummary();
            TsiSingleLevel.Enabled = false;
            TsiMultiLevel.Enabled = false;
            TsiColumns.Enabled = false;
            // Level switch and column chooser are locked during the summary, and every column
            // becomes sortable.
            AppData.SetColumnsSortable(dataGridView1, true);
        }
        ApplyColumnVisibility(false);
    }

    /// <summary>
    /// Shows a message using the column menu entry's text as title.
    /// </summary>
    private void button8_Click(object sender, EventArgs e)
    {
        MessageBox.Show(TextLookup.Get(-690287740), TextLookup.Get(-690285399));
    }

    /// <summary>
    /// Shows or hides a column box's partner print box in panel3. The partner's name is derived by
    /// replacing one substring of the sender's name.
    /// </summary>
    private void columnCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (sender is CheckBox)
        {
            string partnerName = ((CheckBox)sender).Name;
            partnerName = partnerName.Replace(TextLookup.Get(-690287072), TextLookup.Get(-690234536));
            try
            {
                // Controls[name] returns null when no control has that name, so a missing partner
                // throws here and the empty catch ignores it.
                panel3.Controls[partnerName].Visible = ((CheckBox)sender).Checked;
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Discards unsaved chooser changes by reloading the stored settings, then closes the chooser.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        LoadColumnSettings();
        panel1.Visible = false;
    }

    /// <summary>
    /// Overlays a RecordsView for this job and site, anchored to all edges so it resizes with the
    /// control.
    /// </summary>
    private void TsiRecordsView_Click(object sender, EventArgs e)
    {
        RecordsView recordsView = new RecordsView(jobId, siteId);
        recordsView.Top = 0;
        recordsView.Left = 0;
        recordsView.Size = this.Size;
        recordsView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.Controls.Add(recordsView);
        recordsView.BringToFront();
    }

    /// <summary>
    /// Toggles the print option and saves it under the key timer1_Tick reads. The checked state is
    /// passed to every export.
    /// </summary>
    private void TsiPrintOption_Click(object sender, EventArgs e)
    {
        string setting = TextLookup.Get(-690251374);
        if (TsiPrintOption.Checked)
        {
            TsiPrintOption.Checked = false;
            setting = TextLookup.Get(-690238518);
        }
        else
        {
            TsiPrintOption.Checked = true;
            setting = TextLookup.Get(-690251374);
        }
        // Stores the checked or unchecked value with a fixed second value.
        AppData.SaveSetting(TextLookup.Get(-690283424), setting, TextLookup.Get(-690244803));
    }

    /// <summary>
    /// A click on an attachment icon opens an AttachmentPanel for that row's item near the cursor.
    /// </summary>
    private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        int row = e.RowIndex;
        int column = e.ColumnIndex;
        // Only column 10 cells with a value react, which are the rows given an icon. Header clicks
        // have row -1 and are excluded.
        if (column == 10 && row >= 0 && string.Concat(dataGridView1.Rows[row].Cells[10].Value) != string.Empty)
        {
            // The previous panel is disposed, so only one is open.
            if (attachmentPanel != null)
            {
                attachmentPanel.Dispose();
            }
            int itemId = (int)AppData.ToNumber(string.Concat(dataGridView1[0, row].Value));
            attachmentPanel = new AttachmentPanel(itemId, true);
            attachmentPanel.Location = this.PointToClient(Control.MousePosition);
            // Placed left of the cursor by its width plus 30 and 15 px lower. A left edge under 10
            // is moved to 5.
            attachmentPanel.Left -= attachmentPanel.Width + 30;
            attachmentPanel.Top += 15;
            if (attachmentPanel.Left < 10)
            {
                attachmentPanel.Left = 5;
            }
            // A panel running past the bottom is lifted to end 10 px above it, but its top is
            // never above 5. Example: height 666, panel 300, cursor y 500 gives top 515, bottom
            // 815, so top becomes 356.
            if (attachmentPanel.Bottom > this.Height)
            {
                attachmentPanel.Top = this.Height - (attachmentPanel.Height + 10);
                if (attachmentPanel.Top < 5)
                {
                    attachmentPanel.Top = 5;
                }
            }
            this.Controls.Add(attachmentPanel);
            attachmentPanel.BringToFront();
        }
    }

    /// <summary>
    /// Saves the column order once after a drag, with the row number column pinned first.
    /// </summary>
    private void timer2_Tick(object sender, EventArgs e)
    {
        timer2.Enabled = false;
        // Column 1 is forced to display position 0 before saving, so the stored order keeps it
        // first.
        dataGridView1.Columns[1].DisplayIndex = 0;
        AppData.SaveColumnOrder(this.Name, dataGridView1);
    }

    /// <summary>
    /// Enabling an already running timer does not restart it, so several moves within about a
    /// second share one save.
    /// </summary>
    private void dataGridView1_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
    {
        timer2.Enabled = true;
    }

}
