/// <summary>
/// The team formations; DataManager.CreateTactics starts every team on x_4_4_2.
/// </summary>
public enum Formation
{
	x_4_5_1,
	x_4_4_2,
	x_4_3_3,
	x_3_5_2,
	x_3_4_3
}
