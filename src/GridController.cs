/*
 * Fills a list of GUI rows from a DataTable. Each table row creates a copy of rowPrefab under the
 * grid, and each cell value goes to the child control named by its key. Each row is wrapped in a
 * GridRow, which sends clicks to RowMouseClick, and NewRowAdded is raised for each new row.
 */
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class GridController : MonoBehaviour
{
	public BitControl control;
	public BitControl container;
	public GameObject rowPrefab;
	public Color rowColor = Color.white;
	public List<GridRow> rows = new List<GridRow>();
	
	public MouseClickEventHandler RowMouseClick;
	public NewRowAddedEventHandler NewRowAdded;
	
	void Awake()
	{
		// If no control or container is set, they fall back to this object's control, so the
		// container height applies to the grid itself.
		if(control == null) { control = GetComponent<BitControl>(); }
		if(container == null) { container = control; }
	}
	
	// a row "row N" under the grid per table row, its cells named by the keys
	public void BindTable(DataTable table)
	{
		foreach(var row in rows)
		{
			// Each old row is detached before it is destroyed, so the grid stops holding it at
			// once.
			row.control.Parent = null;
			Destroy(row.control.gameObject);
		}
		rows.Clear();
		
		float height = rowPrefab.GetComponent<BitControl>().Size.Height;
		
		foreach(var items in table.rows)
		{
			BitControl c = ((GameObject)Instantiate(rowPrefab)).GetComponent<BitControl>();
			c.name = "row " + (rows.Count + 1);
			c.Parent = control;
			// Rows are stacked by the prefab's height, so row i sits at y = i * height. For
			// example, with a height of 30 the third row is at 90.
			c.Location = new Point(0, rows.Count * height);
			c.SetColor(rowColor);
			
			foreach(var itm in items) { Fill(c.FindControl(itm.Key), itm.Value); }
			
			GridRow gridRow = new GridRow(this, c, items);
			rows.Add(gridRow);
			if(NewRowAdded != null) { NewRowAdded(this, gridRow); }
		}
		
		// Only the container's height changes, to fit all the rows; its width stays the same.
		container.Size = new Size(container.Size.Width, rows.Count * height);
	}
	
	void Fill(BitControl cell, object value)
	{
		// Keys with no matching child control, and null values, are skipped.
		if(cell == null || value == null) { return; }
		
		// The order of checks matters. Color and bool are value types too, so they have to be
		// handled before the last branch, or a bool would show as text instead of setting
		// visibility.
		if(value is Texture) { cell.Image = value as Texture; }
		else if(value is Color) { cell.SetColor((Color) value); }
		else if(value is bool) { cell.Visible = (bool) value; }
		else if(value is string || value is System.ValueType) { cell.Text = value.ToString(); }
	}
}
