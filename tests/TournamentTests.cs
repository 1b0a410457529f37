/*
 * Plays tournaments through the game screens and the static League, User and GameData state: the
 * draw, group play, knockout pairings, elimination, save and load, and the season end. Play fixes
 * the result of every match in the user's group, so the standings are known, and Start repeats the
 * draw until the chosen team is in. Table builds a standalone group to check the ranking rules
 * without any screen. The tests share the "game" collection, so they do not run in parallel and
 * each one begins by logging in or reloading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Harness;

[Collection("game")]
public class TournamentTests
{
	// the draw (again until the team is in, as 6 groups take 24 of 32) and the start, ending on the tournament screen
	static void Start(DataOrg org, int teamId)
	{
		do
		{
			Menu_TurnuvaBaslat.current.StartTournament(0, null, org, teamId, null);
			Run("click btn_next", "wait 3.1");
		}
		while (!League.groups.Exists(g => g.ids.Contains(teamId)));
		// The second next starts the tournament after the draw.
		Run("click btn_next", "wait 2.1");
	}

	/// <summary>
	/// Relabels a created org with another code; the draw test shows that the code sets the group
	/// count, the legs per pair and the pot size.
	/// </summary>
	static DataOrg Org(int id, string kod)
	{
		DataOrg org = DataManager.CreateOrg(id);
		org.kod = kod;
		return org;
	}

	// every match of the phase played as at full time: your group ends in the given place (others in their order), the rest by strength; then the tournament screen
	static void Play(int place)
	{
		foreach (GroupManager g in League.GetGroups(League.phase))
		{
			List<int> order = new List<int>(g.ids);
			// Remove is true only for the user's group; putting the team back at place - 1 sets
			// its rank, so with order [A, U, B, C] place 2 gives U.
			if (order.Remove(User.team.id))
			{
				order.Insert(place - 1, User.team.id);
				foreach (DataMatch m in g.matches)
				{
					// The team earlier in the order always wins 1-0, so each team's wins match its
					// place: the first wins three, the last none.
					m.score1 = order.IndexOf(m.id1) < order.IndexOf(m.id2) ? 1 : 0;
					m.score2 = 1 - m.score1;
					m.played = true;
				}
			}
			// Matches already marked played keep their scores; the other groups' matches are left
			// for PlayWeek to decide.
			g.matches.ForEach(m => g.PlayWeek(m.week));
		}
		League.UpdateAllGroupsStats();
		Menu.Show(Menu_Turnuva.current);
	}

	static int Place(DataTeam t)
	{
		// A team's rank in its table for the group phase.
		return League.GetGroup(Phase.groups, t).GetTeamStats(t.id).num;
	}

	[Fact]
	public void StartTournament_ShowsFourPots_DrawsEightGroupsOfOnePerPot_MarksYours_AndStartsSaved()
	{
		Login();
		Run("click btn_new_game", "click CL", "click grid_clubs/row 2", "click btn_next");
		DataTeam mine = Menu_YeniOrg.current.mTeam;
		for (int i = 1; i < 5; i++)
			Assert.Equal(8, Enumerable.Range(1, 9).Count(r => Control("pot " + i + "/row " + r) != null));
		int row = Enumerable.Range(1, 8).First(r => Control("pot " + mine.torba + "/row " + r + "/ad").Text == mine.ad);
		// The user's team stands out in its pot by a colour of its own.
		Assert.Equal(Trans.MakeColor(0, 255, 255, 255), Control("pot " + mine.torba + "/row " + row + "/ad").Color);
		Run("click btn_next");
		Assert.Equal("Drawing...", Control("loading").Text);
		Run("wait 3.1");
		List<GroupManager> groups = League.GetGroups(Phase.groups);
		Assert.Equal(8, groups.Count);
		// Every group holds one team from each pot, in pot order.
		Assert.All(groups, g => Assert.Equal(new[] { 1, 2, 3, 4 }, g.teams.Select(t => t.torba)));
		int n = groups.FindIndex(g => g.ids.Contains(mine.id)) + 1;
		// In the draw list the user's team is marked with " *".
		Assert.Contains(Enumerable.Range(1, 4), r => Control("draw " + n + "/row " + r + "/ad").Text == mine.ad + " *");
		Run("click btn_next");
		Assert.Equal("Loading...", Control("loading").Text);
		Run("wait 2.1");
		Assert.NotNull(Control("tournament"));
		Assert.Equal(mine.id, User.team.id);
		// Starting places every player of the team on a point and saves the game with the chosen
		// team.
		Assert.True(User.players.TrueForAll(p => p.tacticsHandler.point != null));
		Assert.Equal(mine.id, DataFile.LoadClass<GameData>("game_1").team_id);
	}

	[Fact]
	public void TournamentScreen_AfterYourGroupDrawsWinnersAgainstOtherGroupsRunnersUp_AndAKnockoutLossPutsYouOut()
	{
		Login();
		NewClubGame();
		Play(1);
		Assert.Equal(Phase.roundOf16, League.phase);
		List<GroupManager> ties = League.GetGroups(Phase.roundOf16);
		Assert.Equal(8, ties.Count);
		// Every tie pairs a group winner, listed first, with a runner-up.
		Assert.All(ties, g => Assert.Equal(new[] { 1, 2 }, g.teams.Select(Place)));
		// only the last pair drawn may be left with no runner-up of another group
		Assert.All(ties.Take(7), g => Assert.NotSame(League.GetGroup(Phase.groups, g.teams[0]), League.GetGroup(Phase.groups, g.teams[1])));
		Assert.NotNull(League.GetGroup(Phase.roundOf16, User.team));
		// This competition plays its knockout ties over two legs.
		Assert.Equal(2, ties[0].matches.Count);
		Assert.NotNull(Control("grid_rounds/row 16"));
		Assert.Equal(Phase.roundOf16, DataFile.LoadClass<GameData>("game_1").phase);
		// Second place in a tie means losing it, so the team is out and the phase stays where it
		// was.
		Play(2);
		Assert.True(League.eliminated);
		Assert.Equal(Phase.roundOf16, League.phase);
		// Once the team is out, next is disabled and back returns to the main menu.
		Assert.False(Control("btn_next").Enabled);
		Run("click btn_back");
		Assert.NotNull(Control("main"));
	}

	[Fact]
	public void AfterTheGroups_CA16GoesToQuarterFinals_SixGroupsAddTheThirdsOfGroupsOneToFour_AndAThirdIsOut()
	{
		Login();
		// As in the draw test, org 2 with team 40 is a CA16 draw of four groups, after which
		// second place leads straight to four single-match quarter-finals.
		Start(DataManager.CreateOrg(2), 40);
		Play(2);
		Assert.Equal(Phase.quarterFinals, League.phase);
		Assert.Equal(4, League.GetGroups(Phase.quarterFinals).Count);
		Assert.All(League.GetGroups(Phase.quarterFinals), g => Assert.Single(g.matches));
		Start(Org(1, "EU16"), 1);
		Play(1);
		List<DataTeam> on = League.GetGroups(Phase.roundOf16).SelectMany(g => g.teams).ToList();
		List<GroupManager> groups = League.GetGroups(Phase.groups);
		Assert.Equal(16, on.Count);
		// Six groups give twelve teams in the top two, and the thirds of the first four groups
		// make sixteen.
		Assert.Equal(16, on.Count(t => Place(t) < 3 || Place(t) == 3 && groups.IndexOf(League.GetGroup(Phase.groups, t)) < 4));
		Start(DataManager.CreateOrg(1), 1);
		// With eight groups, third place is out and no round of 16 is drawn.
		Play(3);
		Assert.True(League.eliminated);
		Assert.Empty(League.GetGroups(Phase.roundOf16));
	}

	[Fact]
	public void Draw_MakesTheOrgsGroupCount_OnePerPot_NoCountryTwiceWhileAvoidable_EachPairTypeTimesOnceAWeek()
	{
		Login();
		foreach (string kod in new[] { "CL", "EL", "RU18", "EU16", "CA16" })
		{
			// Group count, meetings per pair (2 for home and away) and pot size per code; with pot
			// size 8, the first six groups must hold four different countries, while the last two
			// may repeat one.
			int count = kod == "EU16" ? 6 : kod == "CA16" ? 4 : 8, type = kod == "CL" || kod == "EL" ? 2 : 1, pot = kod == "CA16" ? 4 : 8;
			// Each code is drawn three times, as the draw is random.
			for (int k = 0; k < 3; k++)
			{
				// a team from outside the org takes the place of one of its pot
				int mine = kod == "CL" ? 33 : kod == "CA16" ? 40 : 5;
				Menu_TurnuvaBaslat.current.StartTournament(0, null, Org(kod == "CA16" ? 2 : 1, kod), mine, null);
				Run("click btn_next", "wait 3.1");
				List<GroupManager> groups = League.GetGroups(Phase.groups);
				Assert.Equal(count, groups.Count);
				if (kod != "EU16")
					Assert.Single(groups, g => g.ids.Contains(mine));
				for (int i = 0; i < count; i++)
				{
					GroupManager g = groups[i];
					Assert.Equal(new[] { 1, 2, 3, 4 }, g.teams.Select(t => t.torba));
					if (i < pot - 2)
						Assert.Equal(4, g.teams.Select(t => t.ulke).Distinct().Count());
					// min * 100 + max names a pair whichever side is home, and stays unique while
					// ids are below 100; all six pairs must meet exactly type times.
					Assert.Equal(6, g.matches.GroupBy(m => Math.Min(m.id1, m.id2) * 100 + Math.Max(m.id1, m.id2)).Count(p => p.Count() == type));
					// Every week brings in all four teams of the group.
					Assert.All(g.matches.GroupBy(m => m.week), w => Assert.Equal(4, w.SelectMany(m => new[] { m.id1, m.id2 }).Distinct().Count()));
				}
			}
		}
	}

	[Fact]
	public void GroupTable_RanksByPointsThenGoalDifferenceThenGoalsScoredThenOrder()
	{
		// Team 4 beats 1 1-0: 4 leads on points, 2 and 3 are level on everything and keep their
		// order, and 1 is last on goal difference.
		Assert.Equal(new[] { 4, 2, 3, 1 }, Table(4, 1, 1, 0));
		// Team 1 beats 2 1-0 and 3 beats 4 2-0: 3 and 1 both have three points, and 3 is ahead on
		// goal difference.
		Assert.Equal(new[] { 3, 1, 2, 4 }, Table(1, 2, 1, 0, 3, 4, 2, 0));
		// The 3-2 gives 3 the same difference as 1, and it goes first on goals scored.
		Assert.Equal(new[] { 3, 1, 4, 2 }, Table(1, 2, 1, 0, 3, 4, 3, 2));
		// A 0-0 gives 3 and 4 a point each and they stay in order; 1 and 2 have none.
		Assert.Equal(new[] { 3, 4, 1, 2 }, Table(4, 3, 0, 0));
	}

	[Fact]
	public void KnockoutTie_IsDecidedOnAggregateInItsLastLeg_AndASimulatedLastLegNeverEndsLevel()
	{
		List<DataTeam> teams = new List<DataTeam> { new DataTeam { id = 1 }, new DataTeam { id = 2 } };
		GroupManager g = new GroupManager(Phase.roundOf16, teams, 2);
		DataMatch leg1 = g.GetMatch(1, 1), leg2 = g.GetMatch(2, 1);
		// A first leg is never level on aggregate.
		Assert.False(g.IsLevelTie(leg1, 0, 0));
		leg1.score1 = 2;
		leg1.played = true;
		// After team 1 won the first leg 2-0, the scores given for the second leg bring the
		// aggregate level at 2-0 but not at 1-0.
		Assert.True(g.IsLevelTie(leg2, 2, 0));
		Assert.False(g.IsLevelTie(leg2, 1, 0));
		// Thirty simulated finals give a draw many chances to appear if the simulation allowed
		// one.
		for (int i = 0; i < 30; i++)
		{
			g = new GroupManager(Phase.final, teams, 1);
			g.PlayWeek(1);
			Assert.NotEqual(g.matches[0].score1, g.matches[0].score2);
		}
	}

	// a group of teams 1 to 4 with the given results (team, team, goals, goals), its table in order
	static int[] Table(params int[] r)
	{
		List<DataTeam> teams = Enumerable.Range(1, 4).Select(i => new DataTeam { id = i }).ToList();
		GroupManager g = new GroupManager(Phase.groups, teams, 1);
		for (int i = 0; i < r.Length; i += 4)
		{
			// Finds the pair's match whichever team is home: the ids sum to the pair's sum and one
			// of them is the first team named.
			DataMatch m = g.matches.Find(x => x.id1 + x.id2 == r[i] + r[i + 1] && (x.id1 == r[i] || x.id2 == r[i]));
			bool home = m.id1 == r[i];
			// The goals given for the first team named go to whichever side it plays on.
			m.score1 = r[i + (home ? 2 : 3)];
			m.score2 = r[i + (home ? 3 : 2)];
			m.played = true;
		}
		g.UpdateStats();
		// num runs 1 to 4 in the order of the stats list.
		Assert.Equal(new[] { 1, 2, 3, 4 }, g.stats.Select(s => s.num));
		// Each result counts as played for both teams, so the played total is two per result,
		// r.Length / 2.
		Assert.Equal(r.Length / 2, g.stats.Sum(s => s.played));
		return g.stats.Select(s => s.team.id).ToArray();
	}

	[Fact]
	public void ReturnFromMatch_PlaysTheRestOfTheWeekAndSaves_AndAnUnfinishedMatchPlaysNothing()
	{
		Login();
		NewClubGame();
		// Next opens the user's week 1 match; setting a score and reloading stands in for coming
		// back from it.
		Run("click btn_next");
		DataMatch mine = Game.match;
		Assert.Equal(1, mine.week);
		mine.score1 = 7;
		mine.played = true;
		Reload(false);
		Assert.NotNull(Control("tournament"));
		List<DataMatch> all = League.GetGroups(Phase.groups).SelectMany(g => g.matches).ToList();
		// Only the matches of week 1 are played, the user's own with the score set above.
		Assert.All(all, m => Assert.Equal(m.week == 1, m.played));
		Assert.Equal(7, mine.score1);
		Assert.Equal(7, League.GetGroup(Phase.groups, User.team).GetTeamStats(mine.id1).goalsFor);
		// The save has moved on to week 2.
		Assert.Equal(2, DataFile.LoadClass<GameData>("game_1").week);
		Run("click btn_next");
		Assert.Equal(2, Game.match.week);
		Reload(false);
		Assert.NotNull(Control("tournament"));
		// Coming back from a match that is not marked played leaves the whole week unplayed.
		Assert.DoesNotContain(all, m => m.week == 2 && m.played);
	}

	[Fact]
	public void SavedGame_LoadsAtTheSameWeekWithTheSameTablesAndSeasonStatistics()
	{
		Login();
		NewClubGame();
		League.groups.ForEach(g => { g.PlayWeek(1); g.PlayWeek(2); });
		League.UpdateAllGroupsStats();
		User.players[3].data.stats.goal = 2;
		GameData.Save();
		string tables = Tables();
		// Scrambles the league state so the checks below can only pass if the load restores it.
		League.SetValues(Phase.final, 0, true, false);
		Login(false);
		Run("click btn_load_game");
		// Two weeks played means the save reads as week 3.
		Assert.Equal("Week 3", Control("grid_saves/row 1/durum").Text);
		Run("click grid_saves/row 1", "wait 3.1");
		Assert.NotNull(Control("tournament"));
		Assert.Equal(3, League.GetNextWeek(League.phase));
		Assert.Equal(tables, Tables());
		Assert.Equal(2, User.players.Sum(p => p.data.stats.goal));
	}

	static string Tables()
	{
		// One string of every group's table, used to compare tables before a save and after a
		// load.
		return string.Join(";", League.groups.SelectMany(g => g.stats).Select(s => s.team.ad + s.num + " " + s.points + " " + s.goalsFor + ":" + s.goalsAgainst));
	}

	[Fact]
	public void SeasonEnd_AfterTheFinalNamesTheChampionWithTheCupAnimatesAndGoesBack()
	{
		Login();
		NewClubGame();
		// Four wins take the team through the groups, round of 16, quarter-finals and semi-finals.
		for (int i = 0; i < 4; i++)
			Play(1);
		Assert.Equal(Phase.final, League.phase);
		Play(1);
		Assert.Equal("Champions Cup Champion", Control("season_end/org_ad").Text);
		Assert.Same(League.org.flag, Control("org_flag").Image);
		Assert.Equal(User.team.ad.ToUpper(), Control("takim_ad").Text);
		Assert.Same(User.team.logo, Control("takim_logo").Image);
		Assert.Equal("cups/CL", ((BitGroup)Control("season_end/cup")).bgImage.name);
		// The stars are added only as the animation runs, so star 3 appears and is scaled after
		// the wait.
		Assert.Null(Control("star 3"));
		Run("wait 2.5");
		Assert.NotEqual(1f, Control("star 3").Scale);
		Assert.NotNull(Control("glare 1"));
		Run("click btn_next");
		Assert.NotNull(Control("tournament"));
		// After the season end, next returns to the tournament screen, now shown as completed.
		Assert.Equal("Champions Cup - Completed", Control("title_text").Text);
	}
}
