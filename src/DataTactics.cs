/*
 * A team's formation, player order and tactical points; points stays null until SetupPoints runs.
 */
using System.Collections.Generic;

public class DataTactics
{
	public Formation formation;
	public List<int> playerIdList;
	public List<TacticalPoint> points;

	public void SetupPoints()
	{
		points = Tactics.GetFormationPoints(formation);
	}
}
