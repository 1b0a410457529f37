/// <summary>
/// Hair colours, cast from a number in the squad data.
/// </summary>
public enum HairColor
{
	black,
	Brown,
	light,
	white,
	yellow
}
