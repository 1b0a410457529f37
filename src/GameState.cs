/// <summary>
/// The match states; GameSystem.Loop stops the clock at HalfTime, ExtraTime and FullTime.
/// </summary>
public enum GameState
{
	Centre,
	Play,
	Goal,
	GoalPosition,
	Offside,
	Penalty,
	CornerPosition,
	FreekickPosition,
	HalfTime,
	ExtraTime,
	FullTime
}
