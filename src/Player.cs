public class Player
{
	public int id;
	public PlayerData data;
	public TacticsEditorHandler tacticsHandler;
	public bool isSquad;
	public int squadId;
	public TacticalPoint point;

	// The point its marker stands on in the editor; before the editor has a marker for it, its squad point.
	public TacticalPoint GetTacticalPoint()
	{
		return tacticsHandler != null ? tacticsHandler.point : point;
	}
}
