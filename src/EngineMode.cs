/// <summary>
/// The engine mode; d3 makes Game.is3D true, and any other value makes the game 2D.
/// </summary>
public enum EngineMode
{
	d2,
	d3
}
