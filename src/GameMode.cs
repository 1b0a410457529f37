/// <summary>
/// Tells a tournament match from a multiplayer one; Game.IsClientMode checks multiPlayer.
/// </summary>
public enum GameMode
{
	tournament,
	multiPlayer
}
