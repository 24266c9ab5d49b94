/*
 * A movable, resizable popup control that lists database records for one of three amount kinds in
 * a grid and reports a clicked row to its listeners. The constructor stores the ids and starts a
 * timer. The first tick turns the timer off, fills the grid through the loader that matches the
 * kind, then shows the popup and pulls it back inside its parent. Each loader runs one or more
 * queries over one connection and appends rows, with column 1 holding a row-kind code and column 0
 * a record id. Row painting marks linkable rows in hidden column 8, and a click on such a row
 * raises the chosen-cell delegate and disposes the popup.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

public sealed class RecordPopup : UserControl
{
	/// <summary>
	/// Set to true by the third query in LoadOutgoing as soon as it reads a row. Once set, column 4
	/// is made visible.
	/// </summary>
	private bool hasDemandRows;

	/// <summary>
	/// Used by the Incoming and Outgoing queries and passed to cellChosen. It stays 0 for the Stock
	/// kind.
	/// </summary>
	private int itemId;

	private int scopeId;

	private string title = string.Empty;

	/// <summary>
	/// Only the Stock kind sets and reads this; the constructor leaves itemId and scopeId at 0 in
	/// that case.
	/// </summary>
	private int stockItemId;

	/// <summary>
	/// Chooses the loader in LoadTimer_Tick and decides in Grid_RowPostPaint which rows become
	/// linkable.
	/// </summary>
	private AmountKind kind;

	/// <summary>
	/// Mouse position in this control's client coordinates when the title press began.
	/// TitleLabel_MouseMove measures each move from this point.
	/// </summary>
	private int dragStartX;

	private int dragStartY;

	private bool dragging;

	/// <summary>
	/// Snapshot taken when the grip is pressed: mouse position plus the size at that moment. Every
	/// new size is computed from it rather than added step by step.
	/// </summary>
	private int resizeStartX;

	private int resizeStartY;

	private int resizeStartWidth;

	private int resizeStartHeight;

	private bool resizing;

	/// <summary>
	/// Multicast delegate changed only through AddCellChosenHandler and RemoveCellChosenHandler,
	/// and invoked by Grid_CellClick.
	/// </summary>
	private CellChosenHandler cellChosen;

	private DataGridView grid;

	private Button closeButton;

	private Label resizeGrip;

	/// <summary>
	/// Loading waits for this timer's first tick. LoadTimer_Tick reads Parent.Height, so by then
	/// the popup must already have a parent.
	/// </summary>
	private System.Windows.Forms.Timer loadTimer;

	private Label titleLabel;

	private System.ComponentModel.IContainer components;

	/// <summary>
	/// For Stock only the id is kept, and scope and caption are ignored. Enabling the timer defers
	/// all database work to LoadTimer_Tick, using the WinForms default interval because
	/// InitializeComponent sets none.
	/// </summary>
	public RecordPopup(int id, int scope, string caption, AmountKind popupKind)
	{
		InitializeComponent();
		kind = popupKind;
		if (kind == AmountKind.Stock)
		{
			stockItemId = id;
		}
		else
		{
			itemId = id;
			scopeId = scope;
			title = caption;
		}
		loadTimer.Enabled = true;
	}

	private void LoadTimer_Tick(object sender, EventArgs e)
	{
		// Turned off first so the load and placement run exactly once. A kind with no case leaves
		// the grid empty but still shows the popup.
		loadTimer.Enabled = false;
		switch (kind)
		{
		case AmountKind.Incoming:
			LoadIncoming();
			break;
		case AmountKind.Outgoing:
			LoadOutgoing();
			break;
		case AmountKind.Stock:
			LoadStock();
			break;
		}
		Visible = true;
		if (Left < 10)
		{
			Left = 10;
		}
		// If the popup hangs below the parent, it is lifted to 10 px above the bottom edge, but
		// never above 10. Example: parent height 400, popup height 150, Top 300 gives Bottom 450,
		// so Top becomes 240.
		if (Bottom > Parent.Height)
		{
			Top = Parent.Height - (Height + 10);
			if (Top < 10)
			{
				Top = 10;
			}
		}
	}

	private void LoadStock()
	{
		titleLabel.Text = TextLookup.Get(-690310023);
		DbConnection dbConnection = AppData.CreateConnection();
		DbCommand dbCommand = AppData.CreateCommand(dbConnection);
		// All nine columns are hidden first, and then only columns 0 to 3 are shown. Columns 4 to
		// 8 stay hidden for Stock.
		grid.ColumnCount = 9;
		for (int column = 0; column < grid.ColumnCount; column++)
		{
			grid.Columns[column].Visible = false;
		}
		grid.Columns[0].HeaderText = TextLookup.Get(-690310038);
		grid.Columns[0].Width = 100;
		grid.Columns[0].Visible = true;
		grid.Columns[1].HeaderText = TextLookup.Get(-690310055);
		grid.Columns[1].Width = 120;
		grid.Columns[1].Visible = true;
		grid.Columns[2].HeaderText = TextLookup.Get(-690239068);
		grid.Columns[2].DefaultCellStyle.Format = TextLookup.Get(-690252031);
		grid.Columns[2].Width = 100;
		grid.Columns[2].Visible = true;
		grid.Columns[3].HeaderText = TextLookup.Get(-690310079);
		grid.Columns[3].Width = 100;
		grid.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		grid.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		grid.Columns[3].Visible = true;
		AppData.SetColumnsSortable(grid, false);
		dbConnection.Open();
		dbCommand.CommandText = TextLookup.Get(-690309970) + stockItemId + TextLookup.Get(-690309883);
		DbDataReader dbDataReader = dbCommand.ExecuteReader();
		int row = 0;
		while (dbDataReader.Read())
		{
			grid.Rows.Add();
			string text = "" + dbDataReader[TextLookup.Get(-690277671)];
			// A nonzero number is appended to the text padded to four digits, so 42 becomes
			// "0042". If parsing fails, number is 0 and nothing is appended.
			int.TryParse("" + dbDataReader[TextLookup.Get(-690277685)], out var number);
			if (number != 0)
			{
				text += number.ToString().PadLeft(4, '0');
			}
			grid[0, row].Value = text;
			grid[1, row].Value = "" + dbDataReader[TextLookup.Get(-690277652)];
			// Only dates with a year from 2001 to 2048 are shown. Any other value, or text that
			// will not parse, leaves the cell empty.
			if (DateTime.TryParse("" + dbDataReader[TextLookup.Get(-690277570)], out var date) && date.Year > 2000 && date.Year < 2049)
			{
				grid[2, row].Value = date;
			}
			grid[3, row].Value = AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690309799)]);
			row++;
		}
		dbConnection.Close();
		dbConnection.Dispose();
	}

	/// <summary>
	/// Three queries fill one grid in order, and row keeps counting across them. Their rows get
	/// kind codes 2, 3 and 1 in column 1. Column 4 holds the full amount (hidden), and column 5 the
	/// amount left after subtracting other fields.
	/// </summary>
	private void LoadIncoming()
	{
		titleLabel.Text = TextLookup.Get(-690309817) + title;
		DbConnection dbConnection = AppData.CreateConnection();
		DbCommand dbCommand = AppData.CreateCommand(dbConnection);
		grid.ColumnCount = 9;
		grid.Columns[0].HeaderText = TextLookup.Get(-690309726);
		grid.Columns[0].Width = 50;
		grid.Columns[0].Visible = false;
		grid.Columns[1].HeaderText = TextLookup.Get(-690309737);
		grid.Columns[1].Width = 50;
		grid.Columns[1].Visible = false;
		grid.Columns[2].HeaderText = string.Empty;
		grid.Columns[2].Width = 150;
		grid.Columns[3].HeaderText = TextLookup.Get(-690309751);
		grid.Columns[3].Width = 100;
		grid.Columns[4].HeaderText = TextLookup.Get(-690237675);
		grid.Columns[4].DefaultCellStyle.Format = TextLookup.Get(-690257793);
		grid.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		grid.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		grid.Columns[4].Width = 50;
		grid.Columns[4].Visible = false;
		grid.Columns[5].HeaderText = TextLookup.Get(-690266738);
		grid.Columns[5].DefaultCellStyle.Format = TextLookup.Get(-690257793);
		grid.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		grid.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		grid.Columns[5].Width = 54;
		grid.Columns[6].HeaderText = TextLookup.Get(-690237069);
		grid.Columns[6].DefaultCellStyle.Format = TextLookup.Get(-690252031);
		grid.Columns[6].Width = 90;
		grid.Columns[7].HeaderText = TextLookup.Get(-690250040);
		grid.Columns[7].Width = 100;
		grid.Columns[8].Visible = false;
		grid.ReadOnly = true;
		int row = 0;
		int status = 0;
		// amount is reused per row: first the full value, then reduced. Example: 10 minus 3 minus
		// 2 puts 5 in column 5, while column 4 keeps 10.
		double amount = 0.0;
		DateTime date = DateTime.Now;
		dbConnection.Open();
		dbCommand.CommandText = TextLookup.Get(-690309639) + itemId + TextLookup.Get(-690308512) + scopeId;
		DbDataReader dbDataReader = dbCommand.ExecuteReader();
		while (dbDataReader.Read())
		{
			grid.Rows.Add();
			grid[0, row].Value = (int)AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690250061)]);
			grid[1, row].Value = 2;
			grid[2, row].Value = TextLookup.Get(-690311102);
			grid[3, row].Value = "" + dbDataReader[TextLookup.Get(-690249890)];
			amount = AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690249906)]);
			grid[4, row].Value = AppData.FormatValue(amount, TextLookup.Get(-690257793));
			amount -= AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690249793)]);
			amount -= AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690249810)]);
			grid[5, row].Value = AppData.FormatValue(amount, TextLookup.Get(-690257793));
			if (DateTime.TryParse("" + dbDataReader[TextLookup.Get(-690249842)], out date) && date.Year > 2000 && date.Year < 2049)
			{
				grid[6, row].Value = date;
			}
			status = (int)AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690250040)]);
			// Status 1 and 2 each map to a lookup text. Any other status leaves column 7 empty.
			if (status == 1)
			{
				grid[7, row].Value = TextLookup.Get(-690249730);
			}
			else if (status == 2)
			{
				grid[7, row].Value = TextLookup.Get(-690308542);
			}
			row++;
		}
		// The reader must be closed before the same command and connection run the next query.
		dbDataReader.Close();
		dbCommand.CommandText = TextLookup.Get(-690308433) + itemId + TextLookup.Get(-690308512) + scopeId;
		dbDataReader = dbCommand.ExecuteReader();
		while (dbDataReader.Read())
		{
			grid.Rows.Add();
			grid[0, row].Value = (int)AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690250061)]);
			grid[1, row].Value = 3;
			grid[2, row].Value = TextLookup.Get(-690308275);
			grid[3, row].Value = "" + dbDataReader[TextLookup.Get(-690249890)];
			amount = AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690249906)]);
			grid[4, row].Value = AppData.FormatValue(amount, TextLookup.Get(-690257793));
			amount -= AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690249793)]);
			amount -= AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690249810)]);
			grid[5, row].Value = AppData.FormatValue(amount, TextLookup.Get(-690257793));
			if (DateTime.TryParse("" + dbDataReader[TextLookup.Get(-690249842)], out date) && date.Year > 2000 && date.Year < 2049)
			{
				grid[6, row].Value = date;
			}
			status = (int)AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690250040)]);
			if (status == 1)
			{
				grid[7, row].Value = TextLookup.Get(-690249730);
			}
			else if (status == 2)
			{
				grid[7, row].Value = TextLookup.Get(-690308542);
			}
			row++;
		}
		dbDataReader.Close();
		dbCommand.CommandText = TextLookup.Get(-690308175) + scopeId + TextLookup.Get(-690309011) + itemId + TextLookup.Get(-690309047);
		dbDataReader = dbCommand.ExecuteReader();
		string text = string.Empty;
		while (dbDataReader.Read())
		{
			grid.Rows.Add();
			grid[0, row].Value = (int)AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690252057)]);
			grid[1, row].Value = 1;
			grid[2, row].Value = TextLookup.Get(-690308950);
			text = "" + dbDataReader[TextLookup.Get(-690238469)];
			// Numeric text is padded to four digits, for example "7" becomes "0007". Non-numeric
			// text is kept as it is.
			if (AppData.IsNumeric(text))
			{
				grid[3, row].Value = text.PadLeft(4, '0');
			}
			else
			{
				grid[3, row].Value = text;
			}
			amount = AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690238542)]);
			grid[4, row].Value = AppData.FormatValue(amount, TextLookup.Get(-690257793));
			// The third query subtracts only one field, unlike the two above, which subtract two.
			amount -= AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690238554)]);
			grid[5, row].Value = AppData.FormatValue(amount, TextLookup.Get(-690257793));
			if (DateTime.TryParse("" + dbDataReader[TextLookup.Get(-690238500)], out date) && date.Year > 2000 && date.Year < 2049)
			{
				grid[6, row].Value = date;
			}
			grid[7, row].Value = string.Empty;
			row++;
		}
		dbConnection.Close();
	}

	/// <summary>
	/// Same layout as LoadIncoming, with different headers. The first two queries give kind 3 or 2
	/// per row. The third gives kind 0, takes its id from a different field, and shows column 4
	/// only if it returned any row.
	/// </summary>
	private void LoadOutgoing()
	{
		titleLabel.Text = TextLookup.Get(-690308971) + title;
		DbConnection dbConnection = AppData.CreateConnection();
		DbCommand dbCommand = AppData.CreateCommand(dbConnection);
		grid.ColumnCount = 9;
		grid.Columns[0].HeaderText = TextLookup.Get(-690309726);
		grid.Columns[0].Width = 50;
		grid.Columns[0].Visible = false;
		grid.Columns[1].HeaderText = TextLookup.Get(-690309737);
		grid.Columns[1].Width = 50;
		grid.Columns[1].Visible = false;
		grid.Columns[2].HeaderText = string.Empty;
		grid.Columns[2].Width = 120;
		grid.Columns[3].HeaderText = TextLookup.Get(-690309751);
		grid.Columns[3].Width = 100;
		grid.Columns[4].HeaderText = TextLookup.Get(-690237675);
		grid.Columns[4].DefaultCellStyle.Format = TextLookup.Get(-690257793);
		grid.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		grid.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		grid.Columns[4].Width = 50;
		grid.Columns[4].Visible = false;
		grid.Columns[5].HeaderText = TextLookup.Get(-690266752);
		grid.Columns[5].DefaultCellStyle.Format = TextLookup.Get(-690257793);
		grid.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		grid.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		grid.Columns[5].Width = 54;
		grid.Columns[6].HeaderText = TextLookup.Get(-690237069);
		grid.Columns[6].DefaultCellStyle.Format = TextLookup.Get(-690252031);
		grid.Columns[6].Width = 90;
		grid.Columns[7].HeaderText = TextLookup.Get(-690308880);
		grid.Columns[7].Width = 150;
		grid.Columns[8].Visible = false;
		grid.ReadOnly = true;
		int row = 0;
		double amount = 0.0;
		DateTime date = DateTime.Now;
		dbConnection.Open();
		dbCommand.CommandText = TextLookup.Get(-690308892) + scopeId + TextLookup.Get(-690308609) + itemId + TextLookup.Get(-690249864);
		DbDataReader dbDataReader = dbCommand.ExecuteReader();
		while (dbDataReader.Read())
		{
			grid.Rows.Add();
			grid[0, row].Value = (int)AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690250061)]);
			// A field value of -1 or less marks the row as kind 2. Anything from 0 up gives kind 3
			// with a different label.
			if ((int)AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690261497)]) > -1)
			{
				grid[1, row].Value = 3;
				grid[2, row].Value = TextLookup.Get(-690308670);
			}
			else
			{
				grid[1, row].Value = 2;
				grid[2, row].Value = TextLookup.Get(-690311102);
			}
			grid[3, row].Value = "" + dbDataReader[TextLookup.Get(-690249890)];
			amount = AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690249906)]);
			// Column 4 is not filled for these rows. Column 5 gets the raw amount with nothing
			// subtracted.
			grid[5, row].Value = AppData.FormatValue(amount, TextLookup.Get(-690257793));
			if (DateTime.TryParse("" + dbDataReader[TextLookup.Get(-690249842)], out date) && date.Year > 2000 && date.Year < 2049)
			{
				grid[6, row].Value = date;
			}
			grid[7, row].Value = "" + dbDataReader[TextLookup.Get(-690243853)];
			row++;
		}
		dbDataReader.Close();
		dbCommand.CommandText = TextLookup.Get(-690307544) + scopeId + TextLookup.Get(-690307292) + itemId + TextLookup.Get(-690249864);
		dbDataReader = dbCommand.ExecuteReader();
		while (dbDataReader.Read())
		{
			grid.Rows.Add();
			grid[0, row].Value = (int)AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690250061)]);
			if ((int)AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690261497)]) > -1)
			{
				grid[1, row].Value = 3;
				grid[2, row].Value = TextLookup.Get(-690308670);
			}
			else
			{
				grid[1, row].Value = 2;
				grid[2, row].Value = TextLookup.Get(-690311102);
			}
			grid[3, row].Value = "" + dbDataReader[TextLookup.Get(-690249890)];
			amount = AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690249906)]);
			grid[5, row].Value = AppData.FormatValue(amount, TextLookup.Get(-690257793));
			if (DateTime.TryParse("" + dbDataReader[TextLookup.Get(-690249842)], out date) && date.Year > 2000 && date.Year < 2049)
			{
				grid[6, row].Value = date;
			}
			grid[7, row].Value = "" + dbDataReader[TextLookup.Get(-690243853)];
			row++;
		}
		dbDataReader.Close();
		dbCommand.CommandText = TextLookup.Get(-690307228) + itemId + TextLookup.Get(-690287124) + scopeId + TextLookup.Get(-690307998);
		dbDataReader = dbCommand.ExecuteReader();
		string text = string.Empty;
		while (dbDataReader.Read())
		{
			hasDemandRows = true;
			grid.Rows.Add();
			grid[0, row].Value = (int)AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690261497)]);
			grid[1, row].Value = 0;
			grid[2, row].Value = TextLookup.Get(-690250926);
			// A blank name falls back to a lookup prefix plus the row's id padded to four digits,
			// so id 12 gives the prefix followed by "0012".
			text = ("" + dbDataReader[TextLookup.Get(-690257189)]).Trim();
			if (text == string.Empty)
			{
				grid[3, row].Value = TextLookup.Get(-690307906) + ("" + grid[0, row].Value).PadLeft(4, '0');
			}
			else
			{
				grid[3, row].Value = text;
			}
			amount = AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690257873)]);
			grid[4, row].Value = AppData.FormatValue(amount, TextLookup.Get(-690257793));
			amount -= AppData.ToNumber("" + dbDataReader[TextLookup.Get(-690257890)]);
			// Remaining amount is floored at zero. Example: 5 minus 8 shows 0, not -3.
			if (amount < 0.0)
			{
				amount = 0.0;
			}
			grid[5, row].Value = AppData.FormatValue(amount, TextLookup.Get(-690257793));
			if (DateTime.TryParse("" + dbDataReader[TextLookup.Get(-690257807)], out date) && date.Year > 2000 && date.Year < 2049)
			{
				grid[6, row].Value = date;
			}
			row++;
		}
		dbDataReader.Close();
		dbConnection.Close();
		if (hasDemandRows)
		{
			grid.Columns[4].Visible = true;
		}
	}

	/// <summary>
	/// Disposing removes the popup. Grid_CellClick also calls this after notifying listeners.
	/// </summary>
	private void CloseButton_Click(object sender, EventArgs e)
	{
		Dispose();
	}

	private void TitleLabel_MouseDown(object sender, MouseEventArgs e)
	{
		// Stored in this control's client coordinates, not screen coordinates.
		dragStartX = PointToClient(Control.MousePosition).X;
		dragStartY = PointToClient(Control.MousePosition).Y;
		dragging = true;
	}

	private void TitleLabel_MouseUp(object sender, MouseEventArgs e)
	{
		dragging = false;
		// On release, a negative Top or Left is reset to 10. A right or bottom overhang is pulled
		// back to 10 px inside the parent.
		if (Top < 0)
		{
			Top = 10;
		}
		if (Left < 0)
		{
			Left = 10;
		}
		if (Right > Parent.Width)
		{
			Left = Parent.Width - Width - 10;
		}
		if (Bottom > Parent.Height)
		{
			Top = Parent.Height - Height - 10;
		}
	}

	private void TitleLabel_MouseMove(object sender, MouseEventArgs e)
	{
		if (dragging)
		{
			// Moving the control moves its client origin too, so this delta is the cursor's drift
			// from the grab point. Adding it keeps the grab point under the cursor. DoEvents lets
			// the parent repaint while dragging.
			int deltaX = PointToClient(Control.MousePosition).X - dragStartX;
			int deltaY = PointToClient(Control.MousePosition).Y - dragStartY;
			Left += deltaX;
			Top += deltaY;
			Application.DoEvents();
		}
	}

	private void ResizeGrip_MouseDown(object sender, MouseEventArgs e)
	{
		resizeStartX = PointToClient(Control.MousePosition).X;
		resizeStartWidth = Width;
		resizeStartY = PointToClient(Control.MousePosition).Y;
		resizeStartHeight = Height;
		resizing = true;
	}

	/// <summary>
	/// On release the size is trimmed so the right and bottom edges sit 10 px inside the parent.
	/// Position is not changed.
	/// </summary>
	private void ResizeGrip_MouseUp(object sender, MouseEventArgs e)
	{
		resizing = false;
		if (Width + Left > Parent.Width)
		{
			Width = Parent.Width - Left - 10;
		}
		if (Height + Top > Parent.Height)
		{
			Height = Parent.Height - Top - 10;
		}
	}

	private void ResizeGrip_MouseMove(object sender, MouseEventArgs e)
	{
		if (!resizing)
		{
			return;
		}
		// The control's origin does not move while resizing, so this delta is the pure mouse
		// travel since the press.
		int deltaX = PointToClient(Control.MousePosition).X - resizeStartX;
		int deltaY = PointToClient(Control.MousePosition).Y - resizeStartY;
		int newWidth = resizeStartWidth + deltaX;
		int newHeight = resizeStartHeight + deltaY;
		// A size below 400 by 60 drops the whole move, both width and height. Example: start width
		// 534 with deltaX -150 gives 384, so nothing changes on that move.
		if (newWidth < 400)
		{
			return;
		}
		if (newHeight < 60)
		{
			return;
		}
		Width = newWidth;
		Height = newHeight;
		Application.DoEvents();
	}

	private void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
	{
		// Column 8 is rewritten on every row paint. It gets 0 for every Stock row and for Outgoing
		// rows whose kind is not 0, and 1 for all other rows. Grid_CellClick reads this flag to
		// decide whether a click counts.
		int rowIndex = e.RowIndex;
		int rowKind = (int)AppData.ToNumber("" + grid[1, rowIndex].Value);
		if (kind == AmountKind.Stock || (kind == AmountKind.Outgoing && rowKind != 0))
		{
			grid[8, rowIndex].Value = 0;
			return;
		}
		grid[8, rowIndex].Value = 1;
		if (rowIndex >= 0)
		{
			// The link icon is drawn 25 px in from the right edge of column 2's visible area and 3
			// px down from its top.
			RectangleF cellDisplayRectangle = grid.GetCellDisplayRectangle(2, rowIndex, cutOverflow: true);
			cellDisplayRectangle.X += cellDisplayRectangle.Width - 25f;
			cellDisplayRectangle.Y += 3f;
			e.Graphics.DrawImage(ImageResources.LinkIcon(), cellDisplayRectangle.Location);
		}
	}

	/// <summary>
	/// Lock-free add: combine with a snapshot and swap it in only if the field still holds that
	/// snapshot. If another thread changed the field in between, CompareExchange returns the new
	/// value and the loop retries with it.
	/// </summary>
	public void AddCellChosenHandler(CellChosenHandler handler)
	{
		CellChosenHandler current = cellChosen;
		CellChosenHandler previous;
		do
		{
			previous = current;
			CellChosenHandler combined = (CellChosenHandler)Delegate.Combine(previous, handler);
			current = System.Threading.Interlocked.CompareExchange(ref cellChosen, combined, previous);
		}
		while ((object)current != (object)previous);
	}

	/// <summary>
	/// Same retry loop as the add. Delegate.Remove returns null when the last handler is removed,
	/// which Grid_CellClick treats as no listener.
	/// </summary>
	public void RemoveCellChosenHandler(CellChosenHandler handler)
	{
		CellChosenHandler current = cellChosen;
		CellChosenHandler previous;
		do
		{
			previous = current;
			CellChosenHandler remaining = (CellChosenHandler)Delegate.Remove(previous, handler);
			current = System.Threading.Interlocked.CompareExchange(ref cellChosen, remaining, previous);
		}
		while ((object)current != (object)previous);
	}

	private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
	{
		int rowIndex = e.RowIndex;
		int columnIndex = e.ColumnIndex;
		// Only a click on column 2 of a real row counts, and only when column 8's text equals a
		// lookup string. Header clicks have index -1 and are ignored.
		if (rowIndex >= 0 && columnIndex >= 0 && columnIndex == 2 && TextLookup.Get(-690251366) == ("" + grid[8, rowIndex].Value))
		{
			int rowKind = (int)AppData.ToNumber("" + grid[1, rowIndex].Value);
			int recordId = (int)AppData.ToNumber("" + grid[0, rowIndex].Value);
			// Default caption for kinds other than 0 to 3. Kinds 2 and 3 share one prefix, and
			// kind 0 uses the record id padded to four digits.
			string text = TextLookup.Get(-690307916);
			if (rowKind == 1)
			{
				text = TextLookup.Get(-690238586) + grid[3, rowIndex].Value;
			}
			else if (rowKind == 2 || rowKind == 3)
			{
				text = TextLookup.Get(-690290132) + grid[3, rowIndex].Value;
			}
			else if (rowKind == 0)
			{
				text = TextLookup.Get(-690250909) + ("" + recordId).PadLeft(4, '0');
			}
			// If any open tab in the main window already has this caption, a message is shown and
			// no event is raised.
			Label[] openLabels = AppData.MainWindow.TabLabels;
			foreach (Label label in openLabels)
			{
				if (label != null && label.Text == text)
				{
					MessageBox.Show(TextLookup.Get(-690307929) + text + TextLookup.Get(-690272094));
					return;
				}
			}
			// With no listener registered, nothing is raised and the popup stays open.
			if (cellChosen != null)
			{
				cellChosen(rowKind, recordId, itemId);
				CloseButton_Click(null, null);
			}
		}
	}

	/// <summary>
	/// components holds loadTimer, so disposing it also stops and releases the timer.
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
	/// Builds the four child controls and wires their handlers. The grid is anchored on all sides
	/// so it follows resizes, and the close button and grip are anchored to the right. The timer is
	/// created inside components so it is disposed with them.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
		grid = new System.Windows.Forms.DataGridView();
		closeButton = new System.Windows.Forms.Button();
		resizeGrip = new System.Windows.Forms.Label();
		loadTimer = new System.Windows.Forms.Timer(components);
		titleLabel = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)grid).BeginInit();
		SuspendLayout();
		grid.AllowUserToAddRows = false;
		grid.AllowUserToDeleteRows = false;
		grid.AllowUserToOrderColumns = true;
		grid.AllowUserToResizeRows = false;
		grid.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
		defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		defaultCellStyle.BackColor = SystemColors.Control;
		defaultCellStyle.Font = new System.Drawing.Font(TextLookup.Get(-690244811), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		defaultCellStyle.ForeColor = SystemColors.WindowText;
		defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
		defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
		defaultCellStyle.WrapMode = DataGridViewTriState.False;
		grid.ColumnHeadersDefaultCellStyle = defaultCellStyle;
		grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		grid.Location = new System.Drawing.Point(3, 21);
		grid.Name = TextLookup.Get(-690253208);
		grid.RowHeadersVisible = false;
		grid.Size = new System.Drawing.Size(526, 125);
		grid.TabIndex = 0;
		grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(Grid_CellClick);
		grid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(Grid_RowPostPaint);
		closeButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
		closeButton.Location = new System.Drawing.Point(485, -2);
		closeButton.Name = TextLookup.Get(-690244651);
		closeButton.Size = new System.Drawing.Size(35, 19);
		closeButton.TabIndex = 1;
		closeButton.Text = TextLookup.Get(-690244803);
		closeButton.UseVisualStyleBackColor = true;
		closeButton.Click += new System.EventHandler(CloseButton_Click);
		resizeGrip.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
		resizeGrip.BackColor = System.Drawing.Color.Black;
		resizeGrip.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
		resizeGrip.Font = new System.Drawing.Font(TextLookup.Get(-690244811), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		resizeGrip.Location = new System.Drawing.Point(485, 110);
		resizeGrip.Name = TextLookup.Get(-690307947);
		resizeGrip.Size = new System.Drawing.Size(50, 40);
		resizeGrip.TabIndex = 9;
		resizeGrip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		resizeGrip.MouseDown += new System.Windows.Forms.MouseEventHandler(ResizeGrip_MouseDown);
		resizeGrip.MouseMove += new System.Windows.Forms.MouseEventHandler(ResizeGrip_MouseMove);
		resizeGrip.MouseUp += new System.Windows.Forms.MouseEventHandler(ResizeGrip_MouseUp);
		loadTimer.Tick += new System.EventHandler(LoadTimer_Tick);
		titleLabel.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
		titleLabel.Location = new System.Drawing.Point(3, 0);
		titleLabel.Name = TextLookup.Get(-690307961);
		titleLabel.Size = new System.Drawing.Size(476, 18);
		titleLabel.TabIndex = 10;
		titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		titleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(TitleLabel_MouseDown);
		titleLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(TitleLabel_MouseMove);
		titleLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(TitleLabel_MouseUp);
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		Controls.Add(titleLabel);
		Controls.Add(grid);
		Controls.Add(resizeGrip);
		Controls.Add(closeButton);
		Name = TextLookup.Get(-690307850);
		Size = new System.Drawing.Size(534, 150);
		((System.ComponentModel.ISupportInitialize)grid).EndInit();
		ResumeLayout(performLayout: false);
	}

	/// <summary>
	/// rowKind is the 0 to 3 code from column 1, recordId comes from column 0, and itemId is this
	/// popup's item id.
	/// </summary>
	public delegate void CellChosenHandler(int rowKind, int recordId, int itemId);
}
