/*
 * Loads the opponent: its team, players and tactics built from the team id, with SetupPoints run
 * on the new tactics.
 */
using System.Collections.Generic;

public static class Rival
{
	public static DataTeam team;
	public static List<Player> players;
	public static DataTactics tactics;
	
	public static void SetupTeam(DataTeam Team)
	{
		team = Team;
		players = DataManager.CreatePlayers(Team.id);
		tactics = DataManager.CreateTactics(Team.id);
		tactics.SetupPoints();
	}
}
