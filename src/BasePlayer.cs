using UnityEngine;

/// <summary>
/// Maçtaki bir oyuncu: verisi, takımı, taktiği, maç istatistikleri ve analizi.
/// </summary>
public class BasePlayer : MonoBehaviour
{
	public ModelPlayer model;

	[HideInInspector]
	public Player info;
	[HideInInspector]
	public BaseTeam team;
	[HideInInspector]
	public BaseBall ball;
	[HideInInspector]
	public PlayerStats stats;
	[HideInInspector]
	public AnalysisManager analysis;
	[HideInInspector]
	public PlayerTactics tactic;
	[HideInInspector]
	public ZoneInfo rivalZone;
	[HideInInspector]
	public bool isBallDribbling;

	public PlayerData data
	{
		get { return info.data; }
	}

	public Vector2 position2d
	{
		get { return new Vector2(transform.position.x, transform.position.z); }
	}

	/// <summary>
	/// Oyuncuyu takımına ve taktik noktasına yerleştirir; sağa hücum eden takımın noktaları 180 derece döner.
	/// </summary>
	public void Setup(Player p, TacticalPoint point, BaseTeam Team)
	{
		info = p;
		team = Team;
		ball = Team.ball;
		stats = new PlayerStats(this);
		analysis = new AnalysisManager(this, 1f);
		tactic = new PlayerTactics();
		point.ApplyToTacticsData(tactic);

		if (team.direction == GD.right)
			tactic.RotateCoord(180, Vector2.zero);

		rivalZone = new ZoneInfo(new Vector2(team.direction == GD.right ? -52.5f : 52.5f, 0));
		transform.position = new Vector3(tactic.coord.x, 0, tactic.coord.y);

		if (model != null)
			model.Load(p, team.data);
	}

	public bool isMainPos(MainPos pos)
	{
		return tactic.mainPosition == pos;
	}

	public bool isTacticPos(TacticPos pos)
	{
		return tactic.position == pos;
	}

	/// <summary>
	/// Gollerin dakikaları, penaltı (P) ve kendi kalesine (OG) işaretli: "12', 67' P".
	/// </summary>
	public object GetGoals()
	{
		string res = string.Empty;

		foreach (PositionInfo g in stats.goals)
			res += (res == string.Empty ? "" : ", ") + g.minute + "'" + (g.info == string.Empty ? "" : " " + g.info);

		return res;
	}
}
