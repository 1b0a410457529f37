/// <summary>
/// Three skin colour options: white, dark and black.
/// </summary>
public enum SkinColor
{
	white,
	dark,
	black
}
