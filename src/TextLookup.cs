using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

// The program's string table: every text, control name and SQL statement of the program is looked up
// here by its key. The texts live in TextLookup.txt (embedded): one line a key, KEY<TAB>TEXT, with \t, \r,
// \n and \\ escaped.
public static class TextLookup
{
    private static Dictionary<int, string> texts;

    public static string Get(int key)
    {
        if (texts == null)
        {
            texts = Load();
        }
        string text;
        if (!texts.TryGetValue(key, out text))
        {
            throw new KeyNotFoundException("TextLookup has no text for key " + key);
        }
        return text;
    }

    private static Dictionary<int, string> Load()
    {
        Dictionary<int, string> table = new Dictionary<int, string>();
        using (Stream stream = typeof(TextLookup).Assembly.GetManifestResourceStream("TextLookup.txt"))
        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                {
                    table[int.Parse(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                }
            }
        }
        return table;
    }

    private static string Unescape(string text)
    {
        StringBuilder result = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '\\' && i + 1 < text.Length)
            {
                i++;
                switch (text[i])
                {
                    case 't': result.Append('\t'); break;
                    case 'r': result.Append('\r'); break;
                    case 'n': result.Append('\n'); break;
                    default: result.Append(text[i]); break;
                }
            }
            else
            {
                result.Append(text[i]);
            }
        }
        return result.ToString();
    }
}
