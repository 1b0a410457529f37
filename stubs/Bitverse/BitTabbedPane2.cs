// Stands in for Bitverse.Unity.Gui's BitTabbedPane2: child controls "tab N" are headers selecting tab N; the other children are the pages.
using System;

public class BitTabbedPane2 : BitControl
{
	int _selected;
	public event EventHandler TabChanged;

	public int SelectedTabIndex
	{
		get { return _selected; }
		set
		{
			bool changed = value != _selected;
			_selected = value;
			ShowPages();
			if (changed && TabChanged != null) TabChanged(this, EventArgs.Empty);
		}
	}

	void Start() { ShowPages(); }

	void ShowPages()
	{
		int i = 0;
		foreach (BitControl c in Controls)
			if (!c.name.StartsWith("tab ")) c.Visible = i++ == _selected;
	}

	protected override void OnChildClick(BitControl child)
	{
		int n;
		if (child.name.StartsWith("tab ") && int.TryParse(child.name.Substring(4), out n)) SelectedTabIndex = n;
	}
}
