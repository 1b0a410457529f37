/*
 * Shows a player's short name and score centred on their tactical point; StartMoving drops it to
 * the parent's bottom edge and Update slides it up at the given speed until it reaches the point.
 */
using Bitverse.Unity.Gui;
using UnityEngine;

/// <summary>
/// Oyuncu analizinde oyuncunun taktik noktasında adı ve puanı; StartMoving ile alanın altından yerine kayar.
/// </summary>
public class PlayerScoreMarker : MonoBehaviour
{
	public BitControl control;

	private Point _target;

	private float _speed;

	public bool visible
	{
		set
		{
			control.Visible = value;
		}
	}

	public void Initialize(BasePlayer p, TacticalPoint point, bool show)
	{
		control.FindControl("adi").Text = p.data.per.shortName;
		control.FindControl("puan").Text = p.stats.scoreAsText;
		_target = new Point(point.Coord.x - control.Size.Width / 2, point.Coord.y - control.Size.Height / 2);
		control.Location = _target;
		visible = show;
	}

	public void StartMoving(float speed)
	{
		_speed = speed;
		control.Location = new Point(_target.X, control.Parent.Size.Height);
	}

	private void Update()
	{
		if (_speed > 0)
		{
			// Max stops it on the target: at 200 per second and 0.05 s per frame it rises 10 per
			// frame and lands exactly on the target Y.
			control.Location = new Point(_target.X, System.Math.Max(_target.Y, control.Location.Y - _speed * Time.deltaTime));
			if (control.Location.Y == _target.Y)
			{
				// Speed 0 ends the slide, so Update does nothing more.
				_speed = 0;
			}
		}
	}
}
