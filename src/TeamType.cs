/// <summary>
/// Kind of team: all, club or national; a club org sends the groups screen's back to main menu tab
/// 0.
/// </summary>
public enum TeamType
{
	all,
	club,
	national
}
