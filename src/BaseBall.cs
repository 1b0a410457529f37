/*
 * Keeps the ball's owner, speeds and last shot. Its ground position is world x and z as a Vector2,
 * with height taken from y, and Distance measures on that ground plane.
 */
using UnityEngine;

/// <summary>
/// Top: sahibi, hızı, yüksekliği ve son vuruşu.
/// </summary>
public class BaseBall : MonoBehaviour
{
	public BasePlayer owner;
	public bool isUnowned = true;
	public float speed;
	public float speedNetwork;
	public ShotInfo shotInf = new ShotInfo();

	public Vector2 position2d
	{
		get { return new Vector2(transform.position.x, transform.position.z); }
	}

	public float height
	{
		get { return transform.position.y; }
	}

	public float Distance(Vector2 point)
	{
		return Vector2.Distance(position2d, point);
	}
}
