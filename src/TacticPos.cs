/// <summary>
/// Positions ordered from Fake and goalkeeper through defence and midfield to forwards; GetPosColor
/// relies on this order through its &lt;= checks.
/// </summary>
public enum TacticPos
{
	Fake,
	GK,
	DL,
	DC,
	DR,
	DMC,
	ML,
	MC,
	MR,
	AMC,
	FL,
	FC,
	FR
}
