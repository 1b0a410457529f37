using System.Collections.Generic;

/// <summary>
/// Maçtaki bir takım: verisi, hücum yönü, sahadaki ve oyundan çıkan oyuncuları ve istatistikleri.
/// </summary>
public class BaseTeam
{
	public DataTeam data;
	public GD direction;
	public GameSystem system;
	public BaseBall ball;
	public List<BasePlayer> friends = new List<BasePlayer>();
	public List<BasePlayer> exitPlayers = new List<BasePlayer>();
	public TeamStats stats;

	public BaseTeam(DataTeam Data, GD Direction, GameSystem System, BaseBall Ball)
	{
		data = Data;
		direction = Direction;
		system = System;
		ball = Ball;
		stats = new TeamStats(this);
	}

	public bool isBallOwnerOur
	{
		get { return !ball.isUnowned && ball.owner != null && ball.owner.team == this; }
	}
}
