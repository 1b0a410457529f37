using System;
using UnityEngine;
using Bitverse.Unity.Gui;

// A player's marker on the formation editor's area, with the player's name under it.
public class TacticsEditorHandler
{
	public BitControl control;
	public BitControl label;
	public TacticalPoint point;

	public Action<TacticsEditorHandler> OnHandlerSelect;
	public Action<TacticsEditorHandler> OnHandlerUnSelect;

	public TacticsEditorHandler(Player player)
	{
		control = BitControl.Create<BitButton>("marker " + player.data.per.number, TacticsEditor.areaControl);
		control.Size = new Size(30, 30);
		control.Text = player.data.per.number.ToString();
		control.SetColor(TacticsEditor.GetPosColor(player.data.per.mainPos));
		control.MouseDown += delegate { if (OnHandlerSelect != null) OnHandlerSelect(this); };
		control.MouseUp += delegate { if (OnHandlerUnSelect != null) OnHandlerUnSelect(this); };

		label = BitControl.Create<BitLabel>("label " + player.data.per.number, TacticsEditor.areaControl);
		label.Size = new Size(80, 16);
		label.Text = player.data.per.shortName;
	}

	// The marker's centre in area coordinates.
	public Vector2 Coord
	{
		get { return control.Position.center; }
		set { control.Location = new Point(value.x - control.Size.Width / 2, value.y - control.Size.Height / 2); }
	}

	// Stands on the point (or, with null, leaves the area), linking point and marker both ways.
	public void FocusPoint(TacticalPoint Point, bool anim)
	{
		if (point != null && point.handler == this)
			point.handler = null;

		point = Point;
		control.Visible = label.Visible = point != null;
		if (point == null)
			return;

		point.handler = this;
		Coord = point.Coord;
		UpdateLabelPosition();
	}

	public void UpdateLabelPosition()
	{
		label.Location = new Point(Coord.x - label.Size.Width / 2, control.Location.Y + control.Size.Height);
	}
}
