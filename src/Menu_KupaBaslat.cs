/*
 * Cup start screen: lists the teams prepared on the new-org screen, lets the user pick one by
 * clicking its row, then starts the tournament with that team. The pick is a single row in
 * _selRow.
 */
using UnityEngine;
using System.Collections.Generic;
using Bitverse.Unity.Gui;

public class Menu_KupaBaslat : BaseGUIMenu
{
	public static Menu_KupaBaslat current;
	
	public GridController grid;
	
	private GridRow _selRow;
	
	protected override void OnAwake()
	{
		current = this;
		Close();
	}
	
	protected override void OnStart()
	{
		grid.RowMouseClick = new MouseClickEventHandler(Row_MouseClick);
	}
	
	// the nations of the org's region: the user picks one
	protected override void OnShow()
	{
		// Cleared on each show, so Next needs a fresh pick.
		_selRow = null;
		DataOrg org = Menu_YeniOrg.current.mOrg;
		
		NavBar.Show(this, NavButton.backNext, "back", "next");
		NavBar.SetTitle(org.ad, org.flag);
		
		DataTable table = new DataTable();
		foreach(var team in Menu_YeniOrg.current.mTeams)
		{
			Dictionary<string, object> row = table.NewRow();
			row["team"] = team;
			row["ad"] = team.ad;
			row["logo"] = team.logo;
			// Size-1 star icon for the team's strength, e.g. guc 4 loads "stars/1_4".
			row["guc"] = Menu.GetStarIcon(1, team.guc);
		}
		
		grid.BindTable(table);
	}
	
	void Row_MouseClick(object sender, MouseEventArgs e)
	{
		// The previous pick turns back to black so only one row is red.
		if(_selRow != null) { _selRow.control.SetColor(Color.black); }
		
		_selRow = sender as GridRow;
		_selRow.control.SetColor(Color.red);
	}
	
	public override void OnBackClick()
	{
		Menu.Show(Menu_YeniOrg.current, 1);
	}
	
	public override void OnNextClick()
	{
		if(_selRow == null)
		{
			// Without a pick the title becomes a prompt and nothing starts.
			NavBar.SetTitle("Select Your Team");
			return;
		}
		
		// The current league score carries into the new tournament; the team id comes from the
		// DataTeam stored in the row.
		Menu_TurnuvaBaslat.current.StartTournament(League.score, null, Menu_YeniOrg.current.mOrg, (_selRow.items["team"] as DataTeam).id, null);
	}
}
