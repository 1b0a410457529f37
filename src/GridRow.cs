/*
 * A row built by GridController. It keeps its control, the cell values it was built from and a
 * data object, and passes its clicks to the grid's RowMouseClick handler.
 */
using System;
using System.Collections.Generic;
using Bitverse.Unity.Gui;

public class GridRow
{
	public BitControl control;
	public Dictionary<string, object> items;
	public object data;
	
	private GridController _grid;
	
	public GridRow(GridController grid, BitControl control, Dictionary<string, object> items)
	{
		_grid = grid;
		this.control = control;
		this.items = items;
		
		// row["object"], else the first value of a game class
		if(!items.TryGetValue("object", out data))
		{
			foreach(var v in items.Values)
			{
				// Only non-null reference-type values from this assembly qualify, and the first
				// one found in the dictionary's enumeration order is taken. If none qualifies,
				// data stays null.
				if(v != null && !(v is ValueType) && v.GetType().Assembly == typeof(GridRow).Assembly) { data = v; break; }
			}
		}
		
		control.MouseClick += Control_MouseClick;
	}
	
	void Control_MouseClick(object sender, MouseEventArgs e)
	{
		// The row itself is passed as the sender, so handlers can read its data and items.
		if(_grid.RowMouseClick != null) { _grid.RowMouseClick(this, e); }
	}
	
	public BitControl this[string col]
	{
		get { return control.FindControl(col); }
	}
	
	public BitControl[] GetControls()
	{
		return control.Controls.ToArray();
	}
	
	public int intValue(string col)
	{
		// A missing column throws KeyNotFoundException, and a value that cannot be converted makes
		// Convert throw.
		return Convert.ToInt32(items[col]);
	}
}
