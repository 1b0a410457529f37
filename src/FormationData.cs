/*
 * Serializable holder that pairs a Formation with an array of SquadData entries.
 */
using UnityEngine;

[System.Serializable]
public class FormationData
{
	public Formation formation;
	public SquadData[] squad;
}
