using UnityEngine;

/// <summary>
/// Bir takımın alanı: kalesinin orta noktası.
/// </summary>
public class ZoneInfo
{
	public Vector2 goalCentre;

	public ZoneInfo(Vector2 GoalCentre)
	{
		goalCentre = GoalCentre;
	}
}
