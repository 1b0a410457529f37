/// <summary>
/// The four broad positions, each with its own colour in the formation editor.
/// </summary>
public enum MainPos
{
	G,
	D,
	M,
	F
}
