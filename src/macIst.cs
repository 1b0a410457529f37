using UnityEngine;

public class MacIst : BaseGUIMenu
{
	public static MacIst current;

	public GridController grid_mac_ist;

	public GridController grid_t1_goals;

	public GridController grid_t2_goals;

	public MacIst()
	{
	}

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
		GetControl("takim1_ad").CenterVertical = (Game.homeTeam.stats.score + Game.awayTeam.stats.score == 0);
		GetControl("takim2_ad").CenterVertical = (Game.homeTeam.stats.score + Game.awayTeam.stats.score == 0);
	}

	private void UpdateGoals()
	{
		DataTable dataTable = new DataTable();
		foreach (BasePlayer goal_player in Game.homeTeam.stats.goal_players)
		{
			dataTable.AddKeyRow(goal_player.data.per.surname.ToUpper(), goal_player.GetGoals());
		}
		grid_t1_goals.BindTable(dataTable);
		dataTable.rows.Clear();
		foreach (BasePlayer goal_player2 in Game.awayTeam.stats.goal_players)
		{
			dataTable.AddKeyRow(goal_player2.data.per.surname.ToUpper(), goal_player2.GetGoals());
		}
		grid_t2_goals.BindTable(dataTable);
	}

	private void UpdateMatchStats()
	{
		TeamStats stats = Game.homeTeam.stats;
		TeamStats stats2 = Game.awayTeam.stats;
		DataTable dataTable = new DataTable();
		CalcBallRate(stats, stats2);
		dataTable.AddKeyRow("POSSESSION", "%" + stats.ballRate, "%" + stats2.ballRate);
		dataTable.AddKeyRow("RIVAL FIELD", "%" + stats.rivalZoneBallRate, "%" + stats2.rivalZoneBallRate);
		dataTable.AddKeyRow("OUR FIELD", "%" + stats.ourZoneBallRate, "%" + stats2.ourZoneBallRate);
		dataTable.AddKeyRow("SHOTS", stats.shot + "/" + stats.validShot, stats2.shot + "/" + stats2.validShot);
		dataTable.AddKeyRow("PASSES", stats.pass + "/" + stats.validPass, stats2.pass + "/" + stats2.validPass);
		dataTable.AddKeyRow("CORNERS", stats.corner, stats2.corner);
		dataTable.AddKeyRow("FREEKICK", stats.freekick, stats2.freekick);
		dataTable.AddKeyRow("OFFSIDES", stats.offside, stats2.offside);
		dataTable.AddKeyRow("STEALS", stats.ballSteal, stats2.ballSteal);
		dataTable.AddKeyRow("LOSSES", stats.ballLose, stats2.ballLose);
		dataTable.AddKeyRow("FOULS", stats.foul, stats2.foul);
		dataTable.AddKeyRow("YELLOW CARDS", stats.ycard, stats2.ycard);
		dataTable.AddKeyRow("RED CARDS", stats.rcard, stats2.rcard);
		grid_mac_ist.BindTable(dataTable);
	}

	private void CalcBallRate(TeamStats homeStats, TeamStats awayStats)
	{
		float num = homeStats.ourZoneTime + homeStats.rivalZoneTime + awayStats.ourZoneTime + awayStats.rivalZoneTime;
		if (!(num < 1f))
		{
			homeStats.ourZoneBallRate = (int)Mathf.Round(homeStats.ourZoneTime * 100f / num);
			homeStats.rivalZoneBallRate = (int)Mathf.Round(homeStats.rivalZoneTime * 100f / num);
			homeStats.ballRate = (int)Mathf.Round((homeStats.ourZoneTime + homeStats.rivalZoneTime) * 100f / num);
			awayStats.ourZoneBallRate = (int)Mathf.Round(awayStats.ourZoneTime * 100f / num);
			awayStats.rivalZoneBallRate = (int)Mathf.Round(awayStats.rivalZoneTime * 100f / num);
			awayStats.ballRate = (int)Mathf.Round((awayStats.ourZoneTime + awayStats.rivalZoneTime) * 100f / num);
		}
	}
}
