// Stand-in for the Jet OLE DB text driver ("Microsoft.Jet.OLEDB.4.0" with Extended Properties "text") that
// FileImportControl reads delimited text files through; Mono's System.Data.OleDb is not implemented. It
// runs "SELECT * FROM [file]" on the file in the connection's Data Source folder, read as the file's
// section of schema.ini in that folder says (ColNameHeader, Format=CSVDelimited or Delimited(x),
// TextDelimiter), else as the connection's HDR, in the connection's CharacterSet (code page).
// Every value is text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

public class OleDbConnection
{
    public string ConnectionString { get; set; }

    internal string Folder;
    internal bool Header;
    internal Encoding Encoding;

    public void Open()
    {
        Match source = Regex.Match(ConnectionString, "Data Source=([^;]*)", RegexOptions.IgnoreCase);
        Folder = source.Groups[1].Value.TrimEnd('\\', '/');
        Header = Regex.IsMatch(ConnectionString, "HDR=Yes", RegexOptions.IgnoreCase);
        Match codePage = Regex.Match(ConnectionString, "CharacterSet=(\\d+)", RegexOptions.IgnoreCase);
        Encoding = codePage.Success ? Encoding.GetEncoding(int.Parse(codePage.Groups[1].Value)) : Encoding.Default;
        if (!Directory.Exists(Folder))
        {
            throw new DirectoryNotFoundException(Folder);
        }
    }

    public void Close()
    {
    }
}

public class OleDbCommand
{
    public OleDbConnection Connection { get; set; }
    public string CommandText { get; set; }

    public OleDbDataReader ExecuteReader()
    {
        Match statement = Regex.Match(CommandText, "^\\s*SELECT\\s+\\*\\s+FROM\\s+\\[([^\\]]+)\\]\\s*$", RegexOptions.IgnoreCase);
        if (!statement.Success)
        {
            throw new NotSupportedException("The text driver runs SELECT * FROM [file] only: " + CommandText);
        }
        string file = statement.Groups[1].Value;
        bool header = Connection.Header;
        char separator = ',';
        char quote = '"';
        string schema = Path.Combine(Connection.Folder, "schema.ini");
        if (File.Exists(schema))
        {
            bool inSection = false;
            foreach (string line in File.ReadAllLines(schema))
            {
                string text = line.Trim();
                if (text.StartsWith("["))
                {
                    inSection = string.Equals(text, "[" + file + "]", StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && text.Contains("="))
                {
                    string key = text.Substring(0, text.IndexOf('=')).Trim().ToLower();
                    string value = text.Substring(text.IndexOf('=') + 1).Trim();
                    if (key == "colnameheader")
                    {
                        header = value.ToLower() == "true";
                    }
                    else if (key == "format" && value.StartsWith("Delimited(", StringComparison.OrdinalIgnoreCase) && value.Length > 11)
                    {
                        separator = value[10];
                    }
                    else if (key == "format" && value.ToLower() == "tabdelimited")
                    {
                        separator = '\t';
                    }
                    else if (key == "textdelimiter" && value.Length > 0)
                    {
                        quote = value[0];
                    }
                }
            }
        }
        List<string[]> rows = new List<string[]>();
        foreach (string line in File.ReadAllLines(Path.Combine(Connection.Folder, file), Connection.Encoding))
        {
            if (line.Length > 0)
            {
                rows.Add(SplitLine(line, separator, quote));
            }
        }
        string[] names = new string[0];
        if (rows.Count > 0)
        {
            names = header ? rows[0] : new string[rows[0].Length];
            if (header)
            {
                rows.RemoveAt(0);
            }
        }
        for (int i = 0; i < names.Length; i++)
        {
            if (string.IsNullOrEmpty(names[i]))
            {
                names[i] = "F" + (i + 1);
            }
        }
        return new OleDbDataReader(names, rows);
    }

    // A delimited line's fields; a field in quotes may hold the separator and doubled quotes.
    private static string[] SplitLine(string line, char separator, char quote)
    {
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (quoted)
            {
                if (c == quote && i + 1 < line.Length && line[i + 1] == quote)
                {
                    field.Append(quote);
                    i++;
                }
                else if (c == quote)
                {
                    quoted = false;
                }
                else
                {
                    field.Append(c);
                }
            }
            else if (c == quote)
            {
                quoted = true;
            }
            else if (c == separator)
            {
                fields.Add(field.ToString());
                field.Length = 0;
            }
            else
            {
                field.Append(c);
            }
        }
        fields.Add(field.ToString());
        return fields.ToArray();
    }
}

public class OleDbDataReader : DbDataReader
{
    private string[] names;
    private List<string[]> rows;
    private int row = -1;
    private bool closed;

    internal OleDbDataReader(string[] names, List<string[]> rows)
    {
        this.names = names;
        this.rows = rows;
    }

    public override int FieldCount
    {
        get { return names.Length; }
    }

    public override bool Read()
    {
        row++;
        return row < rows.Count;
    }

    // A field the row lacks is empty.
    public override object GetValue(int ordinal)
    {
        string[] values = rows[row];
        return ordinal < values.Length ? values[ordinal] : string.Empty;
    }

    public override object this[int ordinal]
    {
        get { return GetValue(ordinal); }
    }

    public override object this[string name]
    {
        get { return GetValue(GetOrdinal(name)); }
    }

    public override string GetName(int ordinal)
    {
        return names[ordinal];
    }

    public override int GetOrdinal(string name)
    {
        return Array.FindIndex(names, delegate (string candidate) { return string.Equals(candidate, name, StringComparison.OrdinalIgnoreCase); });
    }

    public override string GetString(int ordinal)
    {
        return (string)GetValue(ordinal);
    }

    public override int GetValues(object[] values)
    {
        int count = Math.Min(values.Length, FieldCount);
        for (int i = 0; i < count; i++)
        {
            values[i] = GetValue(i);
        }
        return count;
    }

    public override bool IsDBNull(int ordinal)
    {
        return false;
    }

    public override Type GetFieldType(int ordinal)
    {
        return typeof(string);
    }

    public override string GetDataTypeName(int ordinal)
    {
        return "Text";
    }

    public override void Close()
    {
        closed = true;
    }

    public override bool IsClosed
    {
        get { return closed; }
    }

    public override bool HasRows
    {
        get { return rows.Count > 0; }
    }

    public override bool NextResult()
    {
        return false;
    }

    public override int Depth
    {
        get { return 0; }
    }

    public override int RecordsAffected
    {
        get { return -1; }
    }

    public override IEnumerator GetEnumerator()
    {
        return new DbEnumerator(this);
    }

    public override bool GetBoolean(int ordinal) { return bool.Parse(GetString(ordinal)); }
    public override byte GetByte(int ordinal) { return byte.Parse(GetString(ordinal)); }
    public override char GetChar(int ordinal) { return GetString(ordinal)[0]; }
    public override DateTime GetDateTime(int ordinal) { return DateTime.Parse(GetString(ordinal)); }
    public override decimal GetDecimal(int ordinal) { return decimal.Parse(GetString(ordinal)); }
    public override double GetDouble(int ordinal) { return double.Parse(GetString(ordinal)); }
    public override float GetFloat(int ordinal) { return float.Parse(GetString(ordinal)); }
    public override Guid GetGuid(int ordinal) { return new Guid(GetString(ordinal)); }
    public override short GetInt16(int ordinal) { return short.Parse(GetString(ordinal)); }
    public override int GetInt32(int ordinal) { return int.Parse(GetString(ordinal)); }
    public override long GetInt64(int ordinal) { return long.Parse(GetString(ordinal)); }

    public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
    {
        throw new NotSupportedException();
    }

    public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
    {
        throw new NotSupportedException();
    }
}
