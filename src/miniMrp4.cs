/*
 * Two browser panels pass the stored mail class and password to a web page in its query string,
 * then react to a status word the page returns after the first '=' of its final URL. A failure
 * result clears both stored values in AppData. A grid panel lists rows from one of three tables
 * picked by an integer file mode. It keeps each row's record ID in hidden column 0, and every
 * later action reads that ID back: opening an editor over the grid, deleting after a reference
 * check, re-reading one row, reloading or printing.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data.Common;

/// <summary>
/// Fills itself with a WebBrowser that loads the status page once, when the control loads. It shows
/// a message only for the two status words it checks.
/// </summary>
public sealed class StatusBrowserPanel : UserControl
{
	private IContainer components;
	private WebBrowser webBrowser1 = new WebBrowser();
	public StatusBrowserPanel()
	{
		this.InitializeComponent();
	}
	private void webBrowser1_Navigated(Object sender,WebBrowserNavigatedEventArgs e)
	{
		// string.Concat turns a null Url into an empty string, so the IndexOf below returns -1
		// instead of throwing.
		string pageEvent = string.Concat(this.webBrowser1.Url);
		int pos = pageEvent.IndexOf('=');
		// The first '=' must sit past index 10, which excludes early positions such as one inside
		// the scheme and host of a short URL.
		if (pos > 10)
		{
			// Everything after the first '=' must match exactly. For example, "…/r.asp?R=SendOK"
			// matches, but "…?R=SendOK&x=1" matches neither word.
			if (pageEvent.Substring(pos+1) == "SendOK")
			{
				MessageBox.Show(Messages.MailSent);
				return;
			}
			if (pageEvent.Substring(pos+1) == "SendNG")
			{
				MessageBox.Show(Messages.MailSendFailed);
				// On failure the stored class and password are both cleared, so the next attempt
				// starts without the rejected values.
				AppData.ResetSetting("CClass");
				AppData.SetMailClassPass(string.Empty);
			}
		}
	}
	private void mailDispLoad(Object sender, EventArgs e)
	{
		// The handler is attached before Navigate so that the very first completed navigation is
		// seen.
		this.webBrowser1.Navigated += this.webBrowser1_Navigated;
		this.webBrowser1.Navigate(TextLookup.Get(-690313514) + AppData.GetMailClass() + TextLookup.Get(-690313488) + AppData.GetMailClassPass());
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		this.SuspendLayout();
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Name = "mailDisp";
		this.Size = new Size(126, 74);
		this.webBrowser1.Dock = DockStyle.Fill;
		this.Controls.Add(this.webBrowser1);
		Load += new System.EventHandler(this.mailDispLoad);
		this.ResumeLayout(false);
	}
}

/// <summary>
/// The WebBrowser here is never added to Controls, so it works without being shown. The panel
/// disposes itself after its first navigation completes, so each instance serves one request.
/// </summary>
public sealed class UpdateBrowserPanel : UserControl
{
	private IContainer components;
	private Form formActive;
	private WebBrowser webBrowser1 = new WebBrowser();
	/// <summary>
	/// The owning form decides which page is requested and which callback runs once the result
	/// arrives.
	/// </summary>
	public UpdateBrowserPanel(Form formActive)
	{
		this.formActive = formActive;
		this.InitializeComponent();
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		this.SuspendLayout();
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Name = "mailSend";
		this.Size = new Size(140, 58);
		Load += new System.EventHandler(this.mailSend_Load);
		this.ResumeLayout(false);
	}
	private void webBrowser1_Navigated(Object sender,WebBrowserNavigatedEventArgs e)
	{
		string pageEvent = string.Concat(this.webBrowser1.Url);
		int pos = pageEvent.IndexOf('=');
		if (pos > 10)
		{
			// Each status word gets its own message. Three of the four also clear the stored class
			// and password.
			if (pageEvent.Substring(pos+1) == "SendOK")
				{MessageBox.Show(TextLookup.Get(-690307895));}
			else if (pageEvent.Substring(pos+1) == "SignOK")
			{
				MessageBox.Show(TextLookup.Get(-690314441));
				AppData.ResetSetting("CClass");
				AppData.SetMailClassPass(string.Empty);
			}
            else if (pageEvent.Substring(pos+1) == "SignHM")
			{
				MessageBox.Show(TextLookup.Get(-690315205));
				AppData.ResetSetting("CClass");
				AppData.SetMailClassPass(string.Empty);
			}
			else if (pageEvent.Substring(pos + 1) == "SendNG")
			{
				MessageBox.Show(TextLookup.Get(-690314892));
				AppData.ResetSetting("CClass");
				AppData.SetMailClassPass(string.Empty);
			}
		}
		// This runs on every navigation, whether or not a status word matched. The form's Name
		// selects the callback and the cast, so a renamed form gets neither.
		if (this.formActive.Name == "mailRecv")
		{
			((MainForm2)this.formActive).mailRecv_Load();
		}else if(this.formActive.Name=="mailSend"){
			((MainForm)this.formActive).DeleteMailAttachment(null, null);
		}
		// The panel is torn down right after the first Navigated event, so any later navigation is
		// never handled.
		base.Dispose();
	}
	private void mailSend_Load(Object sender,EventArgs e)
	{
		System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
		string pVer = TextLookup.Get(-690313651);
		if (AppData.IsOemEdition)
		{
			pVer = TextLookup.Get(-690313659);
		}
		// Major and Minor are appended unpadded and Build is padded to three digits. For example,
		// version 2.1.5 gives prefix + "2" + "1" + "005", that is prefix + "21005".
		pVer = pVer + version.Major + version.Minor + string.Concat(version.Build).PadLeft(3, '0');
		string pPage="mailInSend.asp";
		// The "mailSend" form gets the other page. Every other owner uses the default page.
		if (this.formActive.Name == "mailSend")
		{
			pPage="mailInSendC.asp";
		}
		this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
		this.webBrowser1.Navigate(TextLookup.Get(-690313567) + pPage + "?CClass=" + AppData.GetMailClass() + TextLookup.Get(-690313488) + AppData.GetMailClassPass() + "&pVer=" + pVer);
	}
}

/// <summary>
/// fileMode picks the table that all queries use. Column 0 holds the record ID and column 2 holds a
/// per-row "削" button cell that opens the Keep/Delete context menu.
/// </summary>
public sealed class RecordGridPanel2 : UserControl
{
	/// <summary>
	/// FileOrder, FileItem and FileStruct are the fileMode values the switches test. In the delete
	/// and refresh switches, any other value falls to the FileStruct table.
	/// </summary>
	private const int FileOrder = 1;
	private const int FileItem = 2;
	private const int FileStruct = 3;
	private IContainer components;
	private DataGridView gridDataRenew;
	private ContextMenuStrip gridDataRenewContextMenu;
	private ToolStripMenuItem gridDataRenewContextMenuKeep;
	private ToolStripSeparator gridDataRenewContextMenuSep;
	private ToolStripMenuItem gridDataRenewContextMenuDelete;
	private Button buttonDataRenewNext;
	private Label labelDataRenewNext;
	private Button buttonDataRenewPrev;
	private int fileMode;
	/// <summary>
	/// The navigation button is captured from AppData at construction, so ActivatePanel re-clicks
	/// the button that was current when this panel was created.
	/// </summary>
	private Button navButton;
	public RecordGridPanel2()
	{
		this.InitializeComponent();
		this.navButton = AppData.CurrentNavButton;
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordGridPanel2));
		this.gridDataRenew = new System.Windows.Forms.DataGridView();
		this.gridDataRenewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.gridDataRenewContextMenuKeep = new System.Windows.Forms.ToolStripMenuItem();
		this.gridDataRenewContextMenuSep = new System.Windows.Forms.ToolStripSeparator();
		this.gridDataRenewContextMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
		this.labelDataRenewNext = new System.Windows.Forms.Label();
		this.buttonDataRenewPrev = new System.Windows.Forms.Button();
		this.buttonDataRenewNext = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)(this.gridDataRenew)).BeginInit();
		this.gridDataRenewContextMenu.SuspendLayout();
		this.SuspendLayout();
		// 
		// gridDataRenew
		// 
		this.gridDataRenew.AllowUserToAddRows = false;
		this.gridDataRenew.AllowUserToDeleteRows = false;
		this.gridDataRenew.AllowUserToResizeRows = false;
		this.gridDataRenew.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
		            | System.Windows.Forms.AnchorStyles.Left)
		            | System.Windows.Forms.AnchorStyles.Right)));
		this.gridDataRenew.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.gridDataRenew.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
		this.gridDataRenew.EnableHeadersVisualStyles = false;
		this.gridDataRenew.Location = new System.Drawing.Point(10, 10);
		this.gridDataRenew.Name = "gridDataRenew";
		this.gridDataRenew.RowHeadersVisible = false;
		this.gridDataRenew.Size = new System.Drawing.Size(825, 420);
		this.gridDataRenew.TabIndex = 0;
		this.gridDataRenew.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDataRenew_CellClick);
		this.gridDataRenew.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridDataRenew_ColumnWidthChanged);
		// 
		// gridDataRenewContextMenu
		// 
		this.gridDataRenewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		            this.gridDataRenewContextMenuKeep,
		            this.gridDataRenewContextMenuSep,
		            this.gridDataRenewContextMenuDelete});
		this.gridDataRenewContextMenu.Name = "cMenuGridRenew";
		this.gridDataRenewContextMenu.Size = new System.Drawing.Size(131, 54);
		// 
		// gridDataRenewContextMenuKeep
		// 
		this.gridDataRenewContextMenuKeep.Name = "gridDataRenewContextMenuKeep";
		this.gridDataRenewContextMenuKeep.Size = new System.Drawing.Size(130, 22);
		this.gridDataRenewContextMenuKeep.Text = TextLookup.Get(-690253122);
		this.gridDataRenewContextMenuKeep.Click += new System.EventHandler(this.cMenuGridRenewKeep_Click);
		// 
		// gridDataRenewContextMenuSep
		// 
		this.gridDataRenewContextMenuSep.Name = "gridDataRenewContextMenuSep";
		this.gridDataRenewContextMenuSep.Size = new System.Drawing.Size(127, 6);
		// 
		// gridDataRenewContextMenuDelete
		// 
		this.gridDataRenewContextMenuDelete.Name = "gridDataRenewContextMenuDelete";
		this.gridDataRenewContextMenuDelete.Size = new System.Drawing.Size(130, 22);
		this.gridDataRenewContextMenuDelete.Text = TextLookup.Get(-690253068);
		this.gridDataRenewContextMenuDelete.Click += new System.EventHandler(this.cMenuGridRenewDelete_Click);
		// 
		// labelDataRenewNext
		// 
		this.labelDataRenewNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.labelDataRenewNext.Location = new System.Drawing.Point(839, 114);
		this.labelDataRenewNext.Name = "labelDataRenewNext";
		this.labelDataRenewNext.Size = new System.Drawing.Size(44, 32);
		this.labelDataRenewNext.TabIndex = 49;
		this.labelDataRenewNext.Text = TextLookup.Get(-690253081);
		this.labelDataRenewNext.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// buttonDataRenewPrev
		// 
		this.buttonDataRenewPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonDataRenewPrev.BackColor = System.Drawing.Color.White;
		this.buttonDataRenewPrev.Image = ImageResources.RefreshImage();
		this.buttonDataRenewPrev.Location = new System.Drawing.Point(839, 10);
		this.buttonDataRenewPrev.Name = "buttonDataRenewPrev";
		this.buttonDataRenewPrev.Size = new System.Drawing.Size(44, 44);
		this.buttonDataRenewPrev.TabIndex = 50;
		this.buttonDataRenewPrev.UseVisualStyleBackColor = false;
		this.buttonDataRenewPrev.Click += new System.EventHandler(this.buttonDataRenewPrev_Click);
		// 
		// buttonDataRenewNext
		// 
		this.buttonDataRenewNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonDataRenewNext.BackColor = System.Drawing.Color.White;
		this.buttonDataRenewNext.Image = ImageResources.PrintImage();
		this.buttonDataRenewNext.Location = new System.Drawing.Point(839, 67);
		this.buttonDataRenewNext.Name = "buttonDataRenewNext";
		this.buttonDataRenewNext.Size = new System.Drawing.Size(44, 44);
		this.buttonDataRenewNext.TabIndex = 48;
		this.buttonDataRenewNext.UseVisualStyleBackColor = false;
		this.buttonDataRenewNext.Click += new System.EventHandler(this.buttonDataRenewNext_Click);
		// 
		// renewData
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.buttonDataRenewPrev);
		this.Controls.Add(this.labelDataRenewNext);
		this.Controls.Add(this.buttonDataRenewNext);
		this.Controls.Add(this.gridDataRenew);
		this.Name = "renewData";
		this.Size = new System.Drawing.Size(884, 440);
		Load += new System.EventHandler(this.renewData_Load);
		((System.ComponentModel.ISupportInitialize)(this.gridDataRenew)).EndInit();
		this.gridDataRenewContextMenu.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	public int GetFileMode()
	{
		return this.fileMode;
	}
	public void SetFileMode(int setFileMode)
	{
		this.fileMode = setFileMode;
	}
	public void ActivatePanel()
	{
		// Child index 0 puts this panel in front of its siblings before the navigation button's
		// click handler runs.
		this.Parent.Controls.SetChildIndex(this, 0);
		this.navButton.PerformClick();
	}
	/// <summary>
	/// This returns CanSave of the first child named "dataEntryKeep", or false when there is none.
	/// </summary>
	public bool HasActiveChild()
	{
		foreach (Control c in this.Controls)
		{
			if (c.Name == "dataEntryKeep")
			{
				return ((RecordEditorPanel) c).CanSave();
			}
		}
		return false;
	}
	/// <summary>
	/// This rebuilds the grid from scratch: clear rows, fix 17 columns with default widths, read
	/// every row of the chosen table, then apply the saved widths.
	/// </summary>
	public void LoadRecords(int fileMode)
	{
		AppData.SetWaitCursor(true);
		string tableName = string.Empty;
		this.fileMode = fileMode;
		// Unlike the other two switches, an unknown mode here leaves tableName empty.
		switch (fileMode)
		{
			case FileOrder:
				tableName = "製造指図";
				break;
			case FileItem:
				tableName = "品目";
				break;
			case FileStruct:
				tableName = "構成表";
				break;
		}
		this.gridDataRenew.Rows.Clear();
		this.gridDataRenew.ColumnCount = 17;
		this.gridDataRenew.Columns[0].HeaderText = "指図ID";
		this.gridDataRenew.Columns[0].Width = 30;
		// Columns 0 and 1 hold IDs and stay hidden, but column 0 is what every menu action and
		// RefreshRow read.
		this.gridDataRenew.Columns[0].Visible = false;
		this.gridDataRenew.Columns[1].HeaderText = TextLookup.Get(-690252957);
		this.gridDataRenew.Columns[1].Width = 30;
		this.gridDataRenew.Columns[1].Visible = false;
		this.gridDataRenew.Columns[2].HeaderText = string.Empty;
		this.gridDataRenew.Columns[2].Width = 20;
		this.gridDataRenew.Columns[3].HeaderText = TextLookup.Get(-690252968);
		this.gridDataRenew.Columns[3].Width = 100;
		this.gridDataRenew.Columns[4].HeaderText = "指図番号";
		this.gridDataRenew.Columns[4].Width = 100;
		this.gridDataRenew.Columns[5].HeaderText = string.Empty;
		this.gridDataRenew.Columns[5].Width = 100;
		this.gridDataRenew.Columns[6].HeaderText = string.Empty;
		this.gridDataRenew.Columns[6].Width = 100;
		this.gridDataRenew.Columns[7].HeaderText = string.Empty;
		this.gridDataRenew.Columns[7].Width = 100;
		this.gridDataRenew.Columns[8].HeaderText = string.Empty;
		this.gridDataRenew.Columns[8].Width = 100;
		this.gridDataRenew.Columns[9].HeaderText = TextLookup.Get(-690252982);
		this.gridDataRenew.Columns[9].Width = 50;
		this.gridDataRenew.Columns[10].HeaderText = TextLookup.Get(-690252869);
		this.gridDataRenew.Columns[10].Width = 100;
		this.gridDataRenew.Columns[11].HeaderText = TextLookup.Get(-690246995);
		this.gridDataRenew.Columns[11].Width = 80;
		this.gridDataRenew.Columns[12].HeaderText = "単位";
		this.gridDataRenew.Columns[12].Width = 80;
		this.gridDataRenew.Columns[13].HeaderText = TextLookup.Get(-690252880);
		this.gridDataRenew.Columns[13].Width = 80;
		this.gridDataRenew.Columns[14].HeaderText = "指図FLG";
		this.gridDataRenew.Columns[14].Width = 50;
		this.gridDataRenew.Columns[15].HeaderText = "工程状況";
		this.gridDataRenew.Columns[15].Width = 50;
		this.gridDataRenew.Columns[16].HeaderText = "品目";
		this.gridDataRenew.Columns[16].Width = 50;

		DbConnection cn = AppData.CreateConnection();
		DbCommand cmd = AppData.CreateCommand(cn);
		cn.Open();
        cmd.CommandText = TextLookup.Get(-690252901) + tableName + TextLookup.Get(-690253795);
		int rowIndex = 0;
		// rowIndex tracks the row just added, because Rows.Add() appends at the end of a grid
		// cleared above.
		DbDataReader objReader = cmd.ExecuteReader();
		while (objReader.Read())
		{
			this.gridDataRenew.Rows.Add();
			this.gridDataRenew[0, rowIndex].Value = string.Concat((int)AppData.ToNumber(string.Concat(objReader["指図ID"])));
			this.gridDataRenew[1, rowIndex].Value = (int)AppData.ToNumber(string.Concat(objReader[TextLookup.Get(-690253818)]));
			// Column 2 is swapped for a button cell per row. CellClick recognises it only by its
			// "削" text.
			this.gridDataRenew[2, rowIndex] = new DataGridViewButtonCell();
			this.gridDataRenew[2, rowIndex].Value = "削";
			this.gridDataRenew[3, rowIndex].Value = string.Concat(objReader[TextLookup.Get(-690247156)]);
			this.gridDataRenew[4, rowIndex].Value = string.Concat(objReader["製造指図番号"]);
			this.gridDataRenew[5, rowIndex].Value = string.Concat(objReader["注文番号"]);
			this.gridDataRenew[6, rowIndex].Value = string.Concat(objReader["伝票番号"]);
			this.gridDataRenew[7, rowIndex].Value = string.Concat(objReader["顧客注文番号"]);
			this.gridDataRenew[8, rowIndex].Value = string.Concat(objReader[TextLookup.Get(-690247085)]);
			this.gridDataRenew[9, rowIndex].Value = string.Concat(objReader[TextLookup.Get(-690253709)]);
			this.gridDataRenew[10, rowIndex].Value = string.Concat(objReader[TextLookup.Get(-690246980)]);
			this.gridDataRenew[11, rowIndex].Value = string.Concat(objReader[TextLookup.Get(-690246995)]);
			this.gridDataRenew[12, rowIndex].Value = string.Concat(objReader["単位"]);
			this.gridDataRenew[13, rowIndex].Value = string.Concat(objReader[TextLookup.Get(-690247017)]);
			this.gridDataRenew[14, rowIndex].Value = string.Concat(objReader["指図FLG"]);
			this.gridDataRenew[15, rowIndex].Value = string.Concat(objReader["工事状況"]);
			this.gridDataRenew[16, rowIndex].Value = string.Concat(objReader[TextLookup.Get(-690246922)]);
			rowIndex++;
		}
		cn.Close();
		this.gridDataRenew.Visible = true;

		AppData.SetWaitCursor(false);

		// Saved widths are applied last so that they override the defaults set above.
		AppData.LoadColumnWidths(this, gridDataRenew);
	}

	private void AppendDataGridView(string dataName, string headerText, int width)
	{
		DataGridViewColumn column = new DataGridViewColumn();
		DataGridViewCell cell = new DataGridViewTextBoxCell();
		column.CellTemplate = cell;
		column.HeaderText = headerText;
		column.Name = dataName;
		column.Visible = true;
		column.Width = width;
		this.gridDataRenew.Columns.Add(column);
	}
	private void renewData_Load(Object sender, EventArgs e)
	{
		this.BackColor = AppData.PanelBackColor;
		this.gridDataRenew.ColumnHeadersDefaultCellStyle.BackColor = AppData.HeaderBackColor;
		GridExtensions.SetNonPublicGridFlag(gridDataRenew, true);
		// Users below level 2 get a different text on the Keep item and cannot use Delete.
		if (AppData.CurrentUser.Level < 2)
		{
			gridDataRenewContextMenuKeep.Text = TextLookup.Get(-690253721);
			gridDataRenewContextMenuDelete.Enabled = false;
		}
	}
	private void gridDataRenew_CellClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
	{
		int rowIndex = e.RowIndex;
		int colIndex = e.ColumnIndex;
		// Header clicks report an index of -1 and are ignored.
		if (rowIndex < 0 || colIndex < 0)
		{
			return;
		}
		// Only the "削" cells open the menu. The row is selected first so that the Keep and Delete
		// handlers, which act on CurrentRow, act on the clicked row.
		if (string.Concat(this.gridDataRenew[e.ColumnIndex, rowIndex].Value) == "削")
		{
			this.gridDataRenew.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridDataRenew.Rows[rowIndex].Selected = true;
			this.gridDataRenewContextMenu.Show(System.Windows.Forms.Control.MousePosition.X + 15, System.Windows.Forms.Control.MousePosition.Y + 15);
		}
	}

	private void cMenuGridRenewKeep_Click(Object sender, EventArgs e)
	{
		int slipID = (int)AppData.ToNumber(string.Concat(this.gridDataRenew[0, this.gridDataRenew.CurrentRow.Index].Value));
		// The tab caption is "MI" plus column 16. A tab already showing that caption blocks
		// opening a second editor for it.
		string selectSlipNumber = "MI" + this.gridDataRenew[16, this.gridDataRenew.CurrentRow.Index].Value;
		foreach (Label tabLabel in AppData.MainWindow.TabLabels)
		{
			if (tabLabel != null)
			{
				if (tabLabel.Text == selectSlipNumber)
				{
					System.Windows.Forms.MessageBox.Show(TextLookup.Get(-690253745) + selectSlipNumber + TextLookup.Get(-690253646));
					return;
				}
			}
		}
		// The editor is placed over the grid inside this panel with the same size and anchors,
		// gets the mode and record ID, and is brought to the front.
		RecordEditorPanel editor = new RecordEditorPanel(this);
		this.Controls.Add(editor);
		editor.Size = this.Size;
		editor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
		            | System.Windows.Forms.AnchorStyles.Left)
		            | System.Windows.Forms.AnchorStyles.Right)));
		editor.SetSelectedKind(this.fileMode);
		editor.SetRecordId(slipID);
		editor.BringToFront();
		AppData.SetCaption(selectSlipNumber);
	}

	private void gridDataRenew_ColumnWidthChanged(Object sender, DataGridViewColumnEventArgs e)
	{
		// Width changes made while a saved layout is being applied are not written back. Otherwise
		// LoadColumnWidths would re-save every width it restores.
		if (!AppData.IsLoadingLayout())
		{
			AppData.SaveColumnWidth(this, gridDataRenew, e.Column.HeaderText, e.Column.Width);
		}
	}

	/// <summary>
	/// This deletes the selected record after a reference check and a Yes/No prompt, then removes
	/// its grid row.
	/// </summary>
	private void cMenuGridRenewDelete_Click(Object sender, EventArgs e)
	{
		string checkTable = string.Empty;
		string checkColumn = string.Empty;
		string tableName = string.Empty;
		string dataKindText = string.Empty;
		string usedByText = string.Empty;
		string detailTable = string.Empty;
		int slipID = (int)AppData.ToNumber(string.Concat(this.gridDataRenew[0, this.gridDataRenew.CurrentRow.Index].Value));
		DbConnection cn;
		DbCommand cmd;
		DbDataReader drCn;
		switch (this.fileMode)
		{
			case FileOrder:
				checkTable = TextLookup.Get(-690253571);
				checkColumn = TextLookup.Get(-690253588);
				tableName = "製造指図";
				dataKindText = "指図データ";
				usedByText = TextLookup.Get(-690253602);
				detailTable = TextLookup.Get(-690249487);
				break;
			case FileItem:
				checkTable = TextLookup.Get(-690253624);
				checkColumn = TextLookup.Get(-690253516);
				tableName = "品目";
				dataKindText = "品目データ";
				usedByText = TextLookup.Get(-690253529);
				detailTable = TextLookup.Get(-690249519);
				break;
			// The structure mode sets no check table, so the reference check is skipped and
			// deletion goes straight to the prompt.
			default:
				tableName = "構成表";
				dataKindText = "構成データ";
				detailTable = TextLookup.Get(-690249423);
				break;
		}
		bool deleteOk = true;
		cn = AppData.CreateConnection();
        cmd = AppData.CreateCommand(cn);
		if (checkTable != string.Empty)
		{
			cn.Open();
			cmd.CommandText = TextLookup.Get(-690253564) + checkColumn + TextLookup.Get(-690253457) + checkTable + TextLookup.Get(-690253470) + checkColumn + TextLookup.Get(-690253484) + slipID;
			drCn = cmd.ExecuteReader();
			// A single matching row in the check table marks the record as in use and blocks
			// deletion.
			if (drCn.Read())
			{
				deleteOk = false;
			}
			drCn.Close();
			cn.Close();
		}
		if (deleteOk)
		{
			if (System.Windows.Forms.MessageBox.Show(TextLookup.Get(-690253494) + dataKindText + TextLookup.Get(-690244757), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			cn.Open();
			// The main row is deleted first, then the matching detail rows, and for FileOrder one
			// more statement runs. The grid row is removed only after all of them have run.
			cmd.CommandText = TextLookup.Get(-690253427) + tableName + TextLookup.Get(-690247134) + slipID;
			cmd.ExecuteNonQuery();
			cmd.CommandText = TextLookup.Get(-690253318) + detailTable + TextLookup.Get(-690248695) + slipID;
			cmd.ExecuteNonQuery();
			if (this.fileMode == FileOrder)
			{
				cmd.CommandText = TextLookup.Get(-690253373) + slipID;
				cmd.ExecuteNonQuery();
			}
			cn.Close();
			this.gridDataRenew.Rows.Remove(this.gridDataRenew.CurrentRow);
			return;
		}
		// This is reached only when the reference check found a row. It names the data kind and
		// the kind of data using it.
		System.Windows.Forms.MessageBox.Show(TextLookup.Get(-690252275) + dataKindText + TextLookup.Get(-690252286) + usedByText + TextLookup.Get(-690252201));
	}

	/// <summary>
	/// This re-reads the selected record by its column 0 ID and overwrites columns 3 to 16. If no
	/// row comes back, the grid row is left as it was.
	/// </summary>
	public void RefreshRow()
	{
		int selectedRow = this.gridDataRenew.CurrentRow.Index;
		int slipID = (int)AppData.ToNumber(string.Concat(this.gridDataRenew[0, selectedRow].Value));
		string tableName = string.Empty;
		switch (this.fileMode)
		{
			case FileOrder:
				tableName = "製造指図";
				break;
			case FileItem:
				tableName = "品目";
				break;
			default:
				tableName = "構成表";
				break;
		}
		DbConnection cn = AppData.CreateConnection();
        DbCommand cmd = AppData.CreateCommand(cn);
		cn.Open();
		cmd.CommandText = TextLookup.Get(-690252103) + tableName + TextLookup.Get(-690247134) + slipID;
		DbDataReader drCn = cmd.ExecuteReader();
		if (drCn.Read())
		{
			this.gridDataRenew[3, selectedRow].Value = string.Concat(drCn[TextLookup.Get(-690247156)]);
			this.gridDataRenew[4, selectedRow].Value = string.Concat(drCn["製造指図番号"]);
			this.gridDataRenew[5, selectedRow].Value = string.Concat(drCn["注文番号"]);
			this.gridDataRenew[6, selectedRow].Value = string.Concat(drCn["伝票番号"]);
			this.gridDataRenew[7, selectedRow].Value = string.Concat(drCn["顧客注文番号"]);
			this.gridDataRenew[8, selectedRow].Value = string.Concat(drCn[TextLookup.Get(-690247085)]);
			this.gridDataRenew[9, selectedRow].Value = string.Concat(drCn[TextLookup.Get(-690253709)]);
			this.gridDataRenew[10, selectedRow].Value = string.Concat(drCn[TextLookup.Get(-690246980)]);
			this.gridDataRenew[11, selectedRow].Value = string.Concat(drCn[TextLookup.Get(-690246995)]);
			this.gridDataRenew[12, selectedRow].Value = string.Concat(drCn["単位"]);
			this.gridDataRenew[13, selectedRow].Value = string.Concat(drCn[TextLookup.Get(-690247017)]);
			this.gridDataRenew[14, selectedRow].Value = string.Concat(drCn["指図FLG"]);
			this.gridDataRenew[15, selectedRow].Value = string.Concat(drCn["工事状況"]);
			this.gridDataRenew[16, selectedRow].Value = string.Concat(drCn[TextLookup.Get(-690246922)]);
		}
		cn.Close();
	}
	/// <summary>
	/// A full reload with the current mode discards any per-row changes, including rows removed by
	/// Delete that still exist in the database.
	/// </summary>
	private void buttonDataRenewPrev_Click(Object sender, EventArgs e)
	{
		this.LoadRecords(this.fileMode);
	}
    private void buttonDataRenewNext_Click(Object sender, EventArgs e)
    {
		// An empty grid shows a message instead of printing.
		if (this.gridDataRenew.RowCount < 1)
		{
			MessageBox.Show(TextLookup.Get(-690252125));
			return;
		}
		// ShowProgress is called with the same arguments before and after PrintGrid.
		AppData.ShowProgress(this, 1, this.buttonDataRenewNext.Location);
		AppData.PrintGrid(this.gridDataRenew, string.Empty, string.Empty);
		AppData.ShowProgress(this, 1, this.buttonDataRenewNext.Location);
    }
}
