/// <summary>
/// Three values in declared order, so middle is 0, left 1 and right 2.
/// </summary>
public enum Wings
{
	middle,
	left,
	right
}
