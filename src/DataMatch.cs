/*
 * One fixture between two teams, saved to XML by team ids only.
 */
using System.Xml.Serialization;

public class DataMatch
{
	/// <summary>
	/// XML skips these fields. GameData.Load sets them again from id1 and id2, and GameController
	/// treats team1 as the home side.
	/// </summary>
	[XmlIgnore] public DataTeam team1;
	[XmlIgnore] public DataTeam team2;
	
	public int id1;
	public int id2;
	public int week;
	public int score1;
	public int score2;
	public bool played;
}
