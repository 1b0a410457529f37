/*
 * Holds the running tournament as static state: the org being played and its league id, the
 * current phase, the user's score, whether they are out, and every group or tie as a GroupManager.
 * Initialize must run before IsOrg, which reads org. Groups are filtered by phase on each query
 * rather than stored per phase.
 */
using System.Collections.Generic;

public static class League
{
	public static DataOrg org;
	public static DataOrg parentOrg;
	public static int orgId;
	public static Phase phase;
	public static int score;
	public static bool eliminated;
	public static List<GroupManager> groups = new List<GroupManager>();
	
	public static void SetValues(Phase Phase, int Score, bool Eliminated, bool keepGroups)
	{
		phase = Phase;
		score = Score;
		eliminated = Eliminated;
		// With keepGroups false, every group and match of all phases is dropped.
		if(!keepGroups) { groups = new List<GroupManager>(); }
	}
	
	public static void Initialize(DataOrg ParentOrg, DataOrg Org)
	{
		parentOrg = ParentOrg;
		org = Org;
		// The league id is the parent org's when one is given, so Org may only be null when
		// ParentOrg is not.
		orgId = (parentOrg != null ? parentOrg.id : org.id);
	}
	
	public static bool IsOrg(string code)
	{
		return org.kod == code;
	}
	
	public static void CreateGroup(Phase Phase, List<DataTeam> teams, int type)
	{
		groups.Add(new GroupManager(Phase, teams, type));
	}
	
	public static List<GroupManager> GetGroups(Phase Phase)
	{
		return groups.FindAll(x => x.phase == Phase);
	}
	
	public static GroupManager GetGroup(Phase Phase, DataTeam team)
	{
		// Returns null when no group of that phase lists the team's id; if several do, the first
		// wins.
		return groups.Find(x => x.phase == Phase && x.ids.Contains(team.id));
	}
	
	// the first week with a match not yet played (0 when all are played)
	public static int GetNextWeek(Phase Phase)
	{
		int week = 0;
		foreach(var g in GetGroups(Phase))
		{
			foreach(var m in g.matches)
			{
				// Example: unplayed matches in weeks 3, 2 and 4 give 3, then 2, and it stays 2.
				if(!m.played && (week == 0 || m.week < week)) { week = m.week; }
			}
		}
		return week;
	}
	
	public static void UpdateAllGroupsStats()
	{
		foreach(var g in groups) { g.UpdateStats(); }
	}
}
