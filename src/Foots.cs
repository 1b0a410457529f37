/// <summary>
/// The foot values, parsed by name from the squad data text.
/// </summary>
public enum Foots
{
	B,
	L,
	R
}
