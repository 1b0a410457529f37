/*
 * Prepares a four-torba group tournament and draws its groups. StartTournament must run first: it
 * fills _org, _teams and _myTeam, puts the user's team into the field, swaps out the teams listed
 * in elemTeams, and then calls Menu.Show. OnShow reads that state and lists the teams in four
 * grids, one per torba value. The first Next click runs DoCreateGroups, which draws groups into
 * League and shows them. The second Next click, while pnlGroups is visible, runs DoStart, which
 * sets up the user's team, saves, and opens the tournament menu.
 */
using UnityEngine;
using System.Collections.Generic;
using Bitverse.Unity.Gui;

public class Menu_TurnuvaBaslat : BaseGUIMenu
{
	public static Menu_TurnuvaBaslat current;
	
	public BitGroup pnlTeams;
	public BitGroup pnlGroups;
	
	/// <summary>
	/// gridTeams is indexed by torba minus one, so it needs four entries. gridGroups needs one grid
	/// for each group drawn, and there can be up to 8.
	/// </summary>
	public GridController[] gridTeams;
	public GridController[] gridGroups;
	
	//==========================================
	
	private int _startScore;
	
	/// <summary>
	/// Only passed on to League.Initialize when the groups are drawn.
	/// </summary>
	private DataOrg _parentOrg;
	private DataOrg _org;
	private DataTeam _myTeam;
	private List<DataTeam> _teams;
	
	
	//==========================================
	
	protected override void OnAwake()
	{
		current = this;
		// The menu starts hidden and only appears when StartTournament calls Menu.Show.
		Close();
	}
	
	protected override void OnStart()
	{
		foreach(var itm in gridTeams)
		{
			// Assigning the handler replaces any earlier one rather than adding to it; each new
			// row then gets a chance to highlight the user's team.
			itm.NewRowAdded = new NewRowAddedEventHandler(NewRowAdded);
		}
		foreach(var itm in gridGroups)
		{
			itm.NewRowAdded = new NewRowAddedEventHandler(NewGroupRowAdded);
		}
	}
	
	//==========================================
	
	public void StartTournament(int startScore, DataOrg parentOrg, DataOrg org, int myTeam_id, List<int> elemTeams)
	{
		_startScore = startScore;
		_parentOrg = parentOrg;
		_org = org;
		
		_teams = DataManager.CreateTeams(_org.id);
		_myTeam = _teams.Find(x => x.id == myTeam_id);
		foreach(var itm in _teams) { itm.DefineOrg(_org.num); }
		
		// The user's team is not part of this org, so one team with the same torba is dropped to
		// make room. A team in elemTeams is preferred first, then a team with the same ulke (club)
		// or bolge (national), then any team with that torba. Example: a club with torba 0 becomes
		// torba 4, so a torba-4 team from its ulke is removed.
		if(_myTeam == null)
		{
			_myTeam = DataManager.CreateTeam(myTeam_id);
			_myTeam.DefineOrg(_org.num);
			if(_myTeam.torba == 0) { _myTeam.torba = 4; }
			
			DataTeam tmp = null;
			
			if(elemTeams != null && elemTeams.Count > 0)
			{
				tmp = _teams.Find(x => x.torba == _myTeam.torba && elemTeams.Contains(x.id));
			}
			
			if(tmp == null)
			{
				if(_org.takim_tur == TeamType.club)
				{
					tmp = _teams.Find(x => x.torba == _myTeam.torba && x.ulke == _myTeam.ulke);
				}
				else if(_org.takim_tur == TeamType.national)
				{
					tmp = _teams.Find(x => x.torba == _myTeam.torba && x.bolge == _myTeam.bolge);
				}
			}
			
			if(tmp == null)
			{
				tmp = _teams.Find(x => x.torba == _myTeam.torba);
			}
			
			_teams.Remove(tmp);
			_teams.Add(_myTeam);
		}
		
		// Each elemTeams id still present is removed and counted. The count is then refilled from
		// teams in the user's bolge with torba 0 or 4 that are neither in the field nor in
		// elemTeams.
		if(elemTeams != null && elemTeams.Count > 0)
		{
			int elem = 0;
			
			foreach(var id in elemTeams)
			{
				DataTeam t = _teams.Find(x => x.id == id);
				if(t != null)
				{
					elem++;
					_teams.Remove(t);
				}
			}
			
			if(elem > 0)
			{
				int cnt = 0;
				List<DataTeam> takim_liste = DataManager.CreateTeams(_org.takim_tur, _myTeam.bolge);
				foreach(var itm in takim_liste) { itm.DefineOrg(_org.num); }
				
				//------------------
				takim_liste = takim_liste.FindAll(x => x.torba == 0 || x.torba == 4);
				foreach(var team in takim_liste)
				{
					if(_teams.Find(x => x.id == team.id) == null && !elemTeams.Contains(team.id))
					{
						cnt++;
						_teams.Add(team);
					}
					// The check comes after the add, so the loop stops once elem teams have been
					// added. If fewer candidates qualify, fewer are added. Example: two removed
					// means the first two qualifying candidates, in list order, join.
					if(cnt == elem) { break; }
				}
			}
		}
		
		// DefineOrg is repeated so refill teams get it too. Torba 0 becomes 4 so these teams land
		// in tables[3] in OnShow and in level 4 of the draw.
		foreach(var itm in _teams) { itm.DefineOrg(_org.num); if(itm.torba == 0) { itm.torba = 4; } }
		
		// Rows are added in list order, so each torba grid comes out sorted by ad.
		_teams.Sort((x, y) => x.ad.CompareTo(y.ad));
		Menu.Show(this);
	}
	
	protected override void OnShow()
	{
		NavBar.Show(this, NavButton.backNext, "back", "start");
		NavBar.SetTitle(_org.ad, _org.flag);
		
		//---------------------
		
		pnlTeams.Visible = true;
		pnlGroups.Visible = false;

		// tables[i] collects the teams whose torba is i+1.
		DataTable[] tables = new DataTable[4];
		for(int i=0; i<4; i++)
		{
			tables[i] = new DataTable();
		}
		
		foreach(var itm in _teams)
		{
			// The "team" entry is what NewRowAdded reads to spot the user's team.
			Dictionary<string, object> row = tables[itm.torba-1].NewRow();
			
			row["team"] = itm;
			row["ad"] = itm.ad;
			row["logo"] = itm.logo;
			row["guc"] = Menu.GetStarIcon(1, itm.guc);
			
			// Only club teams show an ulke code; national teams leave it blank.
			if(itm.tur == TeamType.club)
			{
				row["ulke"] = itm.ulke.ToUpper();
			}
			else
			{
				row["ulke"] = string.Empty;
			}
		}
		
		for(int i=0; i<4; i++)
		{
			gridTeams[i].BindTable(tables[i]);
		}
		
		//---------------------
		
		pnlTeams.Size = new Size(pnlTeams.Size.Width, gridTeams[0].container.Size.Height + 25);
		
		//---------------------
		
		Menu_Turnuva.current.UpdatePanelColors(_org.kod);
	}
	
	protected override void OnClose()
	{
		Menu_Turnuva.current.UpdatePanelColors(string.Empty);
	}
	
	//==========================================
	
	void NewRowAdded(object sender, GridRow row)
	{
		DataTeam itm = row.items["team"] as DataTeam;
		
		if(_myTeam.id == itm.id)
		{
			// Marks the user's team row and pops it into view.
			row["ad"].Color = Trans.MakeColor(0, 255, 255, 255);
			JQ.Popup(row.control, 1);
		}
	}
	
	void NewGroupRowAdded(object sender, GridRow row)
	{
		DataTeam itm = row.items["team"] as DataTeam;
		
		if(_myTeam.id == itm.id)
		{
			// Group rows mark the user's team differently from the team grids: an asterisk and
			// red.
			row["ad"].Text += " *";
			row.control.SetColor(Color.red);
		}
	}
	
	//==========================================
	
	public override void OnBackClick()
	{
		Menu.Show(Menu.lastMenu);
	}
	
	public override void OnNextClick()
	{
		// pnlGroups.Visible acts as the step flag: DoCreateGroups sets it, so the next click
		// starts the game instead of drawing again.
		if(pnlGroups.Visible == true)
		{
			Loading.Show("Loading...", 2, new NotifyEvent(DoStart));
		}
		else
		{
			// Only Next is offered while the draw is shown, which removes the way back.
			NavBar.Show(this, NavButton.next, string.Empty, "next");
			NavBar.SetTitle(_org.ad, _org.flag);
			Loading.Show("Drawing...", 3, new NotifyEvent(DoCreateGroups));
		}
	}
	
	void DoCreateGroups()
	{
		pnlTeams.Visible = false;
		pnlGroups.Visible = true;
		
		foreach(var itm in gridGroups)
		{
			itm.control.Visible = false;
		}
		
		// League is set to the groups phase with the start score before Initialize, and
		// CreateGroup below fills League.groups, which is read back for display.
		League.SetValues(Phase.groups, _startScore, false, false);
		League.Initialize(_parentOrg, _org);
		
		int groupCount = 0;
		int	passCount = 0;
		
		// The group and pass counts depend on the org code. Any other org leaves groupCount at 0,
		// and no groups are drawn here.
		if(League.IsOrg("CL") || League.IsOrg("EL"))
		{
			groupCount = 8;
			passCount = 2;
		}
		else if(League.IsOrg("RU18"))
		{
			groupCount = 8;
			passCount = 1;
		}
		else if(League.IsOrg("EU16"))
		{
			groupCount = 6;
			passCount = 1;
		}
		else if(League.IsOrg("CA16"))
		{
			groupCount = 4;
			passCount = 1;
		}
		
		List<DataTeam> globalList = new List<DataTeam>();
		
		// Each group takes exactly one team from each torba, 1 through 4, and globalList keeps a
		// team from being drawn twice. Example: 8 groups use 32 teams, 8 from each torba.
		for(int i=0; i<groupCount; i++)
		{
			List<DataTeam> localList = new List<DataTeam>();
		
			for(int j=1; j<5; j++)
			{
				DataTeam team = SelectRandomTeam(j, _teams, globalList, localList);
				localList.Add(team);
				globalList.Add(team);
			}
		
			League.CreateGroup(Phase.groups, localList, passCount);
		}
		
		// More than four groups get the taller 600 layout; otherwise 350.
		pnlGroups.Size = new Size(pnlGroups.Size.Width, (groupCount > 4 ? 600 : 350));
		
		for(int i=0; i<League.groups.Count; i++)
		{
			GroupManager g = League.groups[i];
			DataTable table = new DataTable();
			
			foreach(var team in g.teams)
			{
				Dictionary<string, object> row = table.NewRow();
				row["team"] = team;
				row["ad"] = team.ad;
				row["logo"] = team.logo;
				
				if(team.tur == TeamType.club)
				{
					row["ulke"] = team.ulke.ToUpper();
				}
				else
				{
					row["ulke"] = string.Empty;
				}
			}
			
			gridGroups[i].BindTable(table);
			gridGroups[i].control.Visible = true;
		}
		
		//---------------------
		
		foreach(var itm in gridGroups)
		{
			JQ.Scale(itm.control, 0.5f, 1.0f, 0.5f);
		}
	}
	
	/// <summary>
	/// Candidates are the teams of the given torba level not yet in globalList. avoidable is true
	/// when at least one candidate's ulke differs from every team already in this group. Random
	/// picks repeat until one has a new ulke. The clash is accepted when fewer than 3 candidates
	/// remain or no clash-free candidate exists. Example: candidates ESP, ENG, ITA with ESP already
	/// in the group; ESP picks are redrawn until ENG or ITA comes up.
	/// </summary>
	DataTeam SelectRandomTeam(int level, List<DataTeam> sourceList, List<DataTeam> globalList, List<DataTeam> localList)
	{
		List<object> list = new List<object>();
		
		foreach(var itm in sourceList)
		{
			if(itm.torba == level)
			{
				if(globalList.Find(team => team.id == itm.id) == null)
				{
					list.Add(itm);
				}
			}
		}
		
		bool avoidable = list.Exists(t => localList.Find(x => x.ulke == (t as DataTeam).ulke) == null);
		
		// The loop can end because avoidable is true only when a clash-free candidate exists, and
		// otherwise the first pick is returned.
		while(true)
		{
			DataTeam team = Geom.SelectRandomObject(list) as DataTeam;
			
			if(list.Count < 3 || !avoidable || localList.Find(x => x.ulke == team.ulke) == null)
			{
				return team;
			}
		}
	}
	
	void DoStart()
	{
		Game.gameCount = 0;
		
		// SetupTeam runs first because LoadPlayerHandlers reads User.players.
		User.SetupTeam(_myTeam);
		TacticsEditor.LoadPlayerHandlers(User.players);
		
		Tactics.Load(_myTeam.id);
		GameData.Save();
		
		// Resetting first-show makes these menus rebuild for the new tournament on their next
		// show.
		Menu_Taktik.current.ResetFirstShow();
		Menu_Ana.current.ResetFirstShow();
		Menu_Oyuncular.current.ResetFirstShow();
		Menu_Turnuva.current.ResetFirstShow();
		Menu_Gruplar.current.ResetFirstShow();
		
		Menu.Show(Menu_Turnuva.current);
	}
}
