/*
 * Tab bar: clicking an item passes its index to the menu's OnMenuClick, and only when that returns
 * true does the clicked item turn light blue and the others white.
 */
using System;
using UnityEngine;
using Bitverse.Unity.Gui;

public class MenuItem : MonoBehaviour
{
	public BitControl[] items;
	
	void Awake()
	{
		foreach(var itm in items) { itm.MouseClick += Item_Click; }
	}
	
	void Item_Click(object sender, MouseEventArgs e)
	{
		OpenMenu(Array.IndexOf(items, sender));
	}
	
	public void OpenMenu(int id)
	{
		if(!GetComponent<BaseGUIMenu>().OnMenuClick(id)) { return; }
		
		for(int i=0; i<items.Length; i++)
		{
			items[i].SetColor(i == id ? Trans.MakeColor(110, 190, 255) : Color.white);
		}
	}
	
	public void ShowIcon(int id, bool value)
	{
		items[id].FindControl("icon").Visible = value;
	}
}
