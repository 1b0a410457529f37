/// <summary>
/// A team's row in a table. AddMatch records one result, with 3 points for a win and 1 for a draw,
/// and num is the rank set by GroupManager.UpdateStats.
/// </summary>
public class DataMatchStats
{
	public DataTeam team;
	public int num;
	public int played;
	public int won;
	public int drawn;
	public int lost;
	public int goalsFor;
	public int goalsAgainst;
	public int points;
	
	public void AddMatch(int scored, int conceded)
	{
		played++;
		goalsFor += scored;
		goalsAgainst += conceded;
		
		if(scored > conceded) { won++; points += 3; }
		else if(scored == conceded) { drawn++; points++; }
		else { lost++; }
	}
}
