/*
 * Stores derived positional values, such as goal distance, angle and area levels, for one player
 * or for a fixed spot. coord returns the attached player's live position2d when a player is set
 * and otherwise the stored point, so constructing with null makes the object describe point.
 */
using UnityEngine;

/// <summary>
/// Oyuncunun pozisyonunu tutar.
/// </summary>
public class PlayerPositionData
{
    private BasePlayer _player;
    public Wings wing;
    public Wings invWing;
    public WingSide wingSide;
    public WingSide invWingSide;
    
    public int areaLevel;
    public int wingLevel;
    public int menaceLevel;
    public float goalDist;
    public float goalXDist;
    public float goalYDist;
    public float goalAngle;
    public float invGoalXDist;
    public float invGoalAngle;

    public Vector2 point;
    public Vector2 goalDirection;

    public PlayerPositionData(BasePlayer Player)
    {
        _player = Player;
    }

    public BasePlayer player { get { return _player; } }
    public Vector2 coord
    {
        get
        {
            if (_player != null)
                return _player.position2d;

            return point;
        }
    }
}
