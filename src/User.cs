/*
 * Holds the user's team as static state. SetupTeam loads tactics and players for the team id,
 * marks the starting squad from the tactics, and then orders the players by main position. The
 * lookup and stats helpers all work on that list, so SetupTeam must run before any other member.
 */
using System;
using System.Collections.Generic;

public static class User
{
    public static DataTeam team;
    public static DataTactics tactics;
    public static List<Player> players;

    public static void SetupTeam(DataTeam Team)
    {
        team = Team;
        tactics = DataManager.CreateTactics(Team.id);
        players = DataManager.CreatePlayers(Team.id);

        ApplyTeamTactics();

        players.Sort(delegate(Player x, Player y)
        {
            // Sorts ascending by the numeric value of mainPos.
            return Convert.ToInt32(x.data.per.mainPos).CompareTo(Convert.ToInt32(y.data.per.mainPos));
        });
    }

    public static Player GetPlayer(int player_id)
    {
        return players.Find(x => x.id == player_id);
    }

    public static List<Player> GetAcePlayers()
    {
        // Keeps only players that hold a tactical point, ordered by that point's position value.
        List<Player> list = players.FindAll(x => x.GetTacticalPoint() != null);
        list.Sort(delegate(Player x, Player y)
        {
            return Convert.ToInt32(x.GetTacticalPoint().position).CompareTo(Convert.ToInt32(y.GetTacticalPoint().position));
        });

        return list;
    }

    public static List<DataPlayerStats> GetPlayerStats()
    {
        List<DataPlayerStats> list = new List<DataPlayerStats>();

        foreach (Player p in players)
        {
            DataPlayerStats stats = new DataPlayerStats();
            stats.player = p;
            stats.id = p.data.per.id;
            stats.mac = p.data.stats.matchCount;
            stats.asist = p.data.stats.assist;
            stats.gol = p.data.stats.goal;
            list.Add(stats);
        }

        return list;
    }

    /// <summary>
    /// Entries whose id matches no loaded player are skipped.
    /// </summary>
    public static void LoadPlayerStats(List<DataPlayerStats> stats)
    {

        foreach (DataPlayerStats stat in stats)
        {
            Player player = GetPlayer(stat.id);
            if (player != null)
            {
                player.data.stats.matchCount = stat.mac;
                player.data.stats.assist = stat.asist;
                player.data.stats.goal = stat.gol;
            }
        }
    }

    static void ApplyTeamTactics()
    {
        tactics.SetupPoints();

        // The first 11 entries of playerIdList pair by index with points, and each id must match a
        // loaded player.
        for (int i = 0; i < 11; i++)
        {
            Player player = GetPlayer(tactics.playerIdList[i]);

            player.isSquad = true;
            player.squadId = tactics.points[i].id;
            player.point = tactics.points[i];
        }
    }

}
