/*
 * Links a tactics-editor marker to its role data and converts between the control's top-left
 * location and its centre, in editor and world coordinates. ApplyToTacticsData copies the point
 * into a PlayerTactics entry. It derives wing and shot foot from the position, and a circle side
 * and index from the world coordinate.
 */
using UnityEngine;
using Bitverse.Unity.Gui;

public class TacticalPoint
{
    public int id;
    public int level;
    public MainPos mainPosition;
    public TacticPos position;
    public BitControl control;

    public TacticsEditorHandler handler;

    public TacticalPoint(BitControl Control)
    {
        control = Control;
    }

    public bool Visible
    {
        get { return control.Visible; }
        set { control.Visible = value; }
    }

    public Color Color
    {
        get { return control.Color; }
        set { control.SetColor(value); }
    }

    /// <summary>
    /// Coord is the control's centre, and setting it offsets by half the size: centre (50,40) on a
    /// 20x10 control places it at (40,35).
    /// </summary>
    public Vector2 Coord
    {
        get
        {
            Vector2 center;
            center.x = control.Position.x + control.Size.Width / 2;
            center.y = control.Position.y + control.Size.Height / 2;

            return center;
        }
        set
        {
            float x = value.x - control.Size.Width / 2;
            float y = value.y - control.Size.Height / 2;

            control.Location = new Point(x, y);
        }
    }

    public Vector2 RealCoord
    {
        get
        {
            return control.AbsolutePosition.center;
        }
    }

    /// <summary>
    /// Maps the centre through TacticsEditor.EditorToWorldPos, so it always follows Coord.
    /// </summary>
    public Vector2 WorldCoord
    {
        get { return TacticsEditor.EditorToWorldPos(Coord); }
    }

    /// <summary>
    /// Tests against Position rather than AbsolutePosition, so x and y are in the same space as
    /// Coord; the bounds are exclusive.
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

    public void ApplyToTacticsData(PlayerTactics tactic)
    {
        tactic.areaLevel = level;
        tactic.mainPosition = mainPosition;
        tactic.position = position;
        // SetCoord receives the world coordinate, while editorCoord keeps the editor centre.
        tactic.SetCoord(WorldCoord);
        tactic.editorCoord = Coord;

        // Default
        tactic.wing = Wings.middle;
        tactic.shotFoot = Foots.B;

        // Left positions get the left wing and left foot and right positions the right; every
        // other position keeps middle and B.
        switch (position)
        {
            case TacticPos.DL:
            case TacticPos.ML:
            case TacticPos.FL:
                tactic.wing = Wings.left;
                tactic.shotFoot = Foots.L;
                break;
            case TacticPos.DR:
            case TacticPos.MR:
            case TacticPos.FR:
                tactic.wing = Wings.right;
                tactic.shotFoot = Foots.R;
                break;
        }

        // Set Circle Values
        GD dir = Geom.PointDirection(tactic.coord, Vector2.zero, new Vector2(1, 0), 2f);

        if (Geom.isLeftDirection(dir))
            tactic.circleSide = Wings.left;
        else if (Geom.isRightDirection(dir))
            tactic.circleSide = Wings.right;
        else
            tactic.circleSide = Wings.middle;

        // Bands by vertical distance from the origin. A middle point under 4 gets 3, left or right
        // under 8 get 2 or 4, under 16 get 1 or 5, and under 32 get 0 or 6; a left point 10 away
        // gets 1. A middle point at 4 or more, or any point at 32 or more, leaves circleIndex
        // unchanged.
        float yDist = Geom.YDistance(Vector2.zero, tactic.coord);

        if (yDist < 4 && tactic.circleSide == Wings.middle)
            tactic.circleIndex = 3;
        else if (yDist < 8 && tactic.circleSide == Wings.left)
            tactic.circleIndex = 2;
        else if (yDist < 8 && tactic.circleSide == Wings.right)
            tactic.circleIndex = 4;
        else if (yDist < 16 && tactic.circleSide == Wings.left)
            tactic.circleIndex = 1;
        else if (yDist < 16 && tactic.circleSide == Wings.right)
            tactic.circleIndex = 5;
        else if (yDist < 32 && tactic.circleSide == Wings.left)
            tactic.circleIndex = 0;
        else if (yDist < 32 && tactic.circleSide == Wings.right)
            tactic.circleIndex = 6;
    }
}
