/// <summary>
/// Whether a player got injured in a match, which GameSystem.Finish turns into weeks out.
/// </summary>
public enum DisabilityState
{
	none,
	injured
}
