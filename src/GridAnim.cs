/// <summary>
/// Grid animation kinds; none is the only value.
/// </summary>
public enum GridAnim
{
	none
}
