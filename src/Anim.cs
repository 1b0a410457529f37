/// <summary>
/// Animation names; its one member is idle.
/// </summary>
public enum Anim
{
	idle
}
