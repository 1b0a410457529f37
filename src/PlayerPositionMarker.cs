/*
 * Places a named marker for a shot or goal on the editor area: Initialize converts the world shot
 * point to editor space, and the coord setter centres the control on it. The pass point is
 * converted the same way and kept in passPoint.
 */
using Bitverse.Unity.Gui;
using UnityEngine;

/// <summary>
/// Oyuncu analizinde bir şut ya da gol yeri (editör koordinatında, ortası coord), oyuncunun adı ve dakikasıyla.
/// </summary>
public class PlayerPositionMarker : MonoBehaviour
{
	public BitControl control;

	public BitControl playerName;

	public BitControl minutes;

	public Vector2 passPoint;

	public PositionType positionType;

	private Vector2 _coord;

	public Vector2 coord
	{
		get
		{
			return _coord;
		}
		set
		{
			_coord = value;
			// Location is the top-left corner, so half the size is subtracted: a 20x20 control at
			// (100, 50) goes to (90, 40).
			control.Location = new Point(value.x - control.Size.Width / 2, value.y - control.Size.Height / 2);
		}
	}

	public bool visible
	{
		get
		{
			return control.Visible;
		}
		set
		{
			control.Visible = value;
		}
	}

	public void Initialize(string name, PositionInfo pos, PositionType type)
	{
		positionType = type;
		playerName.Text = name;
		// Trim drops the trailing space when info is empty: minute 23 gives "23'".
		minutes.Text = (pos.minute + "' " + pos.info).Trim();
		coord = TacticsEditor.WorldToEditorPos(pos.shotPoint);
		passPoint = TacticsEditor.WorldToEditorPos(pos.passPoint);
		// The object is named by type and minute, e.g. "goal 23".
		gameObject.name = type + " " + pos.minute;
	}
}
