/*
 * Drives the squad screen through Harness scripts and the static User, Tactics and TacticsEditor
 * state. The tests check how players are placed on formation points, that picks and drags are
 * saved, which player a point takes first, and the geometry of points and zones. OnPoint maps a
 * point id to the player whose handler sits on it, and most assertions rest on it. Setup order
 * matters: player handlers must be loaded before a formation is selected.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Bitverse.Unity.Gui;
using Xunit;
using static Harness;

[Collection("game")]
public class TacticsTests
{
	/// <summary>
	/// Find gives null when no player is on the point, so reading its id throws and the test fails.
	/// </summary>
	static int OnPoint(int point)
	{
		return User.players.Find(p => p.tacticsHandler.point == TacticsEditor.GetPoint(point)).id;
	}

	[Fact]
	public void Formation_PickMovesTheSquadByPositionAndSaves_ADragSwapsAndSaves_AndBothHoldAfterARestart()
	{
		Login();
		NewClubGame();
		Run("click tab_squad");
		Color on = Trans.MakeColor(70, 170, 0);
		// The row coloured green marks the active formation, and the first row starts active.
		Assert.Equal(on, Control("grid_formations/row 1").Color);
		Run("click grid_formations/row 2");
		Assert.Equal(on, Control("grid_formations/row 2").Color);
		Assert.NotEqual(on, Control("grid_formations/row 1").Color);
		List<TacticalPoint> points = Tactics.GetFormationPoints(Formation.x_4_4_2);
		// Every point's handler has been moved onto the point's own coordinate.
		Assert.All(points, t => Assert.Equal(t.Coord, t.handler.Coord));
		Assert.All(points, t => Assert.Contains(t.position, User.GetPlayer(OnPoint(t.id)).data.per.playPos));
		// Both sides are sorted, so this checks that the grid's eleven position cells hold the
		// same set of positions as the formation, in any order.
		Assert.Equal(points.Select(t => t.position.ToString()).OrderBy(x => x), Enumerable.Range(1, 11).Select(r => Control("grid_squad/row " + r + "/mevki").Text).OrderBy(x => x));
		string file = "tactics_" + User.team.id;
		// Clicking a formation row saves it to the file named after the team id.
		Assert.Equal(Formation.x_4_4_2, DataFile.LoadClass<Tactics>(file).activeFormation);
		int keeper = OnPoint(12), forward = OnPoint(49);
		Vector2 to = TacticsEditor.GetPoint(49).Coord;
		string marker = "tactics_area/" + User.GetPlayer(keeper).tacticsHandler.control.name;
		// A drag is scripted as down on the marker, a move over the area, up again, and a short
		// wait before the swap is checked.
		Run("down " + marker, "move tactics_area " + (int)(to.x + 10) + " " + (int)(to.y + 65), "up " + marker, "wait 0.2");
		Assert.Equal(keeper, OnPoint(49));
		Assert.Equal(forward, OnPoint(12));
		Assert.Contains(DataFile.LoadClass<Tactics>(file).formations.Single(f => f.formation == Formation.x_4_4_2).squad, s => s.pointId == 49 && s.playerId == keeper);
		// Clearing the current tactics makes the loaded game rebuild them from the save.
		Tactics.current = null;
		Login(false);
		Run("click btn_load_game", "click grid_saves/row 1", "wait 3.1");
		Assert.Equal(Formation.x_4_4_2, Tactics.current.activeFormation);
		Assert.Equal(keeper, OnPoint(49));
	}

	[Fact]
	public void User_PutsTheTeamsElevenOnItsFormationInListOrder_ListsAcesByPosition_AndCarriesSeasonStatisticsOutAndIn()
	{
		User.SetupTeam(DataManager.CreateTeam(2));
		List<TacticalPoint> points = Tactics.GetFormationPoints(Formation.x_4_4_2);
		// The last two digits of a player's id give its 1-based place in the list and its point;
		// an id ending in 03 sits on points[2], and its squad id is that point's id.
		Assert.All(User.players, p => Assert.True(p.isSquad && p.point == points[p.id % 100 - 1] && p.squadId == p.point.id));
		Assert.Equal(User.players.Select(p => p.data.per.mainPos).OrderBy(x => x), User.players.Select(p => p.data.per.mainPos));
		// Taking one player off his point leaves ten aces, ordered by their point's position.
		User.players[4].point = null;
		List<Player> aces = User.GetAcePlayers();
		Assert.Equal(10, aces.Count);
		Assert.Equal(aces.Select(p => p.point.position).OrderBy(x => x), aces.Select(p => p.point.position));
		User.players[4].data.stats.goal = 3;
		User.players[5].data.stats.matchCount = 2;
		User.players[6].data.stats.assist = 1;
		List<DataPlayerStats> stats = User.GetPlayerStats();
		// Stats for an id that is not in the team are ignored on load, which is why the goal total
		// below stays at 3.
		stats.Add(new DataPlayerStats { id = 9999, gol = 5 });
		int id = User.players[4].id;
		// Rebuilding the team clears its season stats, and LoadPlayerStats puts them back by
		// player id.
		User.SetupTeam(DataManager.CreateTeam(2));
		User.LoadPlayerStats(stats);
		Assert.Equal(new[] { 3, 2, 1 }, new[] { User.GetPlayer(id).data.stats.goal, User.players.Sum(p => p.data.stats.matchCount), User.players.Sum(p => p.data.stats.assist) });
		Assert.Equal(3, User.players.Sum(p => p.data.stats.goal));
	}

	/// <summary>
	/// Builds a bare player whose number and name come from its id, with one playable position.
	/// </summary>
	static Player P(int id, MainPos main, TacticPos pos)
	{
		Player p = new Player { id = id, data = new PlayerData() };
		p.data.per.name = "N" + id;
		p.data.per.number = id;
		p.data.per.mainPos = main;
		p.data.per.playPos.Add(pos);
		return p;
	}

	[Fact]
	public void SelectFormation_TakesAPlayerOfThePointsPositionThenOfItsMainPositionThenAny_AndRebuildsASquadWithAMissingPlayer()
	{
		Reload();
		User.players = new List<Player> { P(1, MainPos.M, TacticPos.MC), P(2, MainPos.D, TacticPos.DL), P(3, MainPos.F, TacticPos.DC), P(4, MainPos.G, TacticPos.GK) };
		for (int i = 5; i < 13; i++)
			User.players.Add(P(i, MainPos.G, TacticPos.GK));
		TacticsEditor.LoadPlayerHandlers(User.players);
		// The saved squad puts player 99, who is not in the list, on point 12, so the squad has to
		// be rebuilt.
		Tactics.current = new Tactics { formations = new[] { new FormationData { formation = Formation.x_4_4_2, squad = new[] { new SquadData { pointId = 12, playerId = 99 } } } } };
		Tactics.SelectFormation(Formation.x_4_4_2, false);
		// Players 4, 3, 2 and 1 follow the order of preference in the test's name: one who plays
		// the point's position, then one of its main position, then any.
		Assert.Equal(new[] { 4, 3, 2, 1 }, new[] { 12, 33, 39, 25 }.Select(OnPoint));
		// Twelve players fill eleven points, so one is left off.
		Assert.Equal(11, User.players.Count(p => p.tacticsHandler.point != null));
		// The last player added is the one left out, and his marker is hidden.
		Assert.Null(User.GetPlayer(12).tacticsHandler.point);
		Assert.False(User.GetPlayer(12).tacticsHandler.control.Visible);
	}

	/// <summary>
	/// A 20 by 10 control with no parent, so the centre is 10 and 5 from the top-left corner.
	/// </summary>
	static BitControl Box()
	{
		BitControl c = BitControl.Create<BitControl>("box", null);
		c.Size = new Size(20, 10);
		return c;
	}

	[Fact]
	public void TacticalPointAndZone_CentreCoords_ExclusiveZones_AndApplyToTacticsDataCopiesThePointWithItsWing()
	{
		TacticalPoint t = new TacticalPoint(Box()) { level = 2, mainPosition = MainPos.D, position = TacticPos.DL };
		// Coord is the centre of the control: (50, 40) puts the top-left corner of the 20 by 10
		// box at (40, 35).
		t.Coord = new Vector2(50, 40);
		Assert.Equal(new Vector2(40, 35), t.control.Location.Position);
		Assert.Equal(new Vector2(50, 40), t.Coord);
		TacticalZone z = new TacticalZone(1, MainPos.D, TacticPos.DL, Box());
		// The zone's box sits over the same area, x from 40 to 60; both edges count as outside and
		// only 45 is inside, so neighbouring zones never share a point.
		z.control.Location = new Point(40, 35);
		foreach (float x in new float[] { 40, 45, 60 })
		{
			Assert.Equal(x == 45, t.InZone(x, 40));
			Assert.Equal(x == 45, z.InZone(new Vector2(x, 40)));
		}
		PlayerTactics pt = new PlayerTactics();
		t.ApplyToTacticsData(pt);
		// DL gives the left wing and left foot, and coord is the world position converted from the
		// editor coordinate.
		Assert.Equal(new object[] { 2, MainPos.D, TacticPos.DL, Wings.left, Foots.L, t.Coord, t.WorldCoord }, new object[] { pt.areaLevel, pt.mainPosition, pt.position, pt.wing, pt.shotFoot, pt.editorCoord, pt.coord });
		Assert.Equal(TacticsEditor.EditorToWorldPos(t.Coord), pt.coord);
		t.position = TacticPos.MR;
		t.ApplyToTacticsData(pt);
		Assert.Equal(new object[] { Wings.right, Foots.R }, new object[] { pt.wing, pt.shotFoot });
		t.position = TacticPos.AMC;
		t.ApplyToTacticsData(pt);
		Assert.Equal(new object[] { Wings.middle, Foots.B }, new object[] { pt.wing, pt.shotFoot });
	}

	[Fact]
	public void ApplyToTacticsData_SidesAndBandsByDistanceFromTheMiddleLine_KeepingTheIndexFrom32On()
	{
		TacticalPoint t = new TacticalPoint(Box());
		// world y (left positive), side, circle index (9: left as it was)
		object[] cases = { 0f, Wings.middle, 3, 2f, Wings.middle, 3, 2.5f, Wings.left, 2, -5f, Wings.right, 4, 8f, Wings.left, 1, -15f, Wings.right, 5,
			16f, Wings.left, 0, -31f, Wings.right, 6, 32f, Wings.left, 9, -40f, Wings.right, 9 };
		// From the cases: y 2 is still middle with index 3 but 2.5 is left with 2; the index falls
		// toward 0 on the left (16) and rises toward 6 on the right (-31), and from 32 the side is
		// still set but the preset index is kept.
		for (int i = 0; i < cases.Length; i += 3)
		{
			t.Coord = TacticsEditor.WorldToEditorPos(new Vector2(10, (float)cases[i]));
			// Presetting the index to 9 shows when ApplyToTacticsData leaves it alone.
			PlayerTactics pt = new PlayerTactics { circleIndex = 9 };
			t.ApplyToTacticsData(pt);
			Assert.Equal(new object[] { cases[i + 1], cases[i + 2] }, new object[] { pt.circleSide, pt.circleIndex });
		}
	}
}
