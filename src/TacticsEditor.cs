using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

// The formation editor: the pitch area (own goal at the bottom) with the tactical points and a marker per player.
// Pitch (world) coordinates are metres from the centre spot: x toward the rival goal, y to the left.
public static class TacticsEditor
{
	public const float scale = 4, pitchLength = 105, pitchWidth = 68;
	public static readonly Size areaSize = new Size(pitchWidth * scale, pitchLength * scale);

	public static BitControl areaControl;
	public static List<TacticalPoint> points = new List<TacticalPoint>();

	private static List<Vector2> _worldCoords = new List<Vector2>();
	private static List<TacticsEditorHandler> _handlers = new List<TacticsEditorHandler>();

	// The one table of points: id (= index), level (1 defence .. 5 offence), main position, position, world x, world y.
	static TacticsEditor()
	{
		P(1, MainPos.D, TacticPos.DL, -36, 28);		// 0
		P(1, MainPos.D, TacticPos.DR, -36, -28);	// 1
		P(2, MainPos.M, TacticPos.DMC, -25, 12);	// 2
		P(2, MainPos.M, TacticPos.DMC, -25, -12);	// 3
		P(5, MainPos.F, TacticPos.FC, 8, -8);		// 4 forvetIkili
		P(5, MainPos.F, TacticPos.FL, 18, 24);		// 5
		P(1, MainPos.D, TacticPos.DC, -36, -15);	// 6 stoperSag (back three)
		P(5, MainPos.F, TacticPos.FC, 18, 8);		// 7
		P(5, MainPos.F, TacticPos.FC, 8, 0);		// 8 santrafor, forvetIkili
		P(5, MainPos.F, TacticPos.FC, 18, -8);		// 9
		P(3, MainPos.M, TacticPos.MC, -13, -8);		// 10 oyunKurucu
		P(3, MainPos.M, TacticPos.MC, -13, 16);		// 11
		P(1, MainPos.G, TacticPos.GK, -48, 0);		// 12 kaleci
		P(3, MainPos.M, TacticPos.MC, -13, -16);	// 13
		P(4, MainPos.M, TacticPos.ML, -3, 24);		// 14
		P(1, MainPos.D, TacticPos.DL, -36, 22);		// 15 stoperSol (back four)
		P(4, MainPos.M, TacticPos.AMC, -3, 10);		// 16
		P(3, MainPos.M, TacticPos.MR, -13, -24);	// 17 sagAdaci
		P(4, MainPos.M, TacticPos.AMC, -3, -10);	// 18
		P(1, MainPos.D, TacticPos.DC, -36, 15);		// 19 stoperSol (back three)
		P(4, MainPos.M, TacticPos.MR, -3, -24);		// 20
		P(4, MainPos.M, TacticPos.AMC, -3, 0);		// 21 forvetGerisi
		P(4, MainPos.F, TacticPos.FL, 0, 30);		// 22
		P(5, MainPos.F, TacticPos.FL, 8, 24);		// 23
		P(5, MainPos.F, TacticPos.FR, 18, -24);		// 24
		P(1, MainPos.D, TacticPos.DR, -36, -22);	// 25 stoperSag (back four)
		P(5, MainPos.F, TacticPos.FR, 8, -24);		// 26 sagKanat
		P(3, MainPos.M, TacticPos.MC, -13, 8);		// 27 ceviriciOn
		P(4, MainPos.F, TacticPos.FR, 0, -30);		// 28
		P(1, MainPos.D, TacticPos.DC, -42, 0);		// 29
		P(1, MainPos.D, TacticPos.DC, -36, 0);		// 30 stoperMerkez (back three)
		P(2, MainPos.D, TacticPos.DL, -27, 28);		// 31
		P(2, MainPos.M, TacticPos.DMC, -22, -4);	// 32 ceviriciArkaOn (3-5-2)
		P(1, MainPos.D, TacticPos.DC, -36, 8);		// 33 liberoStopteri
		P(2, MainPos.D, TacticPos.DR, -27, -28);	// 34
		P(3, MainPos.M, TacticPos.ML, -13, 30);		// 35
		P(3, MainPos.M, TacticPos.MR, -13, -30);	// 36
		P(2, MainPos.M, TacticPos.DMC, -22, 4);		// 37 ceviriciArkaOn (4-3-3)
		P(2, MainPos.M, TacticPos.DMC, -26, 0);		// 38 merkezOnOrta
		P(1, MainPos.D, TacticPos.DC, -36, -8);		// 39 stoperMerkez (back four)
		P(5, MainPos.F, TacticPos.FC, 6, 14);		// 40 santrafor (with sagKanat)
		P(5, MainPos.F, TacticPos.FC, 26, 0);		// 41
		P(5, MainPos.F, TacticPos.FL, 26, 16);		// 42
		P(5, MainPos.F, TacticPos.FR, 26, -16);		// 43
		P(2, MainPos.M, TacticPos.ML, -19, 20);		// 44
		P(2, MainPos.M, TacticPos.MR, -19, -20);	// 45
		P(4, MainPos.M, TacticPos.AMC, 3, 18);		// 46
		P(3, MainPos.M, TacticPos.MC, -13, 0);		// 47 merkezOrta
		P(4, MainPos.M, TacticPos.AMC, 3, -18);		// 48
		P(5, MainPos.F, TacticPos.FC, 8, 8);		// 49 forvetIkili
		P(4, MainPos.M, TacticPos.AMC, 3, 0);		// 50
		P(3, MainPos.M, TacticPos.ML, -13, 24);		// 51 solAdaci
		P(2, MainPos.M, TacticPos.MR, -21, -26);	// 52 sagOrta
		P(2, MainPos.M, TacticPos.ML, -21, 26);		// 53 solOrta
	}

	private static void P(int level, MainPos mainPosition, TacticPos position, float x, float y)
	{
		TacticalPoint p = new TacticalPoint(null);
		p.id = points.Count;
		p.level = level;
		p.mainPosition = mainPosition;
		p.position = position;
		points.Add(p);
		_worldCoords.Add(new Vector2(x, y));
	}

	// Builds the point controls on a scene's area (controls die with the scene, the points stay) and the players' markers.
	public static void Initialize(BitControl area)
	{
		areaControl = area;
		area.Size = areaSize;

		foreach (TacticalPoint p in points)
		{
			p.control = BitControl.Create<BitControl>("point " + p.id, area);
			p.control.Size = new Size(12, 12);
			p.control.Visible = false;
			p.Coord = WorldToEditorPos(_worldCoords[p.id]);
		}

		if (User.players != null)
			LoadPlayerHandlers(User.players);
	}

	public static TacticalPoint GetPoint(int id)
	{
		return points[id];
	}

	public static TacticalPoint GetNearActivePoint(Vector2 coord)
	{
		TacticalPoint near = null;

		foreach (TacticalPoint p in points)
			if (p.handler != null && (near == null || Vector2.Distance(p.Coord, coord) < Vector2.Distance(near.Coord, coord)))
				near = p;

		return near;
	}

	public static Vector2 WorldToEditorPos(Vector2 pos)
	{
		return new Vector2(areaSize.Width / 2 - pos.y * scale, areaSize.Height / 2 - pos.x * scale);
	}

	public static Vector2 EditorToWorldPos(Vector2 pos)
	{
		return new Vector2((areaSize.Height / 2 - pos.y) / scale, (areaSize.Width / 2 - pos.x) / scale);
	}

	public static Color GetPosColor(MainPos pos)
	{
		switch (pos)
		{
			case MainPos.G: return Trans.MakeColor(230, 190, 0);
			case MainPos.D: return Trans.MakeColor(40, 110, 220);
			case MainPos.M: return Trans.MakeColor(40, 170, 60);
			default: return Trans.MakeColor(220, 50, 40);
		}
	}

	public static Color GetPosColor(TacticPos pos)
	{
		if (pos <= TacticPos.GK)
			return GetPosColor(MainPos.G);
		if (pos <= TacticPos.DR)
			return GetPosColor(MainPos.D);
		return GetPosColor(pos <= TacticPos.AMC ? MainPos.M : MainPos.F);
	}

	// A new marker per player, on the point the player's old marker stood on; old markers go.
	public static void LoadPlayerHandlers(List<Player> players)
	{
		foreach (TacticsEditorHandler h in _handlers)
		{
			Object.Destroy(h.control.gameObject);
			Object.Destroy(h.label.gameObject);
		}
		_handlers.Clear();

		foreach (TacticalPoint p in points)
			p.handler = null;

		foreach (Player pl in players)
		{
			TacticalPoint old = pl.tacticsHandler == null ? null : pl.tacticsHandler.point;
			pl.tacticsHandler = new TacticsEditorHandler(pl);
			pl.tacticsHandler.FocusPoint(old, false);
			_handlers.Add(pl.tacticsHandler);
		}
	}
}
