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

    public static string cgz
    {
        get { return CurrencyFormat; }
    }

    public static char DecimalSeparator
    {
        get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]; }
    }

    public static char cha
    {
        get { return DecimalSeparator; }
    }

    public static double ToDouble(string text)
    {
        return ToNumber(text);
    }

    public static double valueToInt(string text)
    {
        return ToNumber(text);
    }

    public static bool IsNumeric(string text)
    {
        double value;
        return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
    }

    public static bool dgj(string text)
    {
        return IsNumeric(text);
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

    public static int ScalarToInt(object value)
    {
        return ToInt(value);
    }

    public static int chu(object value)
    {
        return ToInt(value);
    }

    // A number (or a text holding one) in a display format.
    public static string FormatValue(object value, string format)
    {
        double number = value is string ? ToNumber((string)value) : Convert.ToDouble(value);
        return number.ToString(format);
    }

    public static string chu(object value, string format)
    {
        return FormatValue(value, format);
    }

    public static string formatValue(double value, string format)
    {
        return FormatValue(value, format);
    }

    public static string FormatNumber(object value, string format)
    {
        return FormatValue(value, format);
    }

    // SQL literals

    public static string EscapeText(string text)
    {
        return EscapeSql(text);
    }

    public static string strRepl(string text)
    {
        return EscapeSql(text);
    }

    public static string CleanSql(string text)
    {
        return EscapeSql(text);
    }

    // A number as an SQL literal.
    public static string FormatNumber(double value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    public static string chu(double value)
    {
        return FormatNumber(value);
    }

    public static string toSql(double value)
    {
        return FormatNumber(value);
    }

    // The number a text box holds as an SQL literal ("" is 0).
    public static string EscapeNumber(string text)
    {
        return FormatNumber(ToNumber(text));
    }

    public static string dha(string text)
    {
        return EscapeNumber(text);
    }

    // A date and time as a quoted SQL literal.
    public static string FormatSqlDate(DateTime value)
    {
        return "'" + value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
    }

    public static string chu(DateTime value)
    {
        return FormatSqlDate(value);
    }

    public static string chu(DateTimePicker picker)
    {
        return FormatSqlDate(picker.Value);
    }

    public static string ToSqlDate(DateTime value)
    {
        return FormatSqlDate(value);
    }

    public static string FormatDate(DateTime value)
    {
        return FormatSqlDate(value);
    }

    public static string toSql(DateTime value)
    {
        return FormatSqlDate(value);
    }

    // The code pages a text file can be read in; the first is the system's.
    public static List<Encoding> dfx()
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
