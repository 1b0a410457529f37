using System;
using System.Globalization;

/// <summary>
/// Oyun ayarları: kontrol, kamera, motor ve maç saatinin hızı (gerçek saniyede oyun saniyesi, MATCH_SPEED).
/// </summary>
public class Settings
{
	public static Settings current = new Settings();
	public static ControlType control = ControlType.user;
	public static CameraView cameraView = CameraView.near;
	public static float timeScale = float.Parse(Environment.GetEnvironmentVariable("MATCH_SPEED") ?? "60", CultureInfo.InvariantCulture);

	public EngineMode engine = EngineMode.d3;
}
