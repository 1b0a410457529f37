/// <summary>
/// Tournament stages in play order; the knockout screen indexes its round names by these values.
/// </summary>
public enum Phase
{
	playoff1,
	playoff2,
	groups,
	roundOf16,
	quarterFinals,
	semiFinals,
	final
}
