/*
 * A tournament save game. Save copies the League and User state into one object and writes it to
 * game_<orgId>.xml through DataFile. Load takes such an object back and rebuilds the League,
 * groups, user team, tactics and player stats from it.
 */
using System.Collections.Generic;

public class GameData
{
	public int org_id;
	/// <summary>
	/// A value of -1 means there is no parent organisation, and Load passes null in that case.
	/// </summary>
	public int parent_id = -1;
	public int team_id;
	public Phase phase;
	public int week;
	public int score;
	public bool eliminated;
	public List<GroupManager> groups;
	public List<DataPlayerStats> players;
	
	public static void Save()
	{
		GameData g = new GameData();
		g.org_id = League.org.id;
		if(League.parentOrg != null) { g.parent_id = League.parentOrg.id; }
		g.team_id = User.team.id;
		g.phase = League.phase;
		g.week = League.GetNextWeek(League.phase);
		g.score = League.score;
		g.eliminated = League.eliminated;
		g.groups = League.groups;
		g.players = User.GetPlayerStats();
		
		DataFile.SaveClass<GameData>("game_" + League.orgId, g);
	}
	
	public static void Load(GameData g)
	{
		Dictionary<int, DataTeam> teams = new Dictionary<int, DataTeam>();
		// Keeps one DataTeam per id, so every group, fixture and the user's team share the same
		// instance for the same id.
		System.Func<int, DataTeam> team = delegate(int id)
		{
			if(!teams.ContainsKey(id)) { teams[id] = DataManager.CreateTeam(id); }
			return teams[id];
		};
		
		League.SetValues(g.phase, g.score, g.eliminated, false);
		League.Initialize(g.parent_id < 0 ? null : DataManager.CreateOrg(g.parent_id), DataManager.CreateOrg(g.org_id));
		
		// The groups' teams and fixture teams are left out of the XML. They have to be set again
		// from the saved ids before UpdateStats can rebuild the tables.
		foreach(var gr in g.groups)
		{
			gr.teams = gr.ids.ConvertAll(x => team(x));
			foreach(var m in gr.matches) { m.team1 = team(m.id1); m.team2 = team(m.id2); }
			gr.UpdateStats();
			League.groups.Add(gr);
		}
		
		User.SetupTeam(team(g.team_id));
		TacticsEditor.LoadPlayerHandlers(User.players);
		Tactics.Load(g.team_id);
		User.LoadPlayerStats(g.players);
	}
}
