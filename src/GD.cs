/// <summary>
/// A side or direction. The home team is given left, and PointDirection returns none when a point
/// is near the line.
/// </summary>
public enum GD
{
	none,
	left,
	right
}
