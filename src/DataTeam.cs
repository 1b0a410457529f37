using UnityEngine;

/// <summary>
/// A team record from the teams table, with its uniform colours and textures loaded from Resources
/// by team id. DefineOrg chooses which pot value applies in the current competition.
/// </summary>
public class DataTeam
{
	public int id;
	public string ad;
	public int guc;
	public TeamType tur;
	public string ulke;
	public string bolge;
	public int torba;
	public int kupaTorba;		//pot in a cup
	/// <summary>
	/// Starts at 1, so the first uniform is the default.
	/// </summary>
	public int activeUniform = 1;
	public Color uniform1Color;
	public Color uniform2Color;
	
	public Texture logo { get { return DataFile.LoadResTexture("teams/" + id); } }
	public Texture uniform1Texture { get { return DataFile.LoadResTexture("uniforms/" + id + "_1"); } }
	public Texture uniform2Texture { get { return DataFile.LoadResTexture("uniforms/" + id + "_2"); } }
	
	public void DefineOrg(int num)
	{
		// Only num 2, a cup, uses the team's cup pot; any other value sets torba to 0. For
		// example, with kupaTorba 3, a league gives 0 and a cup gives 3.
		torba = (num == 2 ? kupaTorba : 0);
	}
}
