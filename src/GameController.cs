/*
 * Sets up the match scene from Game.match and then runs the match loop every frame. Awake
 * publishes the controller and both cameras through statics. Start creates the GameSystem, builds
 * the home and away teams from the user's and the rival's chosen players, and registers every
 * player and the ball with the system's recorder. Update then hands each frame to GameSystem.Loop.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maç sahnesinin başlangıcı: Game.match'ten iki takımı (team1 ev sahibi), oyuncularını, topu ve sistemi kurar;
/// her karede sistemi işletir.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController current;

	public ViewerController viewer;
	public BaseBall ball;
	public GameObject playerPrefab;
	public Camera menuCamera;
	public Camera gameCamera;

	void Awake()
	{
		current = this;
		Game.controller = this;
		Cam.menu = menuCamera;
		Cam.game = gameCamera;
	}

	void Start()
	{
		Game.system = new GameSystem();
		// The user is at home when team1 is the user's team. Home always attacks with GD.left and
		// away with GD.right.
		bool userHome = Game.match.team1.id == User.team.id;
		List<Player> users = User.GetAcePlayers();
		// The rival side is the first 11 ids in the rival's tactics, each looked up in
		// Rival.players. The lists must hold at least 11 entries, or GetRange throws.
		List<Player> rivals = Rival.tactics.playerIdList.GetRange(0, 11).ConvertAll(id => Rival.players.Find(x => x.id == id));
		List<TacticalPoint> userPoints = users.ConvertAll(x => x.GetTacticalPoint());
		List<TacticalPoint> rivalPoints = Rival.tactics.points.GetRange(0, 11);
		Game.homeTeam = CreateTeam(Game.match.team1, GD.left, userHome ? users : rivals, userHome ? userPoints : rivalPoints);
		Game.awayTeam = CreateTeam(Game.match.team2, GD.right, userHome ? rivals : users, userHome ? rivalPoints : userPoints);
		Game.myTeam = userHome ? Game.homeTeam : Game.awayTeam;
		Game.rivalTeam = userHome ? Game.awayTeam : Game.homeTeam;
		// The ball is registered after all the players, so replays move it together with them.
		Game.system.recorder.Add(ball.transform);

		viewer.ball = ball;
	}

	/// <summary>
	/// Kullanıcının takımı User'ın taktik noktası olan on bir oyuncusuyla, rakip Rival'in taktiğindeki ilk on bir oyuncuyla kurulur.
	/// </summary>
	private BaseTeam CreateTeam(DataTeam data, GD direction, List<Player> players, List<TacticalPoint> points)
	{
		// Game.system must already exist here, because the team keeps a reference to it and each
		// player is registered with its recorder.
		BaseTeam team = new BaseTeam(data, direction, Game.system, ball);

		// Player i is placed on point i, so points needs at least as many entries as players.
		for (int i = 0; i < players.Count; i++)
		{
			BasePlayer bp = ((GameObject)Instantiate(playerPrefab)).GetComponent<BasePlayer>();
			bp.Setup(players[i], points[i], team);
			team.friends.Add(bp);
			Game.system.recorder.Add(bp.transform);
		}

		return team;
	}

	void Update()
	{
		Game.system.Loop();
	}

	/// <summary>
	/// Leaves client mode by clearing the network flag and switching back to tournament mode.
	/// </summary>
	public void CloseNetwork()
	{
		Game.networkClient = false;
		Game.mode = GameMode.tournament;
	}
}
