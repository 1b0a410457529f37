/*
 * Squad screen: lists the user's players in a grid and opens the tactics editor alongside, closing
 * it when this screen closes.
 */
using UnityEngine;
using System.Collections.Generic;
using Bitverse.Unity.Gui;

public class Menu_Oyuncular : BaseGUIMenu
{
	public static Menu_Oyuncular current;
	
	public GridController grid;
	
	protected override void OnAwake()
	{
		current = this;
		Close();
	}
	
	protected override void OnShow()
	{
		LoadPlayers(GridAnim.none);
		Menu_Taktik.current.Show();
		OyuncuIst.current.UpdateData();
	}
	
	protected override void OnClose()
	{
		Menu_Taktik.current.Close();
	}
	
	//==========================================
	
	// the eleven by their formation points, then the substitutes
	public void LoadPlayers(GridAnim anim)
	{
		DataTable table = new DataTable();
		List<Player> list = User.GetAcePlayers();
		// The rest of the squad is appended, skipping anyone already listed.
		list.AddRange(User.players.FindAll(x => !list.Contains(x)));
		
		foreach(var p in list)
		{
			TacticalPoint point = p.GetTacticalPoint();
			Dictionary<string, object> row = table.NewRow();
			row["object"] = p;
			// A player on a point gets that point's colour; one without gets its main position's
			// colour and the label SUB.
			row["mevki_icon"] = (point != null ? TacticsEditor.GetPosColor(point.position) : TacticsEditor.GetPosColor(p.data.per.mainPos));
			row["mevki"] = (point != null ? point.position.ToString() : "SUB");
			row["num"] = p.data.per.number;
			row["adi"] = p.data.per.name;
		}
		
		grid.BindTable(table);
	}
}
