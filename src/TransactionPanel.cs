/*
 * Lists the prices of one price table for one batch and lets the user add a new price to it. The
 * constructor stores both ids. Load hides the entry panel and starts a timer whose first tick
 * fills the grid through LoadPrices and, when batches are enabled, shows the transfer button.
 * LoadPrices runs its queries on one connection: rows for the current batch first, then rows of
 * other batches appended after them, then a lookup that swaps batch keys for batch names. Saving
 * inserts a row and then reloads both this grid and the shared price list view.
 */
using System;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
public sealed class TransactionPanel : System.Windows.Forms.UserControl {

	/// <summary>
	/// The ids are stored after InitializeComponent and are first read on the timer tick after
	/// Load, so both are set before any query runs.
	/// </summary>
	public TransactionPanel(int priceTable, int batch)
	{
		InitializeComponent();
		priceTableId = priceTable;
		batchId = batch;
	}

	private void TransactionPanel_Load(object sender, System.EventArgs e)
	{
		newPricePanel.Visible = false;
		// Starting the timer defers the database load to its first tick, after the Load handler
		// has returned.
		loadTimer.Enabled = true;

	}


	//--- tallenna hinta

	private void AddPriceButton_Click(object sender, System.EventArgs e)
	{

		int price = (int)AppData.ToNumber(priceTextBox.Text);
		string description = descriptionTextBox.Text;
		string errorText = string.Empty;
		DateTime startDate = startDatePicker.Value;

		// Whitespace-only text counts as missing because the check runs on the trimmed text. The
		// trimmed, unescaped text is what gets stored, through the parameter below.
		if ((AppData.EscapeSql(description.Trim())) == string.Empty) {
			MessageBox.Show("Tuote-/palveluseloste puuttuu");
			return;
		}

		// A price of zero or less stops the save.
		if (price <= 0) {
			MessageBox.Show("Hintaa ei ole asetettu");
			return;
		}

		// A visible start date text box means the date is unset. This happens after the add button
		// or the mask label is clicked, until the picker's drop-down is opened. The fixed
		// year-2000 date stored then falls outside the 2001–2098 range that LoadPrices displays,
		// so its date cell stays empty.
		if (startDateTextBox.Visible) {
			startDate = new DateTime(2000, 1, 1);
		}

		bool saved = false;

		System.Data.Common.DbConnection connection = AppData.CreateConnection();
		System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
		// The connection is opened before the try block, so an open failure is not caught by the
		// catch below.
		connection.Open();

		try {

			// Price, start date, price table id and batch id go into the same columns that
			// LoadPrices reads and filters by.
			command.CommandText = "INSERT INTO hinnatauluhinta (tuoteselaus, hinta_alv0, hinta_alv_yla, hinnatauluhinta_tunn, vientiera_tunn) VALUES (@description, " + price + ", " + AppData.FormatSqlDate(startDate) + ", " + priceTableId + ", " + batchId + ")";
			System.Data.Common.DbParameter descriptionParameter = command.CreateParameter();
			descriptionParameter.ParameterName = "@description";
			descriptionParameter.Value = description.Trim();
			command.Parameters.Add(descriptionParameter);

			command.ExecuteNonQuery();
			saved = true;

		} catch (Exception ex) {
			saved = false;
			errorText = ex.Message;
		}
		// The connection is closed whether or not the insert succeeded.
		connection.Close();
		connection.Dispose();

		// On success, the shared price table is refreshed before this grid and the price list view
		// reload the same table id.
		if (saved) {
			AppData.RefreshPriceTable(priceTableId);
			newPricePanel.Visible = false;
			LoadPrices(priceTableId);
			AppData.PriceListView.Reload(priceTableId);
		} else {
			MessageBox.Show("Virhe: " + errorText);
		}

	}

	private void DateMaskLabel_Click(object sender, System.EventArgs e)
	{
		// Shows the read-only text box over the picker, which marks the start date as unset for
		// AddPriceButton_Click.
		startDateTextBox.Visible = true;
	}

	private void StartDatePicker_DropDown(object sender, System.EventArgs e)
	{
		// Opening the drop-down hides the text box again, so the picker's value is used.
		startDateTextBox.Visible = false;
	}

	private void PriceTextBox_TextChanged(object sender, System.EventArgs e)
	{
		int price = (int)AppData.ToNumber(priceTextBox.Text);

		// A negative parsed value clears the box.
		if (price < 0) {
			priceTextBox.Text = string.Empty;
		}
	}


	private void PriceTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
		// only numbers allowed
		if (e.KeyChar == (char)8 | char.IsNumber(e.KeyChar))
			return;
		// Backspace (char 8) is let through so deleting still works; any other non-number key is
		// replaced with '\0' and suppressed.
		e.KeyChar = '\0';
	}

	//-----muokkaa hintoja

	private void LoadTimer_Tick(object sender, System.EventArgs e)
	{
		// Disabling the timer first makes the load run only once.
		loadTimer.Enabled = false;
		LoadPrices(priceTableId);

		if (AppData.BatchesEnabled) {
			// The button is configured with this control's batch id and shown only when batches
			// are enabled.
			AppData.SetupBatchButton(transferButton, batchId);
			transferButton.Visible = true;
		}

	}

	// The part whose price table this shows; the price list view lists its prices again when one is added.
	public int GetPriceTable()
	{
		return priceTableId;
	}

	public void ReloadPrices()
	{
		// Reloads using the price table id stored at construction.
		LoadPrices(priceTableId);
	}

	private void LoadPrices(int priceTable)
	{

		// The grid is rebuilt on every load. Column 0 holds the hidden price id and column 2 the
		// batch name for other-batch rows. Column 6 holds a hidden net value, and column 8 holds
		// the batch, shown only when rows differ in batch.
		priceGrid.Rows.Clear();
		priceGrid.ColumnCount = 9;
		priceGrid.Columns[0].Visible = false;
		priceGrid.Columns[1].HeaderText = "Tuoteselostus";
		priceGrid.Columns[1].Width = 80;
		priceGrid.Columns[1].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[2].HeaderText = "Lisätietoa";
		priceGrid.Columns[2].Width = 70;
		priceGrid.Columns[2].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[2].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[2].Visible = false;
		priceGrid.Columns[3].HeaderText = "Alkupvm";
		priceGrid.Columns[3].Width = 80;
		priceGrid.Columns[3].DefaultCellStyle.Format = "d.M.yyyy";
		priceGrid.Columns[3].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[3].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[4].HeaderText = "Hinta";
		priceGrid.Columns[4].Width = 60;
		priceGrid.Columns[4].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[4].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[5].HeaderText = "Alennus";
		priceGrid.Columns[5].Width = 55;
		priceGrid.Columns[5].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[5].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[6].HeaderText = "Realisaatio";
		priceGrid.Columns[6].Width = 50;
		priceGrid.Columns[6].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[6].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[6].Visible = false;
		priceGrid.Columns[7].HeaderText = "Veroton";
		priceGrid.Columns[7].Width = 70;
		priceGrid.Columns[7].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[7].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[8].HeaderText = "Kohde";
		priceGrid.Columns[8].Width = 50;
		priceGrid.Columns[8].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[8].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		priceGrid.Columns[8].Visible = false;

		System.Data.Common.DbConnection connection = AppData.CreateConnection();
		System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
		connection.Open();

		// The query starts from hinnataulu and left-joins this table's prices for this batch. An
		// existing table therefore returns at least one row, carrying the sender and seller names,
		// even without prices; in that row the price id is empty.
		command.CommandText = "SELECT " + "hinnataulu.asnimi_lah, " + "hinnataulu.asnimi_toim, " + "hinnatauluhinta.tuoteselaus AS selaus, " + "hinnatauluhinta.hinta_alv0 AS hinta, " + "DATE_FORMAT(hinnatauluhinta.hinta_alv_yla, '%Y-%m-%d') AS pvm, " + "hinnatauluhinta.tunnus AS hth, " + "hinnatauluhinta.skomentomuok AS Veroton, " + "hinnatauluhinta.alennus, " + "hinnatauluhinta.hekomm, " + "dtara.kotieralkotunn " + "FROM hinnataulu " + "LEFT JOIN hinnatauluhinta ON hinnatauluhinta.hinnatauluhinta_tunn = " + priceTableId + " AND hinnatauluhinta.vientiera_tunn = " + batchId + " " + "LEFT JOIN dtara ON dtara.tunnus = hinnatauluhinta.vientiera_tunn " + "WHERE hinnataulu.tunnus = " + priceTableId;

		System.Data.Common.DbDataReader reader = command.ExecuteReader();

		int status = 0;
		int priceValue = 0;
		int discount = 0;
		int commission = 0;
		int row = 0;
		int rowId = 0;
		bool multipleBatches = false;
		bool firstRow = true;
		bool hasOtherBatches = false;

		while (reader.Read()) {

			if (firstRow) {
				// The names are read only from the first row.
				senderTextBox.Text = reader["asnimi_lah"] + string.Empty;
				sellerTextBox.Text = reader["asnimi_toim"] + string.Empty;
				firstRow = false;
			}

			rowId = (int)AppData.ToNumber(reader["hth"] + string.Empty);
			// A price id below 1 ends reading, so a table with no prices for this batch adds no
			// rows and the hint label stays visible.
			if (rowId < 1) {
				break;
			}

			addProductHintLabel.Visible = false;
			priceGrid.Rows.Add();
			priceGrid[0, row].Value = rowId;
			priceGrid[1, row].Value = reader["selaus"] + string.Empty;

			DateTime date;
			// Only years 2001–2098 are shown; other dates leave the cell empty.
			if (DateTime.TryParse(reader["pvm"] + string.Empty, out date) && date.Year > 2000 & date.Year < 2099) {
				priceGrid[3, row].Value = date;
			}

			priceValue = (int)AppData.ToNumber(reader["hinta"] + string.Empty);
			priceGrid[4, row].Value = priceValue;

			status = (int)AppData.ToNumber(reader["Veroton"] + string.Empty);

			// Status 1 writes a fixed text and 0 in hidden column 6. Status 2 shows the discount
			// and, in parentheses, price minus discount minus commission: price 100, discount 10,
			// commission 5 gives "(85)". Any other status leaves columns 5–7 empty.
			if (status == 1) {
				priceGrid[7, row].Value = "Ei myytävissä";
				priceGrid[6, row].Value = 0;
			} else if (status == 2) {
				discount = (int)AppData.ToNumber(reader["alennus"] + string.Empty);
				priceGrid[5, row].Value = discount;
				commission = (int)AppData.ToNumber(reader["hekomm"] + string.Empty);
				priceGrid[7, row].Value = "(" + (priceValue - discount - commission) + ")";
			}

			if (AppData.BatchesEnabled) {
				priceGrid[8, row].Value = reader["kotieralkotunn"] + string.Empty;

				// Each row's batch key is compared with the previous row's. Rows here all share
				// one batch id, so a difference mostly appears against rows from the second query.
				if (row > 0)
					if (priceGrid[8, row].Value + string.Empty != priceGrid[8, row - 1].Value + string.Empty)
						multipleBatches = true;
			}

			// The row index carries on into the second loop so its rows are appended after these.
			row++;
		}

		reader.Close();

		// Reads prices of the same table from every other batch, with that batch's name as kot for
		// column 2.
		command.CommandText = "SELECT " + "hinnatauluhinta.tuoteselaus AS selaus, " + "hinnatauluhinta.hinta_alv0 AS hinta, " + "DATE_FORMAT(hinnatauluhinta.hinta_alv_yla, '%Y-%m-%d') AS pvm, " + "hinnatauluhinta.tunnus AS hth, " + "hinnatauluhinta.skomentomuok AS Veroton, " + "hinnatauluhinta.alennus, " + "hinnatauluhinta.hekomm, " + "dtara.vientiera AS kot, " + "dtara.kotieralkotunn " + "FROM hinnatauluhinta " + "LEFT JOIN dtara ON dtara.tunnus = hinnatauluhinta.vientiera_tunn " + "WHERE hinnatauluhinta.hinnatauluhinta_tunn = " + priceTableId + " AND hinnatauluhinta.vientiera_tunn <> " + batchId;

		reader = command.ExecuteReader();

		while (reader.Read()) {

			addProductHintLabel.Visible = false;
			hasOtherBatches = true;
			priceGrid.Rows.Add();
			// Unlike the first loop, there is no stop on a low price id here.
			priceGrid[0, row].Value = (int)AppData.ToNumber(reader["hth"] + string.Empty);
			priceGrid[1, row].Value = reader["selaus"] + string.Empty;
			priceGrid[2, row].Value = reader["kot"] + string.Empty;

			DateTime date;
			if (DateTime.TryParse(reader["pvm"] + string.Empty, out date) && date.Year > 2000 & date.Year < 2099) {
				priceGrid[3, row].Value = date;
			}

			priceValue = (int)AppData.ToNumber(reader["hinta"] + string.Empty);
			priceGrid[4, row].Value = priceValue;

			status = (int)AppData.ToNumber(reader["Veroton"] + string.Empty);

			if (status == 1) {
				priceGrid[7, row].Value = "Ei myytävissä";
				priceGrid[6, row].Value = 0;
			} else if (status == 2) {
				discount = (int)AppData.ToNumber(reader["alennus"] + string.Empty);
				priceGrid[5, row].Value = discount;
				commission = (int)AppData.ToNumber(reader["hekomm"] + string.Empty);
				// For other batches, status 2 puts the net value in hidden column 6 and shows a
				// fixed label instead of the parenthesised amount.
				priceGrid[7, row].Value = "Realisaatio";
				priceGrid[6, row].Value = priceValue - discount - commission;
			}

			if (AppData.BatchesEnabled) {
				priceGrid[8, row].Value = reader["kotieralkotunn"] + string.Empty;

				if (row > 0)
					if (priceGrid[8, row].Value + string.Empty != priceGrid[8, row - 1].Value + string.Empty)
						multipleBatches = true;
			}

			row++;

		}

		reader.Close();

		// When batch keys differ, every batch is read in id order. Each grid row whose column 8
		// still equals that batch's key gets the batch name instead. The work grows with rows
		// times batches.
		if (multipleBatches) {
			string batchKey = string.Empty;

			command.CommandText = "Select vientiera.tunnus, vientiera.vientiera FROM vientiera ORDER BY tunnus ";
			reader = command.ExecuteReader();
			while (reader.Read()) {
				batchKey = reader["tunnus"] + string.Empty;

				for (row = 0; row < priceGrid.RowCount; row++) {
					if (priceGrid[8, row].Value + string.Empty == batchKey)
						priceGrid[8, row].Value = reader["vientiera"] + string.Empty;
				}
			}

			priceGrid.Columns[8].Visible = true;
		}

		reader.Close();
		connection.Close();
		connection.Dispose();

		// Column 2 is shown only when the second query returned at least one row.
		priceGrid.Columns[2].Visible = hasOtherBatches;

	}

	private void AddProductButton_Click(object sender, System.EventArgs e)
	{
		addProductHintLabel.Visible = false;
		// The form is cleared and the start date is marked unset. The panel is then placed over
		// the grid.
		startDateTextBox.Visible = true;
		descriptionTextBox.Text = string.Empty;
		priceTextBox.Text = string.Empty;

		newPricePanel.Location = priceGrid.Location;
		newPricePanel.Visible = true;
	}

	private void CancelButton_Click(object sender, System.EventArgs e)
	{
		newPricePanel.Visible = false;
	}

	private void PriceGrid_CellClick(object sender, DataGridViewCellEventArgs e)
	{

		int column = e.ColumnIndex;
		int row = e.RowIndex;

		// Only the description column of a data row reacts; the header row has index -1. It also
		// requires the parent to be named "bc" or "ReportPanel".
		if (column == 1 && row >= 0) {
			if (this.Parent.Name == "bc" | this.Parent.Name == "ReportPanel") {
				int priceId = (int)AppData.ToNumber(priceGrid[0, row].Value + string.Empty);
				// The column 4 value, the price, is passed as the page number.
				int pageNumber = (int)AppData.ToNumber(priceGrid[4, row].Value + string.Empty);
				// The order grid must be added while Parent is still set, so this control is
				// removed and disposed only afterwards.
				OpenOrderGrid(priceId, pageNumber);
				this.Parent.Controls.Remove(this);
				this.Dispose();
			}
		}

	}

	private void OpenOrderGrid(int recordId, int pageNumber)
	{

		// The order grid gets the batch id, the clicked row id, the page number and this price
		// table id.
		OrderGridControl orderGrid = new OrderGridControl(batchId);
		orderGrid.SetJobId(recordId);
		orderGrid.SetJobQuantity(pageNumber);
		orderGrid.SetPartId(priceTableId);

		// It takes the parent's size and is anchored on all sides so it follows parent resizes.
		orderGrid.Size = this.Parent.Size;
		orderGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

		// orderGrid sitten isäntään
		this.Parent.Controls.Add(orderGrid);
		orderGrid.BringToFront();
	}

	private void CloseButton_Click(object sender, System.EventArgs e)
	{

		// A parent named "bc" is cast to RecordGridPanel and refreshed before this control removes
		// and disposes itself.
		if (this.Parent.Name == "bc")
			((RecordGridPanel)this.Parent).RefreshAndActivate();

		this.Parent.Controls.Remove(this);
		this.Dispose();
	}


	//------- lisätietomerkki


	private void PriceGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
	{
		int row = e.RowIndex;
		// The cell rectangle is empty for rows not on screen, so the Y check skips them. Visible
		// rows get the info icon 5 pixels right and 3 down from the description cell's corner.
		RectangleF cellRectangle = (RectangleF)priceGrid.GetCellDisplayRectangle(1, row, false);
		if (cellRectangle.Y > 0) {
			cellRectangle.Y += 3;
			cellRectangle.X += 5;
			e.Graphics.DrawImage(ImageResources.InfoIcon(), cellRectangle.Location);
		}
	}

	#region " Windows Form Designer generated code "

	//UserControl overrides dispose to clean up the component list.
	[System.Diagnostics.DebuggerNonUserCode()]
	protected override void Dispose(bool disposing)
	{
		// The designer's component container, which holds the load timer, is disposed only on
		// explicit disposal.
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	//Required by the Windows Form Designer
	private System.ComponentModel.IContainer components;

	//NOTE: The following procedure is required by the Windows Form Designer
	//It can be modified using the Windows Form Designer.  
	//Do not modify it using the code editor.
	[System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		contentPanel = new System.Windows.Forms.Panel();
		addProductHintLabel = new System.Windows.Forms.Label();
		newPricePanel = new System.Windows.Forms.Panel();
		cancelButton = new System.Windows.Forms.Button();
		productTextLabel = new System.Windows.Forms.Label();
		addPriceButton = new System.Windows.Forms.Button();
		priceTextBox = new System.Windows.Forms.TextBox();
		startDateTextBox = new System.Windows.Forms.TextBox();
		descriptionTextBox = new System.Windows.Forms.TextBox();
		startDateLabel = new System.Windows.Forms.Label();
		priceLabel = new System.Windows.Forms.Label();
		startDatePicker = new System.Windows.Forms.DateTimePicker();
		dateMaskLabel = new System.Windows.Forms.Label();
		senderTextBox = new System.Windows.Forms.TextBox();
		addProductButton = new System.Windows.Forms.Button();
		priceGrid = new System.Windows.Forms.DataGridView();
		sellerTextBox = new System.Windows.Forms.TextBox();
		titleLabel = new System.Windows.Forms.Label();
		closeButton = new System.Windows.Forms.Button();
		loadTimer = new System.Windows.Forms.Timer(components);
		transferButton = new System.Windows.Forms.Button();
		contentPanel.SuspendLayout();
		newPricePanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)priceGrid).BeginInit();
		this.SuspendLayout();
		//
		//contentPanel
		//
		contentPanel.BackColor = System.Drawing.SystemColors.Control;
		contentPanel.Controls.Add(addProductHintLabel);
		contentPanel.Controls.Add(newPricePanel);
		contentPanel.Controls.Add(senderTextBox);
		contentPanel.Controls.Add(addProductButton);
		contentPanel.Controls.Add(priceGrid);
		contentPanel.Controls.Add(sellerTextBox);
		contentPanel.Location = new System.Drawing.Point(3, 20);
		contentPanel.Name = "Palsta_2_2_paneeli";
		contentPanel.Size = new System.Drawing.Size(576, 209);
		contentPanel.TabIndex = 102;
		//
		//addProductHintLabel
		//
		addProductHintLabel.AutoSize = true;
		addProductHintLabel.BackColor = System.Drawing.Color.White;
		addProductHintLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		addProductHintLabel.Location = new System.Drawing.Point(24, 75);
		addProductHintLabel.Name = "i_lisaa_tuote";
		addProductHintLabel.Size = new System.Drawing.Size(170, 15);
		addProductHintLabel.TabIndex = 100;
		addProductHintLabel.Text = "Lisää tuote tai palvelu";
		//
		//newPricePanel
		//
		newPricePanel.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
		newPricePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		newPricePanel.Controls.Add(transferButton);
		newPricePanel.Controls.Add(cancelButton);
		newPricePanel.Controls.Add(productTextLabel);
		newPricePanel.Controls.Add(addPriceButton);
		newPricePanel.Controls.Add(priceTextBox);
		newPricePanel.Controls.Add(startDateTextBox);
		newPricePanel.Controls.Add(descriptionTextBox);
		newPricePanel.Controls.Add(startDateLabel);
		newPricePanel.Controls.Add(priceLabel);
		newPricePanel.Controls.Add(startDatePicker);
		newPricePanel.Controls.Add(dateMaskLabel);
		newPricePanel.Location = new System.Drawing.Point(3, 91);
		newPricePanel.Name = "p_uusihinta";
		newPricePanel.Size = new System.Drawing.Size(405, 83);
		newPricePanel.TabIndex = 94;
		//
		//cancelButton
		//
		cancelButton.BackColor = System.Drawing.SystemColors.Control;
		cancelButton.Location = new System.Drawing.Point(241, 46);
		cancelButton.Name = "b_ui_peruuta";
		cancelButton.Size = new System.Drawing.Size(75, 23);
		cancelButton.TabIndex = 95;
		cancelButton.Text = "Peruuta";
		cancelButton.UseVisualStyleBackColor = false;
		cancelButton.Click += new System.EventHandler(CancelButton_Click);
		//
		//productTextLabel
		//
		productTextLabel.AutoSize = true;
		productTextLabel.Location = new System.Drawing.Point(3, 5);
		productTextLabel.Name = "i_tu_teksti";
		productTextLabel.Size = new System.Drawing.Size(69, 13);
		productTextLabel.TabIndex = 83;
		productTextLabel.Text = "Tuotteen teksti";
		//
		//addPriceButton
		//
		addPriceButton.BackColor = System.Drawing.SystemColors.Control;
		addPriceButton.Location = new System.Drawing.Point(322, 46);
		addPriceButton.Name = "b_ui_lisaa_hinta";
		addPriceButton.Size = new System.Drawing.Size(72, 23);
		addPriceButton.TabIndex = 85;
		addPriceButton.Text = "Lisää hinta";
		addPriceButton.UseVisualStyleBackColor = false;
		addPriceButton.Click += new System.EventHandler(AddPriceButton_Click);
		//
		//priceTextBox
		//
		priceTextBox.Location = new System.Drawing.Point(322, 20);
		priceTextBox.Name = "t_ui_hinta";
		priceTextBox.Size = new System.Drawing.Size(72, 20);
		priceTextBox.TabIndex = 87;
		priceTextBox.TextChanged += new System.EventHandler(PriceTextBox_TextChanged);
		priceTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(PriceTextBox_KeyPress);
		//
		//startDateTextBox
		//
		startDateTextBox.Location = new System.Drawing.Point(164, 20);
		startDateTextBox.Name = "t_ui_asiakasnumero";
		startDateTextBox.ReadOnly = true;
		startDateTextBox.Size = new System.Drawing.Size(105, 20);
		startDateTextBox.TabIndex = 92;
		//
		//descriptionTextBox
		//
		descriptionTextBox.Location = new System.Drawing.Point(6, 20);
		descriptionTextBox.Name = "t_ui_tuoteselostus";
		descriptionTextBox.Size = new System.Drawing.Size(152, 20);
		descriptionTextBox.TabIndex = 1;
		//
		//startDateLabel
		//
		startDateLabel.AutoSize = true;
		startDateLabel.Location = new System.Drawing.Point(161, 4);
		startDateLabel.Name = "i_ui_asiakasnumero";
		startDateLabel.Size = new System.Drawing.Size(56, 13);
		startDateLabel.TabIndex = 90;
		startDateLabel.Text = "Alkupvm";
		//
		//priceLabel
		//
		priceLabel.AutoSize = true;
		priceLabel.Location = new System.Drawing.Point(319, 5);
		priceLabel.Name = "i_ui_hinta";
		priceLabel.Size = new System.Drawing.Size(72, 13);
		priceLabel.TabIndex = 88;
		priceLabel.Text = "Hinta";
		//
		//startDatePicker
		//
		startDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		startDatePicker.Location = new System.Drawing.Point(164, 20);
		startDatePicker.Name = "p_ui_loppupvm";
		startDatePicker.Size = new System.Drawing.Size(136, 20);
		startDatePicker.TabIndex = 89;
		startDatePicker.DropDown += new System.EventHandler(StartDatePicker_DropDown);
		//
		//dateMaskLabel
		//
		dateMaskLabel.BackColor = System.Drawing.Color.White;
		dateMaskLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		dateMaskLabel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
		dateMaskLabel.Location = new System.Drawing.Point(272, 20);
		dateMaskLabel.Name = "t_ui_pvm";
		dateMaskLabel.Size = new System.Drawing.Size(44, 20);
		dateMaskLabel.TabIndex = 91;
		dateMaskLabel.Text = "X";
		dateMaskLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		dateMaskLabel.Click += new System.EventHandler(DateMaskLabel_Click);
		//
		//senderTextBox
		//
		senderTextBox.BackColor = System.Drawing.Color.White;
		senderTextBox.Enabled = false;
		senderTextBox.Location = new System.Drawing.Point(3, 5);
		senderTextBox.Name = "t_h_te_lahettaja";
		senderTextBox.Size = new System.Drawing.Size(227, 20);
		senderTextBox.TabIndex = 97;
		//
		//addProductButton
		//
		addProductButton.BackColor = System.Drawing.SystemColors.Control;
		addProductButton.Location = new System.Drawing.Point(387, 180);
		addProductButton.Name = "b_h_te_lisaa_hin_tap";
		addProductButton.Size = new System.Drawing.Size(171, 23);
		addProductButton.TabIndex = 99;
		addProductButton.Text = "Lisää tuote/palvelu/hinta";
		addProductButton.UseVisualStyleBackColor = false;
		addProductButton.Click += new System.EventHandler(AddProductButton_Click);
		//
		//priceGrid
		//
		priceGrid.AllowUserToAddRows = false;
		priceGrid.AllowUserToDeleteRows = false;
		priceGrid.AllowUserToOrderColumns = true;
		priceGrid.AllowUserToResizeRows = false;
		priceGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		priceGrid.Location = new System.Drawing.Point(3, 29);
		priceGrid.Name = "t_h_te_hintalista";
		priceGrid.ReadOnly = true;
		priceGrid.RowHeadersVisible = false;
		priceGrid.Size = new System.Drawing.Size(570, 148);
		priceGrid.TabIndex = 96;
		priceGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(PriceGrid_CellClick);
		priceGrid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(PriceGrid_RowPostPaint);
		//
		//sellerTextBox
		//
		sellerTextBox.BackColor = System.Drawing.Color.White;
		sellerTextBox.Enabled = false;
		sellerTextBox.Location = new System.Drawing.Point(236, 5);
		sellerTextBox.Name = "t_h_te_myyja";
		sellerTextBox.Size = new System.Drawing.Size(337, 20);
		sellerTextBox.TabIndex = 98;
		//
		//titleLabel
		//
		titleLabel.AutoSize = true;
		titleLabel.ForeColor = System.Drawing.Color.White;
		titleLabel.Location = new System.Drawing.Point(3, 5);
		titleLabel.Name = "p_h_te_l_teksti";
		titleLabel.Size = new System.Drawing.Size(106, 13);
		titleLabel.TabIndex = 100;
		titleLabel.Text = "Hintataulukon tuotteet";
		//
		//closeButton
		//
		closeButton.BackColor = System.Drawing.Color.FromArgb(69, 130, 199);
		closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		closeButton.ForeColor = System.Drawing.Color.White;
		closeButton.Location = new System.Drawing.Point(543, -5);
		closeButton.Name = "b_h_te_sulje";
		closeButton.Size = new System.Drawing.Size(33, 23);
		closeButton.TabIndex = 101;
		closeButton.Text = "X";
		closeButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		closeButton.UseVisualStyleBackColor = false;
		closeButton.Click += new System.EventHandler(CloseButton_Click);
		//
		//loadTimer
		//
		loadTimer.Tick += new System.EventHandler(LoadTimer_Tick);
		//
		//transferButton
		//
		transferButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		transferButton.AutoSize = true;
		transferButton.BackColor = System.Drawing.Color.White;
		transferButton.Image = ImageResources.TransferIcon();
		transferButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
		transferButton.Location = new System.Drawing.Point(6, 52);
		transferButton.Name = "b_ehtohin_siirrä";
		transferButton.Size = new System.Drawing.Size(55, 33);
		transferButton.TabIndex = 120;
		transferButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		transferButton.UseVisualStyleBackColor = false;
		transferButton.Visible = false;
		//
		//h_tuote_entry
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.FromArgb(69, 130, 199);
		this.Controls.Add(contentPanel);
		this.Controls.Add(titleLabel);
		this.Controls.Add(closeButton);
		this.Name = "bf";
		this.Size = new System.Drawing.Size(582, 232);
		this.Load += new System.EventHandler(TransactionPanel_Load);
		contentPanel.ResumeLayout(false);
		contentPanel.PerformLayout();
		newPricePanel.ResumeLayout(false);
		newPricePanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)priceGrid).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	private Panel contentPanel;
	private Panel newPricePanel;
	private Button cancelButton;
	private Label productTextLabel;
	private Button addPriceButton;
	private TextBox priceTextBox;
	private TextBox startDateTextBox;
	private TextBox descriptionTextBox;
	private Label startDateLabel;
	private Label priceLabel;
	private DateTimePicker startDatePicker;
	private Label dateMaskLabel;
	private Label titleLabel;
	private TextBox senderTextBox;
	private Button addProductButton;
	/// <summary>
	/// Its nine columns are set up in LoadPrices, not in the designer code.
	/// </summary>
	private DataGridView priceGrid;
	private TextBox sellerTextBox;
	private Button closeButton;
	private Timer loadTimer;
	private Label addProductHintLabel;
	private Button transferButton;

	#endregion

	/// <summary>
	/// Fixed at construction. It is used by every query, by the insert and by the order grid opened
	/// from a row.
	/// </summary>
	private int priceTableId;
	/// <summary>
	/// This batch selects the first query's rows and is excluded from the second query's rows.
	/// </summary>
	private int batchId;
}
