/// <summary>
/// Which navigation buttons the nav bar shows: back, next or both.
/// </summary>
public enum NavButton
{
	back,
	next,
	backNext
}
