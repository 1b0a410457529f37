using UnityEngine;

/// <summary>
/// Loads a flag texture from Resources under flags/, keyed by a code string.
/// </summary>
public static class Country
{
	public static Texture GetFlag(string code)
	{
		return DataFile.LoadResTexture("flags/" + code);
	}
}
