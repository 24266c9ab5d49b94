using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

// Parsing and formatting of numbers and dates, and the literals of SQL statements.
public static partial class AppData
{
    public static string CurrencyFormat = "#,##0.00";
    public static string QuantityFormat = "#,##0.###";

    public static char DecimalSeparator
    {
        get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]; }
    }

    public static bool IsNumeric(string text)
    {
        double value;
        return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
    }

    // A value read from the database as an int; -1 when there is none.
    public static int ToInt(object value)
    {
        if (value == null || value is DBNull)
        {
            return -1;
        }
        return Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }

    // A number (or a text holding one) in a display format.
    public static string FormatValue(object value, string format)
    {
        double number = value is string ? ToNumber((string)value) : Convert.ToDouble(value);
        return number.ToString(format);
    }

    // SQL literals

    // A number as an SQL literal.
    public static string FormatNumber(double value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    // The number a text box holds as an SQL literal ("" is 0).
    public static string EscapeNumber(string text)
    {
        return FormatNumber(ToNumber(text));
    }

    // A date and time as a quoted SQL literal.
    public static string FormatSqlDate(DateTime value)
    {
        return "'" + value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
    }

    public static string FormatSqlDate(DateTimePicker picker)
    {
        return FormatSqlDate(picker.Value);
    }

    // The code pages a text file can be read in; the first is the system's.
    public static List<Encoding> TextEncodings()
    {
        List<Encoding> encodings = new List<Encoding>();
        foreach (Encoding encoding in new Encoding[] { Encoding.Default, Encoding.UTF8, Encoding.GetEncoding(1252), Encoding.GetEncoding(850) })
        {
            if (!encodings.Exists(delegate (Encoding known) { return known.CodePage == encoding.CodePage; }))
            {
                encodings.Add(encoding);
            }
        }
        return encodings;
    }
}
