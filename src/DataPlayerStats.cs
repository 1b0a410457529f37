/*
 * One player's saved season figures, kept in XML by id.
 */
using System.Xml.Serialization;

public class DataPlayerStats
{
	/// <summary>
	/// The player link is left out of XML, so a player has to be found again from id after loading.
	/// </summary>
	[XmlIgnore]
	public Player player;
	public int id;
	public int mac;
	public int asist;
	public int gol;
}
