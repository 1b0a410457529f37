/*
 * Pairs a tactics zone's id and positions with its GUI control. Visibility and colour pass through
 * to the control, and InZone tests whether a point lies inside the control's rectangle.
 */
using UnityEngine;

public class TacticalZone
{
    public int id;
    public MainPos mainPosition;
    public TacticPos position;
    public BitControl control;

    public TacticalZone(int Id, MainPos MainPosition, TacticPos Position, BitControl Control) {
        id = Id;
        mainPosition = MainPosition;
        position = Position;
        control = Control;
    }

    public bool Visible {
        get{ return control.Visible; }
        set{ control.Visible = value; }
    }

    public Color Color
    {
        get { return control.Color; }
        set { control.SetColor(value); }
    }

    /// <summary>
    /// Bounds are exclusive, so a point on the edge counts as outside.
    /// </summary>
    public bool InZone(float x, float y)
    {
        Rect rect = control.Position;
        return (x > rect.xMin && y > rect.yMin && x < rect.xMax && y < rect.yMax);
    }

    public bool InZone(Vector2 v)
    {
        return InZone(v.x, v.y); 
    }

}
