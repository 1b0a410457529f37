/*
 * Wraps one XML element as a record whose fields are child elements looked up by name, with typed
 * readers that convert their inner text. A record either comes from a loaded table node together
 * with its index, or is built fresh from a name-value dictionary.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class XmlDataRecord
{
    private int _index;

    private XmlNode _node;

    public XmlDataRecord(int recIndex, XmlNode node)
    {
        _index = recIndex;
        _node = node;
    }

    /// <summary>
    /// Builds a detached element in a new document with one child per key; the index stays 0.
    /// </summary>
    public XmlDataRecord(string name, Dictionary<string, string> values)
    {
        XmlDocument doc = new XmlDocument();
        string[] keys = new string[values.Keys.Count];

        _node = doc.CreateNode(XmlNodeType.Element, name, string.Empty);

        values.Keys.CopyTo(keys, 0);
        foreach (string key in keys)
        {
            XmlElement val = doc.CreateElement(key);
            val.InnerText = values[key];
            _node.AppendChild(val);
        }

    }

    public int index
    {
        get { return _index; }
    }

    /// <summary>
    /// A missing field makes _node[key] null, so reading or writing it throws.
    /// </summary>
    public string this[string key] 
    {
        get { 
            return _node[key].InnerText; 
        } 
        set
        {
            _node[key].InnerText = value;
        }    
	}

    public bool GetBool(string key)
    {
        return Convert.ToBoolean(_node[key].InnerText);
    }

    public byte GetByte(string key)
    {
        return Convert.ToByte(_node[key].InnerText);
    }

    public int GetInt(string key)
    {
        return Convert.ToInt32(_node[key].InnerText);
    }

    public float GetFloat(string key)
    {
        // The stored separator is swapped for Global.decSeparator before Convert.ToSingle parses
        // the text.
        return Convert.ToSingle(_node[key].InnerText.Replace(Global.oldDecSeparator,Global.decSeparator));
    }

    public byte[] GetBytes(string key)
    {
        XmlElement element = _node[key];

        // Unlike the other readers, a missing or empty field gives null instead of throwing.
        if (element != null && !string.IsNullOrEmpty(element.InnerText))
        {
            return Convert.FromBase64String(element.InnerText);
        }
        return null;
    }
} 
