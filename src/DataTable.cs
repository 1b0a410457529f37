/*
 * A table of rows, where each row is a dictionary from column name to value, filled in for
 * GridController.BindTable to display.
 */
using System.Collections.Generic;

public class DataTable
{
	public List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
	
	/// <summary>
	/// The row is added to the table before it is returned, so any cells the caller sets afterwards
	/// show up in the table.
	/// </summary>
	public Dictionary<string, object> NewRow()
	{
		Dictionary<string, object> row = new Dictionary<string, object>();
		rows.Add(row);
		return row;
	}
	
	public void AddRow(Dictionary<string, object> row)
	{
		rows.Add(row);
	}
	
	// cells "key", "value", "value2", ...
	public void AddKeyRow(string key, params object[] values)
	{
		Dictionary<string, object> row = NewRow();
		row["key"] = key;
		for(int i=0; i<values.Length; i++) { row["value" + (i > 0 ? (i + 1).ToString() : "")] = values[i]; }
	}
}
