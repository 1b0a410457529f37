/*
 * A league group or knockout tie: its teams, fixtures and standings. The constructor draws
 * round-robin fixtures and computes the table. PlayWeek makes up results for one week, IsLevelTie
 * checks the aggregate score in knockouts, and UpdateStats builds the table again. Only ids and
 * fixtures go to XML, and GameData.Load sets teams again and calls UpdateStats.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class GroupManager
{
	public Phase phase;
	public int type;
	public List<int> ids;
	public List<DataMatch> matches = new List<DataMatch>();
	
	[XmlIgnore] public List<DataTeam> teams;
	[XmlIgnore] public List<DataMatchStats> stats;
	
	/// <summary>
	/// With no fixtures, this is true.
	/// </summary>
	public bool isCompleted { get { return matches.TrueForAll(x => x.played); } }
	
	//==========================================
	
	public GroupManager() {}
	
	public GroupManager(Phase Phase, List<DataTeam> Teams, int Type)
	{
		phase = Phase;
		type = Type;
		teams = Teams;
		ids = teams.ConvertAll(x => x.id);
		
		// round-robin (circle method): each round a week, each pair once a leg, home and away swapped in the next leg
		List<DataTeam> list = new List<DataTeam>(teams);
		// An odd count gets a null slot, and pairings with it are skipped as byes. For example, 3
		// teams become n = 4, with 3 rounds and one real match in each.
		if(list.Count % 2 == 1) { list.Add(null); }
		int n = list.Count;
		
		for(int leg=0; leg<type; leg++)
		{
			for(int r=0; r<n-1; r++)
			{
				for(int i=0; i<n/2; i++)
				{
					DataTeam a = list[i], b = list[n-1-i];
					if(a == null || b == null) { continue; }
					// Odd legs swap home and away, so in two legs each pair meets once at each
					// ground.
					if(leg % 2 == 1) { DataTeam t = a; a = b; b = t; }
					
					// A week is numbered across legs. For example, with n = 4 and type 2, leg 0 is
					// weeks 1 to 3 and leg 1 is weeks 4 to 6. With two teams, a tie's last leg is
					// week type.
					matches.Add(new DataMatch { team1 = a, team2 = b, id1 = a.id, id2 = b.id, week = leg * (n-1) + r + 1 });
				}
				
				// Turns every slot but the first by one place: the last team moves to index 1, and
				// RemoveAt(n) takes out its old copy, which has moved to index n.
				list.Insert(1, list[n-1]);
				list.RemoveAt(n);
			}
		}
		
		UpdateStats();
	}
	
	//==========================================
	
	public DataMatchStats GetTeamStats(int teamId)
	{
		return stats.Find(x => x.team.id == teamId);
	}
	
	public DataMatch GetMatch(int week, int teamId)
	{
		return matches.Find(x => x.week == week && (x.id1 == teamId || x.id2 == teamId));
	}
	
	public void PlayWeek(int week)
	{
		foreach(DataMatch m in matches.FindAll(x => x.week == week && !x.played))
		{
			int sum = m.team1.guc + m.team2.guc + 2;
			// The upper bound grows with relative strength, using integer division. For example,
			// guc 3 against 1 gives sum 6, so team1 scores 0 to 3 (bound 2 + 16 / 6 = 4) and team2
			// scores 0 to 2 (bound 2 + 8 / 6 = 3).
			m.score1 = Geom.Randomize(0, 2 + 4 * (m.team1.guc + 1) / sum);
			m.score2 = Geom.Randomize(0, 2 + 4 * (m.team2.guc + 1) / sum);
			m.played = true;
			// played is set first, so this match's goals count in the aggregate. A level tie then
			// gets one extra goal, given to either side with equal chance.
			if(IsLevelTie(m, 0, 0)) { if(Geom.Randomize(0, 2) == 0) { m.score1++; } else { m.score2++; } }
		}
	}
	
	// a knockout tie decided by this match (its last leg), level on aggregate with the goals still to come in it
	public bool IsLevelTie(DataMatch m, int more1, int more2)
	{
		// True only outside the group phase, in the week numbered type, when both aggregates are
		// equal after adding more1 and more2.
		return phase != Phase.groups && m.week == type && GoalsOf(m.id1) + more1 == GoalsOf(m.id2) + more2;
	}
	
	int GoalsOf(int teamId)
	{
		int goals = 0;
		// Only played fixtures count, and a team's goals are taken from whichever slot it holds.
		foreach(DataMatch m in matches.FindAll(x => x.played)) { goals += (m.id1 == teamId ? m.score1 : m.id2 == teamId ? m.score2 : 0); }
		return goals;
	}
	
	public void UpdateStats()
	{
		// The table is built again from scratch. Every fixture team has to be in teams, or
		// GetTeamStats returns null.
		stats = teams.ConvertAll(x => new DataMatchStats { team = x });
		
		foreach(DataMatch m in matches.FindAll(x => x.played))
		{
			GetTeamStats(m.id1).AddMatch(m.score1, m.score2);
			GetTeamStats(m.id2).AddMatch(m.score2, m.score1);
		}
		
		// Sorts by points, then goal difference, then goals scored, all highest first. Teams still
		// level keep their order in teams.
		stats.Sort(delegate(DataMatchStats x, DataMatchStats y)
		{
			int c = y.points.CompareTo(x.points);
			if(c == 0) { c = (y.goalsFor - y.goalsAgainst).CompareTo(x.goalsFor - x.goalsAgainst); }
			if(c == 0) { c = y.goalsFor.CompareTo(x.goalsFor); }
			if(c == 0) { c = teams.IndexOf(x.team).CompareTo(teams.IndexOf(y.team)); }
			return c;
		});
		
		for(int i=0; i<stats.Count; i++) { stats[i].num = i + 1; }
	}
}
