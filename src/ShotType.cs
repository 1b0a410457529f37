/// <summary>
/// Kind of the ball's last shot: none or a shot at goal.
/// </summary>
public enum ShotType
{
	none,
	goalShot
}
