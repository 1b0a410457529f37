/*
 * Serializable pair linking a pointId with a playerId.
 */
using UnityEngine;

[System.Serializable]
public class SquadData
{
	public int pointId;
	public int playerId;
}
