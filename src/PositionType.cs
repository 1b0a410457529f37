/// <summary>
/// Whether a position marker shows a shot or a goal; its name starts the marker's object name.
/// </summary>
public enum PositionType
{
	shot,
	goal
}
