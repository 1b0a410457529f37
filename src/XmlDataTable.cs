/*
 * Loads an XML document and turns each DocumentElement/tableName element into an indexed
 * XmlDataRecord. Records can then be found by a case-insensitive exact match on one field's text.
 * Loading replaces any earlier records, and the find methods scan the list in order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class XmlDataTable
{
    private XmlDocument _doc;

    private List<XmlDataRecord> _records;

    public XmlDataTable()
    {
        _doc = new XmlDocument();
        _records = new List<XmlDataRecord>();
    }

    public XmlDataTable(string xml, string tableName)
    {
        _doc = new XmlDocument();
        _records = new List<XmlDataRecord>();
        LoadXmlData(xml, tableName);
    }

    public List<XmlDataRecord> records
    {
        get { return _records; }
    }

    public int recordCount
    {
        get { return _records.Count; }
    }

    public void LoadXmlData(string xml, string tableName)
    {
        // Clearing happens inside the try, so bad XML leaves the table empty rather than holding
        // the old records.
        try
        {
            _records.Clear();
            _doc.RemoveAll();
            _doc.LoadXml(xml);
        }
        catch
        {
            return;
        }

        XmlNodeList list;
        list = _doc.SelectNodes("DocumentElement/" + tableName);

        // A record's index is its position among the matching nodes, starting at 0.
        for (int i = 0; i < list.Count; i++)
        {
            _records.Add(new XmlDataRecord(i, list[i]));
        }
    }

    /// <summary>
    /// Returns the first match or null; for example, key Abc matches field text aBC. Every record
    /// needs the field, because the indexer throws when it is missing.
    /// </summary>
    public XmlDataRecord FindRecord(string field, string key)
    {
        key = key.ToLower();
        foreach (XmlDataRecord r in _records)
        {
            if (r[field].ToLower() == key)
                return r;
        }

        return null;
    }

    /// <summary>
    /// Compares the integer's string form, so 7 matches field text 7 but not 07.
    /// </summary>
    public XmlDataRecord FindRecord(string field, int key)
    {
        return FindRecord(field, key.ToString());
    }

    public List<XmlDataRecord> FindRecords(string field, string key)
    {
        key = key.ToLower();

        List<XmlDataRecord> list = new List<XmlDataRecord>();

        foreach (XmlDataRecord r in _records)
            if (r[field].ToLower() == key)
                list.Add(r);

        return list;
    }

    public List<XmlDataRecord> FindRecords(string field, int key)
    {
        return FindRecords(field, key.ToString());
    }

}
