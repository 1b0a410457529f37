/*
 * Lists saved games and resumes the chosen one. LoadDatas tries to load a save named "game_" plus
 * the id for each club org, and adds a row for each save found. NewRowAdded fills the row's labels
 * and stores the org num in row.items. A row click hides the UI, and DoStart then loads that save
 * and opens the matching menu.
 */
using UnityEngine;
using System.Collections.Generic;
using Bitverse.Unity.Gui;

public class Menu_YukleOrg : BaseGUIMenu
{
	public static Menu_YukleOrg current;
	
	public BitControl btn_new;
	public GridController grid;
	
	private GridRow _selRow;
	
	protected override void OnAwake()
	{
		current = this;
		Close();
	}
	
	protected override void OnStart()
	{
		AddClick(btn_new, Btn_NewClick);
		
		grid.NewRowAdded = new NewRowAddedEventHandler(NewRowAdded);
		grid.RowMouseClick = new MouseClickEventHandler(RowClick);
	}
	
	protected override void OnShow()
	{
		NavBar.Show(this, NavButton.back, "back", "next");
		
		//---------------------------------
		
		JQ.Show(grid.control);
		
		LoadDatas();
	}
	
	public override void OnBackClick()
	{
		Menu.Show(Menu_Ana.current);
	}
	
	public override void OnNextClick()
	{
	}
	
	//========================
	
	private void LoadDatas()
	{
		DataTable table = new DataTable();
		
		List<DataOrg> orgs = DataManager.CreateOrgs(TeamType.club);
		
		foreach(var org in orgs)
		{
			GameData g = DataFile.LoadClass<GameData>("game_" + org.id);
			// Orgs without a save file produce no row.
			if(g == null) { continue; }
			
			Dictionary<string, object> row = table.NewRow();
			row["object"] = g;
		}
		
		grid.BindTable(table);
		// Each row is 60 tall, with room for one extra row. Example: 3 saves give a height of 240.
		grid.control.Size = new Size(grid.control.Size.Width, 60 * (grid.rows.Count+1));
	}
	
	//========================
	
	void Btn_NewClick(object sender, MouseEventArgs e)
	{
		Menu.Show(Menu_YeniOrg.current);
	}
	
	void NewRowAdded(object sender, GridRow row)
	{
		GameData g = row.data as GameData;
		
		DataOrg org = DataManager.CreateOrg(g.org_id);
		DataTeam team = DataManager.CreateTeam(g.team_id);
		
		int week = g.week;
		// A week below 1 is shown as Week 1. The knockout phases below replace the week with their
		// name, and every other phase keeps "Week n".
		if(week < 1) { week = 1; }
		
		string phase = "Week " + week;
		
		if(g.phase == Phase.roundOf16) { phase = "Round of 16"; }
		else if(g.phase == Phase.quarterFinals) { phase = "Quarter Finals"; }
		else if(g.phase == Phase.semiFinals) { phase = "Semi Finals"; }
		else if(g.phase == Phase.final) { phase = "Final"; }
		
		row["o_logo"].Image = org.logo;
		row["o_ad"].Text = org.ad;
		row["t_logo"].Image = team.logo;
		row["t_ad"].Text = team.ad.ToUpper();
		row["durum"].Text = phase;
		
		// DoStart reads this to choose which menu to open.
		row.items.Add("org_num", org.num);
	}
	
	void RowClick(object sender, MouseEventArgs e)
	{
		_selRow = sender as GridRow;
		
		// The nav bar, title and grid are hidden before the loading screen calls DoStart.
		NavBar.Hide();
		Menu.SetTitle(string.Empty);
		JQ.Hide(grid.control);
		Loading.Show("Loading...", 3, new NotifyEvent(DoStart));
	}
	
	void DoStart()
	{		
		GameData g = _selRow.data as GameData;
		int org_num = (int)_selRow.items["org_num"];
		
		Game.gameCount = 0;
		GameData.Load(g);
		
		Menu_Taktik.current.ResetFirstShow();
		
		// org num 1 opens the league menu; num 2 resets and opens the tournament and group menus.
		if(org_num == 1)
		{
			Menu_Lig.current.ResetFirstShow();
			Menu.Show(Menu_Lig.current);
		}
		else if(org_num == 2)
		{
			Menu_Turnuva.current.ResetFirstShow();
			Menu_Gruplar.current.ResetFirstShow();
			Menu.Show(Menu_Turnuva.current);
		}
	}
}
