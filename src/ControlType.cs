/// <summary>
/// Two ways a player or side can be controlled: by the user or automatically.
/// </summary>
public enum ControlType
{
	user,
	automatic
}
