using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Windows.Forms;

// The stock and order figures the pages recompute after a change, and other helpers of the jobs.
public static partial class AppData
{
    // Recomputes a part's totals (stock, demand, supply) in the command's transaction.
    public static bool UpdateRecordTotals(DbCommand command, int drawingId)
    {
        throw new NotImplementedException();
    }

    public static bool chu(DbCommand command, int drawingId)
    {
        return UpdateRecordTotals(command, drawingId);
    }

    public static bool updateMaterials(DbCommand command, int drawingId)
    {
        return UpdateRecordTotals(command, drawingId);
    }

    public static bool RecalculateItem(DbConnection connection, int drawingId)
    {
        return UpdateRecordTotals(CreateCommand(connection), drawingId);
    }

    public static void chz(int drawingId)
    {
        DbConnection connection = CreateConnection();
        connection.Open();
        RecalculateItem(connection, drawingId);
        connection.Close();
    }

    // A part's cost price: the preferred supplier's price, or the sum over its bill of materials.
    public static double ComputeBalance(int drawingId, bool assembly)
    {
        throw new NotImplementedException();
    }

    public static void RecalculateBalance(int drawingId)
    {
        throw new NotImplementedException();
    }

    // Updates what depends on a purchase document after it is deleted.
    public static void cia(int recordId)
    {
        throw new NotImplementedException();
    }

    public static void AddItemCode(int companyId, string code, string name, int kind)
    {
        throw new NotImplementedException();
    }

    // The class label of a part, from its class code or part number.
    public static string cic(string code)
    {
        throw new NotImplementedException();
    }

    // Exchange rates (and purchase-unit factors), by partner.
    public static List<double> chs
    {
        get { throw new NotImplementedException(); }
    }

    // Production orders

    public static void subordersNpp(int orderId)
    {
        throw new NotImplementedException();
    }

    public static void phaseBack(int orderId, string mode, int drawingId, double quantity)
    {
        throw new NotImplementedException();
    }

    public static void subordersDelete(int orderId)
    {
        throw new NotImplementedException();
    }

    public static void ordersDelete(int orderId, int drawingId)
    {
        throw new NotImplementedException();
    }

    public static void regenerateOrders(int drawingId)
    {
        throw new NotImplementedException();
    }

    // Price tables

    public static void RefreshPriceTable(int priceTableId)
    {
        throw new NotImplementedException();
    }

    public static PriceList PriceListView
    {
        get { throw new NotImplementedException(); }
    }

    public class PriceList
    {
        public void Reload(int priceTableId)
        {
            throw new NotImplementedException();
        }
    }

    public static void SetupBatchButton(Button button, int batchId)
    {
        throw new NotImplementedException();
    }

    // Reports

    public static string dhn(string text)
    {
        throw new NotImplementedException();
    }

    // Lets the window paint what a page has just arranged.
    public static void dfw()
    {
        Application.DoEvents();
    }

    // Address book

    // Tells the pages that list addresses that one was saved.
    public static void NotifyDataChanged()
    {
        MainWindow.ReloadDataLists();
    }

    // A new code for a name, unlike the codes given: the name's first letters and digits in capitals,
    // numbered when that code is taken.
    public static string chu(string name, List<string> codes)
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
