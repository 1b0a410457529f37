/// <summary>
/// Three states: dribble, offence and defence.
/// </summary>
public enum PointState
{
	dribble,
	offence,
	defence
}
