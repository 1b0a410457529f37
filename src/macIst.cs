/*
 * Fills the match statistics panel from the live Game state. UpdateData, which MacSonu.OnShow
 * calls, rebuilds both goal-scorer grids, the clock and score, and a stats grid of home and away
 * values, then sets the team logos and upper-cased names. CalcBallRate writes the possession
 * percentages into the TeamStats objects before the stats rows read them.
 */
using UnityEngine;

public class MacIst : BaseGUIMenu
{
	public static MacIst current;

	public GridController grid_mac_ist;

	public GridController grid_t1_goals;

	public GridController grid_t2_goals;

	protected override void OnAwake()
	{
		current = this;
		control.Visible = true;
	}

	public void UpdateData()
	{
		UpdateGoals();
		UpdateTimeScore();
		UpdateMatchStats();
		GetControl("takim1_logo").Image = Game.homeTeam.data.logo;
		GetControl("takim1_ad").Text = Game.homeTeam.data.ad.ToUpper();
		GetControl("takim2_logo").Image = Game.awayTeam.data.logo;
		GetControl("takim2_ad").Text = Game.awayTeam.data.ad.ToUpper();
		Debug.Log("MacIst.OnUpdateData");
	}

	private void UpdateTimeScore()
	{
		GetControl("mac_dakika").Text = Game.system.GetTime();
		GetControl("mac_skor").Text = Game.homeTeam.stats.score + " - " + Game.awayTeam.stats.score;
		// Team names are vertically centered only while neither team has scored.
		GetControl("takim1_ad").CenterVertical = (Game.homeTeam.stats.score + Game.awayTeam.stats.score == 0);
		GetControl("takim2_ad").CenterVertical = (Game.homeTeam.stats.score + Game.awayTeam.stats.score == 0);
	}

	private void UpdateGoals()
	{
		DataTable dataTable = new DataTable();
		foreach (BasePlayer player in Game.homeTeam.stats.goal_players)
		{
			// Each goal_players entry adds one row: the upper-cased surname and the GetGoals
			// count.
			dataTable.AddKeyRow(player.data.per.surname.ToUpper(), player.GetGoals());
		}
		grid_t1_goals.BindTable(dataTable);
		dataTable.rows.Clear();
		foreach (BasePlayer player in Game.awayTeam.stats.goal_players)
		{
			dataTable.AddKeyRow(player.data.per.surname.ToUpper(), player.GetGoals());
		}
		grid_t2_goals.BindTable(dataTable);
	}

	private void UpdateMatchStats()
	{
		TeamStats homeStats = Game.homeTeam.stats;
		TeamStats awayStats = Game.awayTeam.stats;
		DataTable dataTable = new DataTable();
		CalcBallRate(homeStats, awayStats);
		// Each row holds a label followed by the home and away values; the percentages come from
		// CalcBallRate just above.
		dataTable.AddKeyRow("POSSESSION", "%" + homeStats.ballRate, "%" + awayStats.ballRate);
		dataTable.AddKeyRow("RIVAL FIELD", "%" + homeStats.rivalZoneBallRate, "%" + awayStats.rivalZoneBallRate);
		dataTable.AddKeyRow("OUR FIELD", "%" + homeStats.ourZoneBallRate, "%" + awayStats.ourZoneBallRate);
		// Shots and passes show the shot/validShot and pass/validPass pairs.
		dataTable.AddKeyRow("SHOTS", homeStats.shot + "/" + homeStats.validShot, awayStats.shot + "/" + awayStats.validShot);
		dataTable.AddKeyRow("PASSES", homeStats.pass + "/" + homeStats.validPass, awayStats.pass + "/" + awayStats.validPass);
		dataTable.AddKeyRow("CORNERS", homeStats.corner, awayStats.corner);
		dataTable.AddKeyRow("FREEKICK", homeStats.freekick, awayStats.freekick);
		dataTable.AddKeyRow("OFFSIDES", homeStats.offside, awayStats.offside);
		dataTable.AddKeyRow("STEALS", homeStats.ballSteal, awayStats.ballSteal);
		dataTable.AddKeyRow("LOSSES", homeStats.ballLose, awayStats.ballLose);
		dataTable.AddKeyRow("FOULS", homeStats.foul, awayStats.foul);
		dataTable.AddKeyRow("YELLOW CARDS", homeStats.ycard, awayStats.ycard);
		dataTable.AddKeyRow("RED CARDS", homeStats.rcard, awayStats.rcard);
		grid_mac_ist.BindTable(dataTable);
	}

	private void CalcBallRate(TeamStats homeStats, TeamStats awayStats)
	{
		// The denominator is the zone time of both teams together, so every rate is a share of the
		// whole match, and home plus away ballRate comes to about 100.
		float totalTime = homeStats.ourZoneTime + homeStats.rivalZoneTime + awayStats.ourZoneTime + awayStats.rivalZoneTime;
		// When the total is below 1, the rates keep their previous values, which also avoids
		// dividing by zero.
		if (!(totalTime < 1f))
		{
			// Example: home zones of 30 and 20 and away zones of 25 and 25 give a total of 100, so
			// home gets ourZone 30, rivalZone 20 and ballRate 50; rounding each value on its own
			// can make a pair sum to 99 or 101.
			homeStats.ourZoneBallRate = (int)Mathf.Round(homeStats.ourZoneTime * 100f / totalTime);
			homeStats.rivalZoneBallRate = (int)Mathf.Round(homeStats.rivalZoneTime * 100f / totalTime);
			homeStats.ballRate = (int)Mathf.Round((homeStats.ourZoneTime + homeStats.rivalZoneTime) * 100f / totalTime);
			awayStats.ourZoneBallRate = (int)Mathf.Round(awayStats.ourZoneTime * 100f / totalTime);
			awayStats.rivalZoneBallRate = (int)Mathf.Round(awayStats.rivalZoneTime * 100f / totalTime);
			awayStats.ballRate = (int)Mathf.Round((awayStats.ourZoneTime + awayStats.rivalZoneTime) * 100f / totalTime);
		}
	}
}
