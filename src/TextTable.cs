/*
 * Keeps key-value pairs and converts them to and from text made of key=value items joined by a
 * field separator, '&' by default. Setting Text replaces all pairs, and reading it rebuilds the
 * string from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class TextTable
{
    public char fieldSeparator = '&';

    private Dictionary<string, object> _data;

    public TextTable() { 
        _data = new Dictionary<string, object>();
    }

    public TextTable(string text,char separator='&') {
        this.fieldSeparator = separator;
        _data = new Dictionary<string, object>();
        if (!string.IsNullOrEmpty(text))
            Text = text;
    }

    public void Clear()
    {
        _data.Clear();
    }

    public object this[string key]
    {
        get
        {
            return _data[key];
        }

        set {
            _data[key] = value;
        }
    }

    /// <summary>
    /// Values parsed from text are strings, so Convert.ToInt32 parses them; a missing key throws.
    /// </summary>
    public int GetInt(string key)
    {
        return Convert.ToInt32(_data[key]);
    }

    public string GetStr(string key)
    {
        return _data[key].ToString();
    }

    public void SetText(byte[] bytes, Encoding encoding)
    {
        Text = encoding.GetString(bytes);
    }

    public string Text
    {
        get
        {
            string data = string.Empty;
            foreach (string key in _data.Keys)
            {
                // Values are trimmed on output and the final separator is then trimmed off, so a=1
                // and b=2 give a=1&b=2.
                data += key + "=" + _data[key].ToString().Trim() + fieldSeparator;
            }
            return data.Trim(fieldSeparator);
        }
        set
        {
            _data.Clear();
            string[] lines = value.Trim().Split(fieldSeparator);
            foreach (string line in lines)
            {
                string[] items = line.Trim().Split('=');
                // Items without exactly one '=', or with an empty key or value, are skipped; a=1=2
                // and a= are both dropped.
                if (items != null && items.Length == 2 && items[0].Trim() != string.Empty && items[1].Trim() != string.Empty)
                {
                    // Dictionary.Add throws when a key repeats within the text.
                    _data.Add(items[0].Trim(), items[1].Trim());
                }
            }
        }
    }
}
