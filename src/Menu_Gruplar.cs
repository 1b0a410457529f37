/*
 * Group standings: one grid per group of the group phase, filled from each group's stats, with the
 * user's team row in red.
 */
using UnityEngine;
using System.Collections.Generic;
using Bitverse.Unity.Gui;

public class Menu_Gruplar : BaseGUIMenu
{
	public static Menu_Gruplar current;
	
	public GridController[] grids;
	
	protected override void OnAwake()
	{
		current = this;
		Close();
	}
	
	protected override void OnStart()
	{
		foreach(var itm in grids) { itm.NewRowAdded = new NewRowAddedEventHandler(NewRowAdded); }
	}
	
	protected override void OnShow()
	{
		List<GroupManager> groups = League.GetGroups(Phase.groups);
		
		for(int i=0; i<grids.Length; i++)
		{
			// Grids beyond the number of groups are hidden; groups beyond the number of grids are
			// not shown.
			grids[i].control.Visible = (i < groups.Count);
			if(i >= groups.Count) { continue; }
			
			DataTable table = new DataTable();
			foreach(var s in groups[i].stats)
			{
				Dictionary<string, object> row = table.NewRow();
				row["team"] = s.team;
				row["num"] = s.num;
				row["logo"] = s.team.logo;
				row["ad"] = s.team.ad;
				row["o"] = s.played;
				// "av" is goal difference: 7 scored and 4 conceded give 3.
				row["av"] = s.goalsFor - s.goalsAgainst;
				row["p"] = s.points;
			}
			
			// Index 0 gives "GROUP A", 1 gives "GROUP B".
			grids[i].control.Text = "GROUP " + (char)('A' + i);
			grids[i].BindTable(table);
		}
	}
	
	void NewRowAdded(object sender, GridRow row)
	{
		if((row.items["team"] as DataTeam).id == User.team.id) { row.control.SetColor(Color.red); }
	}
	
	public override void OnBackClick()
	{
		// Back goes to the main menu with tab 0 for a club org and tab 1 otherwise.
		Menu.Show(Menu_Ana.current, League.org.takim_tur == TeamType.club ? 0 : 1);
	}
}
