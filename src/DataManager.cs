/*
 * Builds game data objects from XML tables stored as TextAssets under Resources/data. Each public
 * method reloads and parses its table through LoadTable, then turns records into DataOrg, DataTeam
 * or Player objects with ReadOrg, ReadTeam or the squad text parser. The team table holds both
 * team details and each team's squad text, in the kadro field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class DataManager
{
	static XmlDataTable LoadTable(string file, string table)
	{
		return new XmlDataTable(Resources.Load<TextAsset>("data/" + file).text, table);
	}
	
	//========================
	
	public static List<DataOrg> CreateOrgs(TeamType type)
	{
		// TeamType.all keeps every organisation; any other value keeps only those whose tur
		// matches.
		List<DataOrg> list = new List<DataOrg>();
		
		foreach(var r in LoadTable("orgs", "org").records)
		{
			DataOrg org = ReadOrg(r);
			if(type == TeamType.all || org.takim_tur == type) { list.Add(org); }
		}
		
		return list;
	}
	
	public static DataOrg CreateOrg(int id)
	{
		return ReadOrg(LoadTable("orgs", "org").FindRecord("id", id));
	}
	
	public static List<DataTeam> CreateTeams(int orgId)
	{
		return LoadTable("teams", "team").FindRecords("org", orgId).ConvertAll(ReadTeam);
	}
	
	public static List<DataTeam> CreateTeams(TeamType type, string bolge)
	{
		// First filters by region, then by type, and TeamType.all lets any type through.
		return LoadTable("teams", "team").FindRecords("bolge", bolge).ConvertAll(ReadTeam).FindAll(x => type == TeamType.all || x.tur == type);
	}
	
	public static DataTeam CreateTeam(int id)
	{
		return ReadTeam(LoadTable("teams", "team").FindRecord("id", id));
	}
	
	public static List<Player> CreatePlayers(int teamId)
	{
		List<Player> list = new List<Player>();
		// Splitting on both \r and \n with empty entries removed means CRLF and LF line endings
		// give the same lines, and blank lines are dropped.
		string[] lines = LoadTable("teams", "team").FindRecord("id", teamId)["kadro"].Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
		
		//name,number,age,country,head,skin,hair,foot,mainPos,playPos (space separated)
		for(int i=0; i<lines.Length; i++)
		{
			string[] f = lines[i].Split(',');
			Player p = new Player();
			// The id comes from the team id and the line's position. For example, team 7's third
			// line (i = 2) gives 7 * 100 + 2 + 1 = 703, so ids stay unique only while a squad has
			// fewer than 100 lines.
			p.id = teamId * 100 + i + 1;
			p.data = new PlayerData();
			
			PersonalData per = p.data.per;
			per.id = p.id;
			per.team_id = teamId;
			per.name = f[0];
			per.number = int.Parse(f[1]);
			per.age = int.Parse(f[2]);
			per.country = f[3];
			per.head = int.Parse(f[4]);
			per.skin = (SkinColor)int.Parse(f[5]);
			per.hair = (HairColor)int.Parse(f[6]);
			per.foot = Enum.Parse<Foots>(f[7]);
			per.mainPos = Enum.Parse<MainPos>(f[8]);
			// The last field holds one or more positions separated by spaces. Each one must parse
			// as a TacticPos name, or Enum.Parse throws.
			foreach(var pos in f[9].Split(' ')) { per.playPos.Add(Enum.Parse<TacticPos>(pos)); }
			
			list.Add(p);
		}
		
		return list;
	}
	
	public static DataTactics CreateTactics(int teamId)
	{
		DataTactics tactics = new DataTactics();
		tactics.formation = Formation.x_4_4_2;
		// The player ids are kept in squad order. Points stay unset until DataTactics.SetupPoints
		// is called.
		tactics.playerIdList = CreatePlayers(teamId).ConvertAll(x => x.id);
		return tactics;
	}
	
	//========================
	
	static DataOrg ReadOrg(XmlDataRecord r)
	{
		DataOrg org = new DataOrg();
		org.id = r.GetInt("id");
		org.num = r.GetInt("num");
		org.ad = r["ad"];
		org.kod = r["kod"];
		org.bolge = r["bolge"];
		org.takim_tur = Enum.Parse<TeamType>(r["tur"]);
		return org;
	}
	
	static DataTeam ReadTeam(XmlDataRecord r)
	{
		DataTeam team = new DataTeam();
		team.id = r.GetInt("id");
		team.ad = r["ad"];
		team.guc = r.GetInt("guc");
		team.tur = Enum.Parse<TeamType>(r["tur"]);
		team.ulke = r["ulke"];
		team.bolge = r["bolge"];
		team.kupaTorba = r.GetInt("torba");
		
		// The renk field holds two hex colours separated by a comma: the first is for uniform 1
		// and the second for uniform 2.
		string[] renk = r["renk"].Split(',');
		team.uniform1Color = HexColor(renk[0]);
		team.uniform2Color = HexColor(renk[1]);
		return team;
	}
	
	static Color HexColor(string hex)
	{
		// The hex string holds packed RGB. For example, "FF8000" gives 16744448, so >> 16 gives
		// 255, (>> 8) & 255 gives 128 and & 255 gives 0. Alpha is always 255.
		int c = Convert.ToInt32(hex, 16);
		return Trans.MakeColor(c >> 16, (c >> 8) & 255, c & 255, 255);
	}
}
