/*
 * Knockout screen: lists the matches of every group outside the group phase, labelled by round,
 * with the score once played and the user's matches in red.
 */
using UnityEngine;
using System.Collections.Generic;
using Bitverse.Unity.Gui;

public class Menu_Raundlar : BaseGUIMenu
{
	public static Menu_Raundlar current;
	
	public GridController grid;
	public BitControl panelOrg;
	
	/// <summary>
	/// Indexed by (int)Phase, so the order must follow the Phase enum: playoff1 is 0, final is 6.
	/// </summary>
	private static string[] _names = { "Playoff 1", "Playoff 2", "Groups", "Round of 16", "Quarter Finals", "Semi Finals", "Final" };
	
	protected override void OnAwake()
	{
		current = this;
		Close();
	}
	
	protected override void OnStart()
	{
		grid.NewRowAdded = new NewRowAddedEventHandler(NewRowAdded);
	}
	
	// the knockout matches round by round with their results
	protected override void OnShow()
	{
		DataTable table = new DataTable();
		
		foreach(var g in League.groups)
		{
			if(g.phase == Phase.groups) { continue; }
			
			foreach(var m in g.matches)
			{
				Dictionary<string, object> row = table.NewRow();
				row["object"] = m;
				// A type above 1 adds the leg, taken from the match week: a type 2 semi-final
				// match in week 2 reads "Semi Finals - Leg 2".
				row["tur"] = _names[(int)g.phase] + (g.type > 1 ? " - Leg " + m.week : string.Empty);
				row["logo1"] = m.team1.logo;
				row["ad1"] = m.team1.ad;
				// Unplayed matches show "-" instead of a score.
				row["skor"] = (m.played ? m.score1 + " - " + m.score2 : "-");
				row["logo2"] = m.team2.logo;
				row["ad2"] = m.team2.ad;
			}
		}
		
		grid.BindTable(table);
	}
	
	void NewRowAdded(object sender, GridRow row)
	{
		DataMatch m = row.data as DataMatch;
		// Red when either side is the user's team.
		if(m.id1 == User.team.id || m.id2 == User.team.id) { row.control.SetColor(Color.red); }
	}
	
	public void ShowOrgPanel()
	{
		panelOrg.Visible = true;
	}
}
