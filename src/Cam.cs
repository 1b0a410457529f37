using UnityEngine;

/// <summary>
/// Menü (taktik) ve oyun kameraları.
/// </summary>
public static class Cam
{
	public static Camera menu;
	public static Camera game;
}
