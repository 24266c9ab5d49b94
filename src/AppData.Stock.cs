using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Windows.Forms;

// The stock and order figures the pages recompute after a change, and other helpers of the jobs.
public static partial class AppData
{
    // The open documents that move a part's stock at a site, by date: purchase lines and production orders
    // bring it in, customer order lines and the components of production orders not yet issued take it out.
    public static string OpenDocumentsSql(int drawingId, int siteId)
    {
        return "SELECT pul_dueDate AS docDate, CONCAT('PO ', po_number) AS document, (pul_qty-pul_received)*pul_factor AS incoming, 0 AS outgoing FROM purchaseOrderLines JOIN purchaseOrders ON po_id=pul_orderId WHERE po_closed=0 AND pul_qty>pul_received AND pul_drawing=" + drawingId + " AND po_masterCompany=" + siteId
            + " UNION ALL SELECT job_date, CONCAT('Prod. order ', job_label), GREATEST(job_qty-job_produced-job_scrapped,0), 0 FROM jobs WHERE job_status<3 AND job_deleted=0 AND job_archived=0 AND job_drawing=" + drawingId + " AND job_masterCompany=" + siteId
            + " UNION ALL SELECT COALESCE(soi_dueDate, so_dueDate), CONCAT('Order no. ', LPAD(so_id, 4, '0')), 0, soi_qty-soi_delivered FROM soitems JOIN soheaders ON so_id=soi_orderId WHERE so_closed=0 AND soi_qty>soi_delivered AND soi_drawing=" + drawingId + " AND so_masterCompany=" + siteId
            + " UNION ALL SELECT job_date, CONCAT('Components of ', job_label), 0, plq_qtyRequired FROM jobLineQuantities JOIN jobs ON job_id=plq_job WHERE job_status<2 AND job_deleted=0 AND job_archived=0 AND plq_drawing=" + drawingId + " AND plq_company=" + siteId;
    }

    // The first column of a query's rows as ids, read on the command's connection (closed again, so that the
    // command can run the statements that use them).
    public static List<int> ReadIds(DbCommand command, string sql)
    {
        List<int> ids = new List<int>();
        command.CommandText = sql;
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            ids.Add(Convert.ToInt32(reader[0]));
        }
        reader.Close();
        return ids;
    }

    // Recomputes a part's totals at each site, in the command's transaction: the quantity at home (its
    // stock), what covers it and what it must cover (the sums of its open documents), its attachment (the
    // count, first file's name and path the parts list shows), and its stock over all sites.
    public static bool UpdateRecordTotals(DbCommand command, int drawingId)
    {
        if (command.Transaction != null && command.Transaction.Connection == null)
        {
            command.Transaction = null;
        }
        string siteRows = " FROM subParts WHERE itm_drawing=" + drawingId + " AND itm_master IN (SELECT site_id FROM sites)";
        command.CommandText = "DELETE FROM boxrecords WHERE boxDrawing=" + drawingId;
        command.ExecuteNonQuery();
        command.CommandText = "INSERT INTO boxrecords (boxDrawing, company, qty) SELECT itm_drawing, itm_master, itm_quantityOnProperStock" + siteRows;
        command.ExecuteNonQuery();
        foreach (int site in ReadIds(command, "SELECT itm_master" + siteRows))
        {
            string documents = " FROM (" + OpenDocumentsSql(drawingId, site) + ") AS documents)";
            command.CommandText = "UPDATE subParts SET itm_quantityCovered=(SELECT COALESCE(SUM(incoming),0)" + documents + ", itm_remaining=(SELECT COALESCE(SUM(outgoing),0)" + documents + " WHERE itm_drawing=" + drawingId + " AND itm_master=" + site;
            command.ExecuteNonQuery();
        }
        command.CommandText = "UPDATE subParts SET itm_attachmentUrl=COALESCE((SELECT CONCAT(COUNT(*), ',', SUBSTRING_INDEX(MIN(att_file), '/', -1), ',', MIN(att_file)) FROM attachments WHERE att_record=itm_drawing AND att_kind='DRW' HAVING COUNT(*)>0),'')" + siteRows.Replace(" FROM subParts", string.Empty);
        command.ExecuteNonQuery();
        command.CommandText = "UPDATE drawings SET drw_stock=(SELECT COALESCE(SUM(itm_quantityOnProperStock),0)" + siteRows + ") WHERE drw_id=" + drawingId;
        command.ExecuteNonQuery();
        command.CommandText = "UPDATE subParts SET itm_quantityCoveredIssue=itm_quantityCovered, itm_quantityCoveredRetracted=itm_quantityCovered, itm_remainingIssue=itm_remaining, itm_remainingRetracted=itm_remaining WHERE itm_drawing=" + drawingId + " AND itm_master IN (SELECT site_id FROM sites)";
        command.ExecuteNonQuery();
        return true;
    }

    public static bool RecalculateItem(DbConnection connection, int drawingId)
    {
        return UpdateRecordTotals(CreateCommand(connection), drawingId);
    }

    public static void RecalculateItem(int drawingId)
    {
        DbConnection connection = CreateConnection();
        connection.Open();
        RecalculateItem(connection, drawingId);
        connection.Close();
    }

    // An assembly's cost price: its components' cost prices times their quantities per assembly; with
    // throughBom, a component that has a bill of materials itself counts at the cost of its own components.
    public static double ComputeCostPrice(int drawingId, bool throughBom)
    {
        return ComputeCostPrice(drawingId, throughBom, 0);
    }

    private static double ComputeCostPrice(int drawingId, bool throughBom, int level)
    {
        List<int> components = new List<int>();
        List<double> quantities = new List<double>();
        List<double> costs = new List<double>();
        DbConnection connection = CreateConnection();
        DbCommand command = CreateCommand(connection);
        connection.Open();
        command.CommandText = "SELECT avl_drawing1, avl_qty, drw_costPrice, (SELECT COUNT(*) FROM avls AS b WHERE b.avl_gDrawing1=avl_drawing1), COALESCE(psu_supplier, 0) FROM avls JOIN drawings ON drw_id=avl_drawing1 LEFT JOIN partSuppliers ON psu_drawing=avl_drawing1 AND psu_preferred=1 AND (drw_makeType='Buy' OR drw_makeType NOT IN ('Make', 'Sub') AND drw_make=0) WHERE avl_gDrawing1=" + drawingId;
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            components.Add(reader.GetInt32(0));
            quantities.Add(reader.GetDouble(1));
            int supplier = reader.GetInt32(4);
            costs.Add(throughBom && level < 20 && reader.GetInt64(3) > 0 ? double.NaN : reader.GetDouble(2) / (supplier > 0 && supplier < SupplierRates.Count && SupplierRates[supplier] > 0 ? SupplierRates[supplier] : 1));
        }
        connection.Close();
        double total = 0;
        for (int index = 0; index < components.Count; index++)
        {
            total += quantities[index] * (double.IsNaN(costs[index]) ? ComputeCostPrice(components[index], true, level + 1) : costs[index]);
        }
        return total;
    }

    // A part's cost price changed: the assemblies that use it, and theirs in turn, take the new sum of their
    // components' cost prices.
    public static void RecalculateCostPrices(int drawingId)
    {
        RecalculateCostPrices(drawingId, 0);
    }

    private static void RecalculateCostPrices(int drawingId, int level)
    {
        DbConnection connection = CreateConnection();
        DbCommand command = CreateCommand(connection);
        connection.Open();
        List<int> assemblies = ReadIds(command, "SELECT DISTINCT avl_gDrawing1 FROM avls WHERE avl_drawing1=" + drawingId);
        foreach (int assembly in assemblies)
        {
            command.CommandText = "UPDATE drawings SET drw_costPrice=" + FormatNumber(ComputeCostPrice(assembly, false)) + " WHERE drw_id=" + assembly;
            command.ExecuteNonQuery();
        }
        connection.Close();
        if (level < 20)
        {
            foreach (int assembly in assemblies)
            {
                RecalculateCostPrices(assembly, level + 1);
            }
        }
    }

    // Updates what depends on a purchase document after it is closed or deleted: the totals of the parts
    // on its lines.
    public static void UpdatePurchaseOrderTotals(int recordId)
    {
        DbConnection connection = CreateConnection();
        DbCommand command = CreateCommand(connection);
        connection.Open();
        foreach (int part in ReadIds(command, "SELECT DISTINCT pul_drawing FROM purchaseOrderLines WHERE pul_orderId=" + recordId))
        {
            UpdateRecordTotals(command, part);
        }
        connection.Close();
    }

    // Gives a partner of a kind (1 supplier, 2 customer, 3 other) its currency code (its groupCode).
    public static void SetCurrencyCode(int companyId, string code, string name, int kind)
    {
        string[] tables = { "supplierAddress", "customerAddress", "otherAddress" };
        DbConnection connection = CreateConnection();
        DbCommand command = CreateCommand(connection);
        connection.Open();
        command.CommandText = "UPDATE " + tables[kind - 1] + " SET groupCode='" + EscapeSql(code) + "' WHERE id=" + companyId;
        command.ExecuteNonQuery();
        connection.Close();
    }

    // The class label of a part, from its class code (0 level 1, -1 level 2, -2 level 3, as the parts list's
    // level commands set it; "PA" a plain part) or from its part number (that part's class code).
    public static string ClassLabel(string code)
    {
        int level;
        if (code != "PA" && !int.TryParse(code, out level))
        {
            DbConnection connection = CreateConnection();
            DbCommand command = CreateCommand(connection);
            connection.Open();
            command.CommandText = "SELECT drw_class FROM drawings WHERE drw_name='" + EscapeSql(code) + "' LIMIT 1";
            code = Convert.ToString(command.ExecuteScalar());
            connection.Close();
        }
        if (int.TryParse(code, out level) && level <= 0)
        {
            return "Level " + (1 - level);
        }
        return code == "PA" ? "Part" : string.Empty;
    }

    // Exchange rates by supplier id: a price in the supplier's currency divided by its rate is in the home
    // currency (1 = the home currency). Read once, again after an address is saved.
    private static List<double> exchangeRates;

    public static List<double> SupplierRates
    {
        get
        {
            if (exchangeRates == null)
            {
                exchangeRates = ReadRates("supplierAddress");
            }
            return exchangeRates;
        }
    }

    // The customers' exchange rates by customer id, as SupplierRates holds the suppliers'.
    private static List<double> customerRates;

    public static List<double> CustomerRates
    {
        get
        {
            if (customerRates == null)
            {
                customerRates = ReadRates("customerAddress");
            }
            return customerRates;
        }
    }

    private static List<double> ReadRates(string table)
    {
        List<double> rates = new List<double>();
        DbConnection connection = CreateConnection();
        DbCommand command = CreateCommand(connection);
        connection.Open();
        command.CommandText = "SELECT id, rate FROM " + table + " ORDER BY id";
        DbDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            while (rates.Count <= reader.GetInt32(0))
            {
                rates.Add(1);
            }
            rates[reader.GetInt32(0)] = reader.GetDouble(1);
        }
        connection.Close();
        return rates;
    }

    // Production orders: the production order list's steps back, each in one transaction. A step's stock
    // movements are the stock history rows that addStockHistory keeps under the order's id: a step back takes
    // them out of stock again and removes them.

    // Cancels a reservation (status 1 back to 0): the components' reserved quantities are released.
    public static void CancelReservation(int orderId)
    {
        string reserved = " FROM jobLineQuantities WHERE plq_job=" + orderId + " GROUP BY plq_drawing";
        RunInTransaction(
            "UPDATE subParts JOIN (SELECT plq_drawing, plq_company, SUM(plq_qtyRequired) AS quantity" + reserved + ", plq_company) AS reserved ON itm_drawing=plq_drawing AND itm_master=plq_company SET itm_allocated=itm_allocated-quantity",
            "UPDATE drawings JOIN (SELECT plq_drawing, SUM(plq_qtyRequired) AS quantity" + reserved + ") AS reserved ON drw_id=plq_drawing SET drw_allocated=drw_allocated-quantity",
            "DELETE FROM jobLineQuantities WHERE plq_job=" + orderId,
            "UPDATE jobs SET job_status=0 WHERE job_id=" + orderId);
    }

    // Steps back the bookings of a finished order or of one in production (status 3 or 2 back to issued,
    // nothing produced): the produced pieces leave the stock again, the produced and scrapped counts are reset.
    public static void StepBackBookings(int orderId, string mode, int drawingId, double quantity)
    {
        List<string> statements = ReverseStockHistory(orderId, " AND itm_type='Production'");
        statements.Add("UPDATE jobs SET job_status=2, job_produced=0, job_scrapped=0 WHERE job_id=" + orderId);
        RunInTransaction(statements.ToArray());
    }

    // Reverses an issue (status 2 back to 0): the components go back to stock.
    public static void ReverseIssue(int orderId)
    {
        List<string> statements = ReverseStockHistory(orderId, string.Empty);
        statements.Add("UPDATE jobs SET job_status=0, job_produced=0, job_scrapped=0 WHERE job_id=" + orderId);
        RunInTransaction(statements.ToArray());
    }

    // Deletes a new order (it leaves the lists).
    public static void DeleteOrder(int orderId, int drawingId)
    {
        RunInTransaction("UPDATE jobs SET job_deleted=1 WHERE job_id=" + orderId);
    }

    // After a step: the totals of the product and of the parts of its bill of materials, at every level.
    public static void UpdateBomTotals(int drawingId)
    {
        DbConnection connection = CreateConnection();
        DbCommand command = CreateCommand(connection);
        connection.Open();
        foreach (int part in ReadIds(command, "WITH RECURSIVE bom (part) AS (SELECT " + drawingId + " UNION SELECT avl_drawing1 FROM avls JOIN bom ON avl_gDrawing1=part) SELECT part FROM bom"))
        {
            UpdateRecordTotals(command, part);
            MainWindow.RefreshEntry(part);
        }
        connection.Close();
    }

    // The statements that take an order's stock history rows (those the filter keeps) out of the stock
    // again and remove them.
    private static List<string> ReverseStockHistory(int orderId, string filter)
    {
        string booked = " FROM subPartsHistory WHERE itm_job=" + orderId + filter;
        List<string> statements = new List<string>();
        statements.Add("UPDATE subParts JOIN (SELECT itm_id AS part, itm_master AS site, SUM(itm_remaining) AS quantity" + booked + " GROUP BY itm_id, itm_master) AS booked ON subParts.itm_drawing=part AND subParts.itm_master=site SET itm_quantityOnProperStock=itm_quantityOnProperStock-quantity");
        statements.Add("UPDATE drawings JOIN (SELECT itm_id AS part, SUM(itm_remaining) AS quantity" + booked + " GROUP BY itm_id) AS booked ON drw_id=part SET drw_stock=drw_stock-quantity");
        statements.Add("DELETE" + booked);
        return statements;
    }

    // Runs the statements in one transaction: all of them or, when one fails, none.
    private static void RunInTransaction(params string[] statements)
    {
        DbConnection connection = CreateConnection();
        DbCommand command = CreateCommand(connection);
        connection.Open();
        command.Transaction = connection.BeginTransaction();
        try
        {
            foreach (string statement in statements)
            {
                command.CommandText = statement;
                command.ExecuteNonQuery();
            }
            command.Transaction.Commit();
        }
        catch
        {
            command.Transaction.Rollback();
            throw;
        }
        finally
        {
            connection.Close();
        }
    }

    // Price tables: a part's price table (hinnataulu, keyed by the part's id) holds its prices per batch (the
    // site they were given at).

    // A price was added: the part's price table gets its header row when it has none (the part's number and
    // name, its preferred supplier), so that the price table lists the prices.
    public static void RefreshPriceTable(int priceTableId)
    {
        DbConnection connection = CreateConnection();
        DbCommand command = CreateCommand(connection);
        connection.Open();
        command.CommandText = "INSERT IGNORE INTO hinnataulu (tunnus, asnimi_lah, asnimi_toim) SELECT drw_id, CONCAT(drw_number, ' ', drw_name), COALESCE((SELECT name FROM partSuppliers JOIN supplierAddress ON id=psu_supplier WHERE psu_drawing=drw_id AND psu_preferred=1 LIMIT 1), '') FROM drawings WHERE drw_id=" + priceTableId;
        command.ExecuteNonQuery();
        connection.Close();
    }

    private static PriceList priceList = new PriceList();

    public static PriceList PriceListView
    {
        get { return priceList; }
    }

    // The price tables open in the main window's pages.
    public class PriceList
    {
        // Each open price table of this part lists its prices again.
        public void Reload(int priceTableId)
        {
            Reload(MainWindow, priceTableId);
        }

        private static void Reload(Control parent, int priceTableId)
        {
            foreach (Control control in parent.Controls)
            {
                TransactionPanel panel = control as TransactionPanel;
                if (panel != null && panel.GetPriceTable() == priceTableId)
                {
                    panel.ReloadPrices();
                }
                Reload(control, priceTableId);
            }
        }
    }

    // The price table's batch button shows the batch, which is the site the prices are given at.
    public static void SetupBatchButton(Button button, int batchId)
    {
        SetSiteButtonText(button, batchId);
    }

    // Reports

    // A column name quoted for the database.
    public static string QuoteColumn(string name)
    {
        return "`" + name + "`";
    }

    // Lets the window paint what a page has just arranged.
    public static void DoEvents()
    {
        Application.DoEvents();
    }

    // Address book

    // Tells the pages that list addresses that one was saved.
    public static void NotifyDataChanged()
    {
        exchangeRates = null;
        customerRates = null;
        MainWindow.ReloadDataLists();
    }

    // A new code for a name, unlike the codes given: the name's first letters and digits in capitals,
    // numbered when that code is taken.
    public static string NewCode(string name, List<string> codes)
    {
        string stem = string.Empty;
        foreach (char c in name.ToUpper())
        {
            if (char.IsLetterOrDigit(c) && stem.Length < 6)
            {
                stem += c;
            }
        }
        string code = stem;
        for (int number = 2; code == string.Empty || codes.Contains(code); number++)
        {
            code = stem + number;
        }
        return code;
    }

    // Hands an address (mailto:, a website) to the system's shell; on Linux that is xdg-open (Mono's
    // Process.Start finds no program for an address there).
    public static void OpenShell(string address)
    {
        if (Environment.OSVersion.Platform == PlatformID.Unix)
        {
            Process.Start("xdg-open", "\"" + address + "\"");
        }
        else
        {
            Process.Start(address);
        }
    }

    // The open editors, by key.
    private static List<string> instanceKeys = new List<string>();

    public static string NewInstanceKey()
    {
        string key = Guid.NewGuid().ToString();
        instanceKeys.Add(key);
        return key;
    }

    public static void ReleaseInstanceKey(string key)
    {
        instanceKeys.Remove(key);
    }
}
