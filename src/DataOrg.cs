/*
 * A competition record from the orgs table, with its flag and logo loaded from Resources.
 */
using UnityEngine;

public class DataOrg
{
	public int id;
	public int num;		//1: league, 2: cup
	public string ad;
	public string kod;
	public string bolge;
	public TeamType takim_tur;
	
	/// <summary>
	/// The flag is keyed by the region code, and the logo by kod.
	/// </summary>
	public Texture flag { get { return DataFile.LoadResTexture("flags/" + bolge); } }
	public Texture logo { get { return DataFile.LoadResTexture("orgs/" + kod); } }
}
