// The tournament screens of the menu scene: tournament start, the tournament with its tabs (squad, groups, rounds), cup start, season end, and the league screens the code names.
using UnityEngine;
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using static MenuSceneBuilder;

public static class TournamentBuilder
{
	/// <summary>
	/// Cell names shared by the pot grids and the draw grids.
	/// </summary>
	static readonly string[] TeamCells = { "ad", "logo", "guc", "ulke" };
	
	public static void Build(BitControl root)
	{
		// start tournament: the teams by pot, then the drawn groups
		BitControl c = Add<BitGroup>("start_tournament", root);
		Menu_TurnuvaBaslat tb = c.gameObject.AddComponent<Menu_TurnuvaBaslat>();
		tb.pnlTeams = Add<BitGroup>("pnl_teams", c);
		tb.pnlGroups = Add<BitGroup>("pnl_groups", c);
		// Four grids named "pot 1" to "pot 4" and eight named "draw 1" to "draw 8", stored by
		// index.
		tb.gridTeams = new GridController[4];
		for(int i=0; i<4; i++) { tb.gridTeams[i] = Grid("pot " + (i + 1), tb.pnlTeams, TeamCells); }
		tb.gridGroups = new GridController[8];
		for(int i=0; i<8; i++) { tb.gridGroups[i] = Grid("draw " + (i + 1), tb.pnlGroups, TeamCells); }
		
		// the tournament and its tabs: 0 squad, 1 playoff rounds, 2 groups, 3 rounds
		c = Add<BitGroup>("tournament", root);
		c.gameObject.AddComponent<Menu_Turnuva>();
		// Names and captions alternate, so tab i uses entries i*2 and i*2+1; for i = 2 that is
		// "tab_groups" and "Groups".
		string[] tabs = { "tab_squad", "Squad", "tab_playoff", "Playoff", "tab_groups", "Groups", "tab_rounds", "Rounds" };
		BitControl[] items = new BitControl[4];
		for(int i=0; i<4; i++)
		{
			items[i] = Button(tabs[i * 2], c, tabs[i * 2 + 1]);
			Add<BitControl>("icon", items[i]);
		}
		// MenuItem gets the buttons in array order, so each index matches the tab number in the
		// comment above.
		c.gameObject.AddComponent<MenuItem>().items = items;
		
		BitControl s = Add<BitGroup>("squad", c);
		s.gameObject.AddComponent<Menu_Oyuncular>().grid = Grid("grid_squad", s, "mevki_icon", "mevki", "num", "adi");
		// The stats page sits inside the squad group and has a 17-column grid.
		BitControl st = Add<BitGroup>("squad_stats", s);
		st.gameObject.AddComponent<OyuncuIst>().grid = Grid("grid_stats", st, "mevki_icon", "mevki", "num", "adi", "uyruk_icon", "uyruk", "yas",
			"mac_sayisi", "gol", "gol_icon", "asist", "k_kart", "s_kart", "ceza", "ceza_icon", "sakatlik", "sakatlik_icon");
		
		BitControl g = Add<BitGroup>("groups", c);
		Menu_Gruplar gruplar = g.gameObject.AddComponent<Menu_Gruplar>();
		gruplar.grids = new GridController[8];
		// Eight group tables, "group 1" to "group 8", each with six columns.
		for(int i=0; i<8; i++) { gruplar.grids[i] = Grid("group " + (i + 1), g, "num", "logo", "ad", "o", "av", "p"); }
		
		BitControl r = Add<BitGroup>("rounds", c);
		Menu_Raundlar raundlar = r.gameObject.AddComponent<Menu_Raundlar>();
		raundlar.grid = Grid("grid_rounds", r, "tur", "logo1", "ad1", "skor", "logo2", "ad2");
		raundlar.panelOrg = Add<BitGroup>("panel_org", r);
		// The rounds screen's panel_org starts hidden.
		raundlar.panelOrg.Visible = false;
		
		// national cup start: the nation chosen from the org's region
		c = Add<BitGroup>("cup_start", root);
		Menu_KupaBaslat kupa = c.gameObject.AddComponent<Menu_KupaBaslat>();
		kupa.grid = Grid("grid_nations", c, "ad", "logo", "guc");
		kupa.grid.rowColor = Color.black;
		
		Add<BitGroup>("league_start", root).gameObject.AddComponent<Menu_LigBaslat>();
		
		// season end
		c = Add<BitGroup>("season_end", root);
		Menu_SezonSonu sezon = c.gameObject.AddComponent<Menu_SezonSonu>();
		BitControl panel = Add<BitGroup>("panel", c);
		Add<BitLabel>("org_ad", panel);
		Add<BitControl>("org_flag", panel);
		Add<BitLabel>("takim_ad", panel);
		Add<BitControl>("takim_logo", panel);
		Add<BitGroup>("cup", c);
		sezon.stars = new List<BitControl>();
		sezon.glares = new List<BitControl>();
		// i runs from 1 to 3, creating "star 1" to "star 3" and "glare 1" to "glare 3" at list
		// indexes 0 to 2.
		for(int i=1; i<4; i++)
		{
			sezon.stars.Add(Add<BitControl>("star " + i, c));
			sezon.glares.Add(Add<BitControl>("glare " + i, c));
		}
		sezon.cups = new List<Texture2D>();
		// Six cup textures are loaded in this order from "cups/".
		foreach(var cup in new string[] { "league", "EL", "CL", "CA16", "EU16", "RU18" }) { sezon.cups.Add(Resources.Load<Texture2D>("cups/" + cup)); }
		
		// the league screens and settings, with the members the code calls
		Add<BitGroup>("league", root).gameObject.AddComponent<Menu_Lig>();
		c = Add<BitGroup>("standings", root);
		// The standings screen gets a panel_org group, handed to Menu_PuanDurumu, and a "panel
		// fixture" group.
		c.gameObject.AddComponent<Menu_PuanDurumu>().panelOrg = Add<BitGroup>("panel_org", c);
		Add<BitGroup>("panel fixture", c);
		Add<BitGroup>("settings", root).gameObject.AddComponent<Menu_Ayarlar>();
	}
}
