/// <summary>
/// Oynanan maçın ortak durumu: maç, mod, sistem, denetleyici ve takımlar.
/// </summary>
public static class Game
{
	public static DataMatch match;
	public static GameMode mode;
	public static int gameCount;
	public static bool startGame;
	public static bool networkClient;
	public static GameSystem system;
	public static GameController controller;
	public static BaseTeam myTeam;
	public static BaseTeam rivalTeam;
	public static BaseTeam homeTeam;
	public static BaseTeam awayTeam;

	public static bool is3D
	{
		get { return Settings.current.engine == EngineMode.d3; }
	}

	public static bool is2D
	{
		get { return !is3D; }
	}

	/// <summary>
	/// Çok oyunculu maçta ağa istemci olarak bağlıyken true.
	/// </summary>
	public static bool IsClientMode()
	{
		return mode == GameMode.multiPlayer && networkClient;
	}

	public static void Pause()
	{
		system.paused = true;
	}

	public static void Resume()
	{
		system.paused = false;
	}
}
