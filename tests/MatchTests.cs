/*
 * Drives full matches through the start program's commands: kick-off, half and full time, the
 * settings and top bars, the statistics and analysis screens, the event timeline and the replay.
 * StartMatch logs in, starts a club game and opens its next match, and MatchRulesTests reuses it.
 * Tests set stats, ball owners or positions by hand between waits and then read screen controls by
 * path. Match time runs about one minute a second, as 46 seconds reach the half-time screen.
 * Dispose reloads the menu scene after each test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Harness;

[Collection("game")]
public class MatchTests : IDisposable
{
	// the next match of a new club game, started from the tournament screen
	internal static void StartMatch()
	{
		Login();
		NewClubGame();
		Run("click navbar/btn_next");
	}

	// the menu scene again, so that the next test starts on the login
	public void Dispose()
	{
		Reload();
	}

	/// <summary>
	/// Joins the texts of the controls at the given paths with spaces; a path that finds no control
	/// throws, because Control gives null.
	/// </summary>
	static string Texts(params string[] paths)
	{
		return string.Join(" ", Array.ConvertAll(paths, p => Control(p).Text));
	}

	/// <summary>
	/// Rebuilds the colour from its red, green and blue alone, so a control's alpha does not stop
	/// it from equalling Color.green or Color.red.
	/// </summary>
	static Color Rgb(Color c)
	{
		return new Color(c.r, c.g, c.b);
	}

	[Fact]
	public void NextMatch_LoadsBothSides_RunsToHalfAndFullTime_AndBringsBackTheWeeksResultsSaved()
	{
		StartMatch();
		DataMatch m = Game.match;
		Assert.Equal(11, Game.homeTeam.friends.Count);
		Assert.Equal(11, Game.awayTeam.friends.Count);
		Assert.Equal(User.team.id, Game.myTeam.data.id);
		Assert.Same(Rival.team, Game.rivalTeam.data);
		// 46 seconds of play reach half time, and the half-time screen appears.
		Run("wait 46");
		Assert.Equal(GameState.HalfTime, Game.system.state);
		Assert.NotNull(Control("mac_sonu"));
		// The score set here at half time is what the saved match shows at the end: 2-0.
		Game.homeTeam.stats.score = 2;
		Run("wait 1", "click btn next");
		Assert.Null(Control("mac_sonu"));
		Run("wait 46");
		Assert.Equal(GameState.FullTime, Game.system.state);
		Run("click btn next", "click tab_groups");
		Assert.NotNull(Control("tournament"));
		Assert.True(m.played && m.score1 == 2 && m.score2 == 0);
		// After the week, every team in all eight groups of four shows "1" in column o, so the
		// other results of the week were played as well.
		for (int g = 1; g <= 8; g++)
			for (int r = 1; r <= 4; r++)
				Assert.Equal("1", Control("group " + g + "/row " + r + "/o").Text);
		// The saved game for this organisation moves on one week from the match's week.
		Assert.Equal(m.week + 1, DataFile.LoadClass<GameData>("game_" + League.orgId).week);
	}

	[Fact]
	public void MatchBars_SettingsPausesButNotAtKickOff_WithTheInterstitial_GainedScoreIsColoured_AndReplayPlaysTheLastGoal()
	{
		Login();
		// The goal command prints "no match" when no match is running.
		Assert.Contains("no match", Run("goal"));
		NewClubGame();
		Run("click navbar/btn_next", "click btn_ayarlar");
		// A settings click at kick-off does not pause the match.
		Assert.False(Game.system.paused);
		// A shirt number no rival wears gives the goal to rivalTeam.friends[10]; the keeper's
		// number scores for the user's side.
		Run("wait 3", "goal rival 999", "goal " + Game.myTeam.friends[0].data.per.number);
		Assert.Equal(1, Game.rivalTeam.friends[10].stats.goal);
		Assert.True(Game.myTeam.friends[0].stats.goal == 1 && Game.myTeam.stats.score == 1);
		Run("click btn_tekrar");
		Assert.True(Game.system.recorder.isReplay);
		OyunUstMenu.current.UpdateGainScore(5);
		Assert.Equal("+5P", Control("lbl_kazanim").Text);
		Assert.Equal(Color.green, Rgb(Control("lbl_kazanim").Color));
		OyunUstMenu.current.UpdateGainScore(-3);
		Assert.Equal("-3P", Control("lbl_kazanim").Text);
		Assert.Equal(Color.red, Rgb(Control("lbl_kazanim").Color));
		// Console output is captured to catch the interstitial call that the settings click makes,
		// and is put back at once.
		System.IO.TextWriter stdout = Console.Out, log = new System.IO.StringWriter();
		Console.SetOut(log);
		Run("wait 3", "click btn_ayarlar");
		Console.SetOut(stdout);
		Assert.Contains(".rusInter()", log.ToString());
		Assert.True(Game.system.paused);
		// The match pauses at once, but the settings panel only appears after a second, and then
		// the settings button is gone.
		Assert.Null(Control("settings_panel"));
		Run("wait 1");
		Assert.NotNull(Control("settings_panel"));
		Assert.Null(Control("btn_ayarlar"));
	}

	[Fact]
	public void Settings_TogglesControl_CyclesTheCamera_StopsTheClock_ContinuesAndOpensTacticsAndPositionsWithAWayBack_AndExits()
	{
		StartMatch();
		Run("wait 2", "click btn_ayarlar", "wait 1");
		float time = Game.system.time;
		// Each btn_n1 click switches the control setting between automatic and user and updates
		// its image.
		Run("click btn_n1");
		Assert.Equal(ControlType.automatic, Settings.control);
		Assert.Equal("textures/img_oyuncularda", Control("set1_value").Image.name);
		Run("click btn_n1");
		Assert.Equal(ControlType.user, Settings.control);
		string cams = "";
		// Three btn_n2 clicks step the camera through wide, top and near, at heights 30, 90 and
		// 12.
		for (int i = 0; i < 3; i++)
		{
			Run("click btn_n2");
			cams += Settings.cameraView + ":" + Cam.game.transform.position.y + " ";
		}
		Assert.Equal("wide:30 top:90 near:12 ", cams);
		// The match clock does not move while the settings panel is open; btn_devam lets it run
		// on.
		Assert.Equal(time, Game.system.time);
		Run("click btn_devam", "wait 2");
		Assert.True(Game.system.time > time);
		Assert.Null(Control("settings_panel"));
		Run("click btn_ayarlar", "wait 1", "click btn_taktik", "wait 1");
		Assert.NotNull(Control("stage_tactics/tactics"));
		Run("click btn_taktik_geri", "click btn_pozisyonlar", "wait 1");
		Assert.NotNull(Control("positions_menu/pos_indicator"));
		Run("click btn_pozisyon_geri");
		Assert.Null(Control("positions_menu"));
		Run("click btn_exit");
		Assert.NotNull(Control("tournament"));
	}

	[Fact]
	public void HalfAndFullTime_NameTheScreenAndNext_HoldNextForASecond_TitleTheTabs_ReplayTheGoals_OpenTactics_AndGoToExtraTimeInALevelKnockout()
	{
		StartMatch();
		Run("wait 4");
		EventInfo e = new EventInfo(GameState.Goal, Game.myTeam.friends[10], null);
		// The goal goes only to the position indicator, not to the score, so the match stays
		// level.
		PositionIndicatorController.current.OnAddNewEvent(e);
		Run("wait 42");
		Assert.Equal("HALF TIME SECOND HALF", Texts("mac_durum", "btn next/text"));
		Run("click btn next");
		Assert.Equal(GameState.HalfTime, Game.system.state);
		// Tab 1 is titled player statistics and tab 0 match statistics.
		Run("click tabs/tab 1");
		Assert.Equal("Oyuncu İstatistikleri", Control("menu_title").Text);
		Run("click tabs/tab 0");
		Assert.Equal("Maç İstatistikleri", Control("menu_title").Text);
		Run("click btn_ozet");
		// btn_ozet replays the one goal in the indicator, labelled with its minute as the first of
		// one; after 10 seconds the label is empty.
		Assert.Equal("dk " + e.minute + " (1/1)", Control("replay_menu/ozet_text").Text);
		Assert.True(Game.system.recorder.isReplay);
		Run("wait 10");
		Assert.Equal("", Control("replay_menu/ozet_text").Text);
		Run("click btn_ozet_geri", "click btn_taktik");
		Assert.NotNull(Control("stage_tactics/tactics"));
		Run("click btn_taktik_geri", "wait 1", "click btn next");
		DataMatch match = Game.match;
		// For the second half the match is made the final of a new group of the same two teams, so
		// a level score leads to extra time. The league is set back (next lines) before any
		// assertion can fail.
		League.CreateGroup(Phase.final, new List<DataTeam> { match.team1, match.team2 }, 1);
		League.phase = Phase.final;
		Game.match = League.GetGroup(Phase.final, User.team).matches[0];
		Run("wait 46");
		League.groups.RemoveAt(League.groups.Count - 1);
		League.phase = Phase.groups;
		Game.match = match;
		Assert.Equal("FULL TIME EXTRA TIME", Texts("mac_durum", "btn next/text"));
		// Extra time reaches 120:00 within 31 seconds, and next then reads NEXT.
		Run("click btn next", "wait 31");
		Assert.Equal("FULL TIME NEXT", Texts("mac_durum", "btn next/text"));
		Assert.Equal("120:00", Game.system.GetTime());
	}

	[Fact]
	public void MatchStatistics_ShowNamesTimeScoreScorers_AndThirteenRowsWithPossessionFromTheZoneTimes()
	{
		StartMatch();
		Run("wait 2");
		BaseBall ball = Game.homeTeam.ball;
		BasePlayer h = Game.homeTeam.friends[10];
		ball.isUnowned = false;
		ball.owner = h;
		// The ball stays at x 30 throughout. The home side owns it for 3 seconds and the away side
		// for 1, and after that it has no owner.
		ball.transform.position = new Vector3(30, 0, 0);
		Run("wait 3");
		ball.owner = Game.awayTeam.friends[10];
		Run("wait 1");
		ball.owner = null;
		EventInfo e = new EventInfo(GameState.Goal, h, null);
		Game.homeTeam.stats.AddGoal(e, h, null);
		Game.homeTeam.stats.score = 1;
		Run("wait 41");
		Assert.Equal(Game.homeTeam.data.ad.ToUpper() + " " + Game.awayTeam.data.ad.ToUpper() + " 45:00 1 - 0", Texts("takim1_ad", "takim2_ad", "mac_dakika", "mac_skor"));
		Assert.Equal(h.data.per.surname.ToUpper() + " " + e.minute + "'", Texts("grid_t1_goals/row 1/key", "grid_t1_goals/row 1/value"));
		Assert.Null(Control("grid_t2_goals/row 1"));
		string rows = "";
		for (int i = 1; i <= 3; i++)
			rows += Texts("grid_mac_ist/row " + i + "/key", "grid_mac_ist/row " + i + "/value", "grid_mac_ist/row " + i + "/value2") + " ";
		// Possession is 3 : 1, so 75% and 25%. With the ball at x 30, home's time is in its
		// rival's field and away's in its own, so those rows read 75/0 and 0/25.
		Assert.Equal("POSSESSION %75 %25 RIVAL FIELD %75 %0 OUR FIELD %0 %25 ", rows);
		// The match statistics grid has exactly 13 rows, RED CARDS being the last.
		Assert.Equal("RED CARDS", Control("grid_mac_ist/row 13/key").Text);
		Assert.Null(Control("grid_mac_ist/row 14"));
	}

	[Fact]
	public void PlayerAnalysis_RowsTheSquadWithDashesForZeros_AndShowsTheClickedPlayersScoreRatesDribbleAndRun()
	{
		StartMatch();
		Run("wait 2.5");
		BasePlayer p = Game.myTeam.friends[1];
		TeamStats s = Game.myTeam.stats;
		// One shot made out of one, and one pass made out of two, are given to friends[1], which
		// fills row 2 of the players grid.
		s.AddShot(p);
		s.AddSuccessfulShot(p);
		s.AddPass(p);
		s.AddPass(p);
		s.AddSuccessfulPass(p);
		p.ball.isUnowned = false;
		p.ball.owner = p;
		p.isBallDribbling = true;
		Run("wait 3");
		p.ball.owner = null;
		// A 10-unit step along x, after 3 seconds of dribbling, gives the 10 M run and 3 Sn
		// dribble read below.
		p.transform.position = new Vector3(p.transform.position.x + 10, 0, p.transform.position.z);
		Run("wait 42", "click tabs/tab 1", "click grid_players/row 2");
		Assert.NotNull(Control("grid_players/row 11"));
		Assert.Null(Control("grid_players/row 12"));
		// Shots and passes read as "made / attempts" (1 / 1 and 2 / 1), and a zero assist count
		// shows "-".
		Assert.Equal("1 / 1 2 / 1 -", Texts("row 2/sut", "row 2/pas", "row 2/asist"));
		Assert.Equal(p.stats.scoreAsText, Control("sel_skor").Text);
		// The rates come from those counts: shots 1 of 1 give %100, passes 1 of 2 give %50.
		Assert.Equal("%100 %50", Texts("grid1_info/row 1/value", "grid1_info/row 2/value"));
		Run("click TabbedPane1/tab 1");
		Assert.Equal("3 Sn 10 M", Texts("grid2_info/row 3/value", "grid2_info/row 4/value"));
		// at full time the first row, selected again, shows the stats of the whole match
		Run("click grid_players/row 1", "wait 1", "click btn next");
		// A shot made by friends[0] in the second half gives %100 when row 1 is read again at full
		// time.
		s.AddShot(Game.myTeam.friends[0]);
		s.AddSuccessfulShot(Game.myTeam.friends[0]);
		Run("wait 46", "click tabs/tab 1");
		Assert.Equal("%100", Control("grid1_info/row 1/value").Text);
	}

	[Fact]
	public void EventTimeline_KeepsOneIconAMinuteASide_AnAttemptOverOtherEvents_HintsOnEnter_ReplaysOnClick_AndGivesOneGoalAMinute()
	{
		StartMatch();
		Run("wait 4");
		PositionIndicatorController pic = PositionIndicatorController.current;
		BasePlayer h = Game.myTeam.friends[9], r = Game.rivalTeam.friends[9];
		int m1 = Game.system.minute;
		// In minute m1 the user's side has an attempt and an offside and the rival scores. Only
		// the attempt is kept on the user's bottom line, as GIcon, and the rival goal shows as
		// ball on the up line.
		pic.OnAddNewEvent(new EventInfo(GameState.GoalPosition, h, null));
		pic.OnAddNewEvent(new EventInfo(GameState.Offside, h, h));
		pic.OnAddNewEvent(new EventInfo(GameState.Goal, r, null));
		Run("wait 2");
		int m2 = Game.system.minute;
		// In minute m2 a corner and a goal by h leave one ball icon, so three icons are active in
		// all, and the two goals are the goal events.
		pic.OnAddNewEvent(new EventInfo(GameState.CornerPosition, h, null));
		pic.OnAddNewEvent(new EventInfo(GameState.Goal, h, null));
		Assert.Equal(2, pic.GetGoalEvents().Count);
		Run("click btn_ayarlar", "wait 1", "click btn_pozisyonlar", "wait 1", "enter bot " + m2);
		Assert.Equal(3, Engine.objects.FindAll(g => g.activeSelf && g.GetComponent<EventIconHandler>() != null).Count);
		Assert.NotNull(Control("bot " + m1 + "/GIcon"));
		Assert.NotNull(Control("up " + m1 + "/ball"));
		Assert.NotNull(Control("bot " + m2 + "/ball"));
		// The timeline is 8 wide per minute, and an icon is centred on its minute: minute m2 sits
		// at 8·m2 − 4.
		Assert.Equal(m2 * 8 - 4, Control("bot " + m2).Location.X);
		Assert.Equal(8 * m2, Control("timeLine").Size.Width);
		Assert.Equal("Gol : dk " + m2 + " " + h.data.per.shortName, Control("hintText").Text);
		Run("click bot " + m2);
		Assert.True(Game.system.recorder.isReplay);
		Assert.NotNull(Control("selected"));
	}

	[Fact]
	public void Replay_PutsThePlayersWhereTheyWereFromThatTime_ThenPutsThemBackAndPlayGoesOn()
	{
		StartMatch();
		Run("wait 2");
		// One away player is moved from a to b and then to c, one second apart, after the replay
		// start time is taken.
		Transform t = Game.awayTeam.friends[5].transform;
		Vector3 a = t.position, b = new Vector3(a.x + 5, 0, a.z), c = new Vector3(a.x + 9, 0, a.z);
		float from = Time.time;
		Run("wait 1");
		t.position = b;
		Run("wait 1");
		t.position = c;
		float clock = Game.system.time;
		// The replay puts the player back where it was at from at once, and 1.2 seconds later
		// where it was then, b.
		Game.system.recorder.StartReplay(from, 1.5f, Engine.frameTime, null);
		Assert.Equal(a, t.position);
		Run("wait 1.2");
		Assert.Equal(b, t.position);
		// The match clock does not move during the replay.
		Assert.Equal(clock, Game.system.time);
		Run("wait 1");
		Assert.False(Game.system.recorder.isReplay);
		// Once the 1.5-second replay ends, the player is back at c and the clock runs again.
		Assert.Equal(c, t.position);
		Assert.True(Game.system.time > clock);
	}
}
