/// <summary>
/// A player's card in one match; GameSystem.Finish counts yellowToRed as both a yellow and a red.
/// </summary>
public enum CardState
{
	none,
	yellow,
	yellowToRed,
	red
}
