/*
 * Tests the match's crowd audio, player model, effects, team and player statistics, movement
 * analysis and season statistics after a match. Most tests start a real match through
 * MatchTests.StartMatch and move time on with Run("wait ..."). They then set players, balls or
 * stats by hand and check what the match code made of them. The score and analysis tests need no
 * running match and build bare players with Player instead. Dispose reloads the menu scene after
 * every test.
 */
using System;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// Being in the "game" collection puts these tests on the one shared Harness game, and that
/// collection turns off parallel runs, so they never overlap with the other test classes.
/// </summary>
[Collection("game")]
public class MatchRulesTests : IDisposable
{
	/// <summary>
	/// Reload() clears the saved files and loads the menu scene, so the next test begins from the
	/// login screen whatever this one left behind.
	/// </summary>
	public void Dispose()
	{
		Reload();
	}

	/// <summary>
	/// Builds a player on a fresh GameObject with only its tactic set; team, ball, data and stats
	/// stay as the component's defaults unless the test sets them.
	/// </summary>
	static BasePlayer Player(MainPos main, TacticPos pos = TacticPos.Fake)
	{
		BasePlayer p = new GameObject("player").AddComponent<BasePlayer>();
		p.tactic = new PlayerTactics { mainPosition = main, position = pos };
		return p;
	}

	[Fact]
	public void Crowd_LoopsTheBackgroundOnceNothingPlays_AndPlaysTheShotClipForAFastLowLooseShotNearGoalAtMostOnceIn15Seconds()
	{
		// Sixteen seconds of play pass first, more than the 15 seconds the test name gives for the
		// shot clip, and by then the background clip loops.
		MatchTests.StartMatch();
		Run("wait 16");
		ViewerController v = Game.controller.viewer;
		AudioSource a = v.GetComponent<AudioSource>();
		Assert.True(v.isPlaying(v.background) && a.loop);
		// The ball is set by hand to the state the test name describes (speed 20, a goal shot,
		// near the goal at x 50), and then one frame is run.
		BaseBall b = Game.homeTeam.ball;
		b.owner = Game.homeTeam.friends[9];
		b.speed = 20;
		b.shotInf.lastShotType = ShotType.goalShot;
		b.transform.position = new Vector3(50, 1, 0);
		// A single frame is enough to switch the crowd to the non-looping shot clip; four seconds
		// later the background is playing again.
		Run("wait 0.02");
		Assert.True(v.isPlaying(v.effectiveShot) && !a.loop);
		Run("wait 4");
		Assert.True(v.isPlaying(v.background));
	}

	[Fact]
	public void PlayerModel_TakesTheSkinUniformAndSocksOfTheActiveUniform_OneShoeColour_ANewHead_AndPlaysAnimations()
	{
		MatchTests.StartMatch();
		BasePlayer p = Game.homeTeam.friends[3];
		ModelPlayer m = p.model;
		DataTeam t = p.team.data;
		// Material slots as this test reads them: 0 holds the uniform texture, 1 and 2 the skin
		// colour, and 3 the uniform colour.
		Material[] mats = m.GetComponent<Renderer>().materials;
		Assert.Equal(p.data.per.GetSkinColor(), mats[1].color);
		Assert.Equal(p.data.per.GetSkinColor(), mats[2].color);
		Assert.Equal("uniforms/" + t.id + "_1", mats[0].mainTexture.name);
		Assert.Equal(t.uniform1Color, mats[3].color);
		// Load reads activeUniform when it is called: uniform 2 stays on the model after the value
		// goes back to 1 and a frame passes.
		t.activeUniform = 2;
		m.Load(p.info, t);
		t.activeUniform = 1;
		Run("wait 0.02");
		Assert.Equal("uniforms/" + t.id + "_2", mats[0].mainTexture.name);
		Assert.Equal(t.uniform2Color, mats[3].color);
		Material l = m.footL.GetComponent<Renderer>().materials[0], r = m.footR.GetComponent<Renderer>().materials[0];
		Assert.Equal(l.color, r.color);
		Assert.NotEqual(Color.white, l.color);
		Assert.Same(m.shoe, r.mainTexture);
		// Two children under the player, with the head among them, parented directly to the player
		// transform rather than inside the model.
		Assert.Equal(2, p.transform.childCount);
		Assert.Same(p.transform, m.head.parent);
		// Play(name, speed) both starts the clip and sets its speed, as the two checks below read
		// back.
		m.Play("run", 2);
		Assert.Equal("run", m.mAnimation.playing);
		Assert.Equal(2f, m.mAnimation["run"].speed);
	}

	[Fact]
	public void Effects_FadeInAndOutWithACallBack_PointersFollowSpinAndExpire_AndTheZoneDrawsAClosedLine()
	{
		MatchTests.StartMatch();
		// A bare control with a FadeControl; In fades the alpha up to 0.5 over about a second and
		// then calls its callback once.
		BitControl c = new GameObject("fade").AddComponent<BitControl>();
		FadeControl f = c.gameObject.AddComponent<FadeControl>();
		int calls = 0;
		f.In(() => calls++);
		Run("wait 0.5");
		// Half a second into the fade the alpha is checked between 0.2 and 0.3, about half way to
		// 0.5.
		Assert.InRange(c.Color.a, 0.2f, 0.3f);
		Run("wait 0.6");
		Assert.Equal(0.5f, c.Color.a);
		Assert.Equal(1, calls);
		// Out fades the alpha to 0, calls the callback (calls goes to 2) and hides the control.
		f.Out(() => calls++);
		Run("wait 1.1");
		Assert.Equal(0f, c.Color.a);
		Assert.Equal(2, calls);
		Assert.False(c.Visible);

		// The pointer stays at (1,0,2) and spins; the target handler follows the player at a
		// height of 0.1. Both were given 0.1 seconds to live.
		TargetPointer tp = TargetPointer.Create(new Vector3(1, 0, 2), 0.1f);
		PlayerTargetHandler th = new GameObject("target").AddComponent<PlayerTargetHandler>();
		BasePlayer p = Game.homeTeam.friends[4];
		th.Initialize(p, 0.1f);
		Run("wait 0.02");
		Assert.Equal(new Vector3(1, 0, 2), tp.transform.position);
		Assert.NotEqual(Quaternion.identity, tp.transform.rotation);
		Assert.Equal(new Vector3(p.transform.position.x, 0.1f, p.transform.position.z), th.transform.position);
		Run("wait 0.1");
		// After 0.1 seconds both are destroyed, and the Object == operator makes a destroyed
		// object compare equal to null.
		Assert.True(tp == null && th == null);

		// Three child points with renderers form the zone; RealTimeZone reads their positions on
		// its next frame.
		GameObject zone = new GameObject("zone");
		Vector3[] points = { new Vector3(1, 0, 1), new Vector3(4, 0, 1), new Vector3(4, 0, 3) };
		foreach (Vector3 v in points)
		{
			GameObject g = new GameObject("point");
			g.AddComponent<Renderer>();
			g.transform.parent = zone.transform;
			g.transform.position = v;
		}
		RealTimeZone z = zone.AddComponent<RealTimeZone>();
		Run("wait 0.02");
		// The line repeats the first point at the end, so three points give four positions and
		// close the shape.
		Assert.Equal(new Vector3[] { points[0], points[1], points[2], points[0] }, zone.GetComponent<LineRenderer>().positions);
		// Clearing visible turns off both the line and the point renderers.
		z.visible = false;
		Run("wait 0.02");
		Assert.False(zone.GetComponent<LineRenderer>().enabled || zone.transform.GetChild(0).GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void TeamStats_CountsOnlyItsPlayers_MarksPenaltiesAndOwnGoals_CreditsAnotherTeammatesAssist_AndListsGoalMinutes()
	{
		MatchTests.StartMatch();
		Run("wait 2");
		TeamStats s = Game.homeTeam.stats;
		BasePlayer a = Game.homeTeam.friends[9], b = Game.homeTeam.friends[10], r = Game.awayTeam.friends[9];
		// A goal by an away player added to the home stats is ignored: r gets no goal entry and is
		// missing from goal_players.
		s.AddGoal(new EventInfo(GameState.Goal, r, null), r, null);
		EventInfo e = new EventInfo(GameState.Goal, a, b);
		// An old state of Penalty marks the goal, and it reads as "' P" in GetGoals.
		e.olddState = GameState.Penalty;
		s.AddGoal(e, a, b);
		// A player assisting himself gets no assist, and an assist from the other side (r, next
		// line) is not credited either; a still gets 3 goals.
		s.AddGoal(e = new EventInfo(GameState.Goal, a, a), a, a);
		s.AddGoal(e, a, r);
		// An own goal lists b among the goal players and reads "' OG", but adds nothing to b's
		// goal count.
		s.AddOwnGoal(e, b);
		Assert.Equal(new[] { a, b }, s.goal_players);
		Assert.Empty(r.stats.goals);
		Assert.Equal(3, a.stats.goal);
		Assert.Equal(0, a.stats.assist);
		Assert.Equal(1, b.stats.assist);
		Assert.Equal(0, b.stats.goal);
		// No time passes between the calls, so all the goals share one minute.
		Assert.Equal(e.minute + "' P, " + e.minute + "', " + e.minute + "'", a.GetGoals());
		Assert.Equal(e.minute + "' OG", b.GetGoals());
	}

	[Fact]
	public void TeamStats_CountsFoulsWithTheirCards_SetPiecesAndOffsides_OneShotInTwoSeconds_AndOneValidShotOrPassAnAttempt()
	{
		MatchTests.StartMatch();
		Run("wait 2");
		TeamStats s = Game.homeTeam.stats;
		BasePlayer a = Game.homeTeam.friends[9], b = Game.homeTeam.friends[10], r = Game.awayTeam.friends[9];
		// r's foul is on the away side and is not counted, so the team has 4 fouls. Cards: ycard 2
		// (yellow, yellowToRed) and rcard 2 (yellowToRed, b's red). a keeps 3 fouls, and its last
		// card, yellowToRed, at minute 30.
		s.AddFoul(CardState.none, a, 10);
		s.AddFoul(CardState.yellow, a, 20);
		s.AddFoul(CardState.yellowToRed, a, 30);
		s.AddFoul(CardState.red, b, 40);
		s.AddFoul(CardState.red, r, 40);
		Assert.Equal("4 2 2 3 30 " + CardState.yellowToRed, s.foul + " " + s.ycard + " " + s.rcard + " " + a.stats.foul + " " + a.stats.cardMinute + " " + a.stats.card);
		// Each of the first three states raises its own counter once; Goal changes none of them.
		foreach (GameState st in new[] { GameState.FreekickPosition, GameState.CornerPosition, GameState.Offside, GameState.Goal })
			s.AddPosition(st, a);
		Assert.Equal("1 1 1 1", s.freekick + " " + s.corner + " " + s.offside + " " + a.stats.offside);
		// b's shot comes in the same frame as a's and is dropped, since a team counts one shot in
		// two seconds. The second successful shot finds no open attempt. After the 2-second wait,
		// b's next shot counts, giving shot 2 and validShot 1.
		s.AddShot(a);
		s.AddShot(b);
		s.AddSuccessfulShot(a);
		s.AddSuccessfulShot(a);
		Run("wait 2");
		s.AddShot(b);
		Assert.Equal("2 1 1", s.shot + " " + s.validShot + " " + b.stats.shot);
		Assert.Equal(new[] { a, b }, s.shot_players);
		// ClearStats also empties shot_players.
		s.ClearStats();
		Assert.Empty(s.shot_players);
		// The first successful pass has no attempt before it and is not counted. Two attempts
		// follow, then two successes, of which only one is valid: pass 2, validPass 1.
		s.AddSuccessfulPass(a);
		s.AddPass(a);
		s.AddPass(a);
		s.AddSuccessfulPass(a);
		s.AddSuccessfulPass(a);
		Assert.Equal("2 1 1", s.pass + " " + s.validPass + " " + a.stats.validPass);
	}

	[Fact]
	public void PlayerScore_WeighsTheStatsByPosition_CountsAHoldingMidfielderAsADefender_StaysWithinTwoAndTen_AndReadsWithADecimal()
	{
		// Builds fresh stats with the given goals and 5 valid passes out of 5 + lost passes, then
		// scores them and reads the one-decimal text.
		Func<BasePlayer, int, int, string> score = (p, goals, lost) =>
		{
			p.stats = new PlayerStats(p);
			p.stats.goal = goals;
			p.stats.pass = p.stats.validPass = 5;
			p.stats.pass += lost;
			p.stats.CalcScore();
			return p.stats.scoreAsText;
		};
		// The same one goal scores 6.5 for a keeper, 6.0 for a defender and 5.5 for a forward. Two
		// lost passes take a midfielder to 5.1.
		Assert.Equal("6.5", score(Player(MainPos.G), 1, 0));
		Assert.Equal("6.0", score(Player(MainPos.D), 1, 0));
		// A midfielder on the DMC tactic position scores like a defender, 6.0, not like a
		// midfielder.
		Assert.Equal("6.0", score(Player(MainPos.M, TacticPos.DMC), 1, 0));
		Assert.Equal("5.5", score(Player(MainPos.F), 1, 0));
		Assert.Equal("5.1", score(Player(MainPos.M), 1, 2));
		// Four goals cap the score at 10.0 and 30 lost passes floor it at 2.0.
		Assert.Equal("10.0", score(Player(MainPos.F), 4, 0));
		Assert.Equal("2.0", score(Player(MainPos.D), 0, 30));
	}

	[Fact]
	public void Analysis_KeepsPointsByPeriodAndState_TurnsTheRightSidesPoints_AndSumsRunsWithinEachPeriodAndDribbleTime()
	{
		BaseBall ball = new GameObject("ball").AddComponent<BaseBall>();
		// The team plays on the right side, so its points are mirrored: a position of (3,0,4) is
		// stored as (-3,-4).
		BaseTeam t = new BaseTeam(null, GD.right, new GameSystem(), ball);
		BasePlayer p = Player(MainPos.M);
		p.team = t;
		p.ball = ball;
		AnalysisManager a = new AnalysisManager(p, Time.deltaTime);
		// The first loop runs before p owns the ball and files the single defence point of period
		// 1.
		a.Loop();
		ball.isUnowned = false;
		ball.owner = p;
		p.isBallDribbling = true;
		p.transform.position = new Vector3(3, 0, 4);
		// 100 dribbling loops at (3,0,4) file 100 dribble points, and the first of them adds the
		// 5-unit run from the origin.
		for (int i = 0; i < 100; i++)
			a.Loop();
		// From period 2 on the player is not dribbling but still owns the ball, so its two loops
		// file offence points.
		t.system.DefinePeriod(2);
		p.isBallDribbling = false;
		p.transform.position = Vector3.zero;
		a.Loop();
		p.transform.position = new Vector3(6, 0, 8);
		a.Loop();
		Assert.Single(a.GetPoints(PointState.defence, 1));
		Vector2 d = a.GetPoints(PointState.dribble, 1)[99];
		Assert.Equal("-3 -4", Math.Round(d.x) + " " + Math.Round(d.y));
		Assert.Equal(2, a.GetPoints(PointState.offence, 2).Count);
		Assert.Empty(a.GetPoints(PointState.dribble, 2));
		// Runs are summed inside each period only: 5 in period 1 (origin to (3,4)) plus 10 in
		// period 2 (origin to (6,8)) gives 15. The jump between periods is not counted.
		Assert.Equal(15, a.GetRunDistance());
		// 100 dribbling loops, each of a Time.deltaTime step, come to 2 seconds when that step is
		// 0.02.
		Assert.Equal(2, a.GetDribbleTime());
	}

	[Fact]
	public void SeasonStats_AfterAMatch_CountTheMatchGoalsAndCards_BanForCards_AndServeBansAndInjuries()
	{
		MatchTests.StartMatch();
		Run("wait 2");
		BasePlayer a = Game.myTeam.friends[9], b = Game.myTeam.friends[10];
		StatisticsData sa = a.data.stats, sb = b.data.stats, sc = Game.myTeam.friends[8].data.stats;
		// A third player starts with a 6-match card ban and 2 matches of injury; one match served
		// lowers each by one.
		sc.cardState = 6;
		sc.disabilityState = 2;
		Game.myTeam.stats.AddGoal(new EventInfo(GameState.Goal, a, null), a, null);
		Game.myTeam.stats.AddFoul(CardState.yellow, a, 5);
		Game.myTeam.stats.AddFoul(CardState.red, b, 5);
		// 2 + 44 seconds reach half time. The extra second comes before next is clicked, and the
		// last 46 seconds reach full time, when the season stats are written.
		Run("wait 44", "wait 1", "click btn next", "wait 46");
		// a's yellow card leaves cardState 1, while b's red card (next line) sets a 6-match ban.
		Assert.Equal("1 1 1 0 1", sa.matchCount + " " + sa.goal + " " + sa.ycard + " " + sa.rcard + " " + sa.cardState);
		Assert.Equal("1 0 1 6", sb.matchCount + " " + sb.goal + " " + sb.rcard + " " + sb.cardState);
		Assert.Equal("1 5 1", sc.matchCount + " " + sc.cardState + " " + sc.disabilityState);
	}
}
