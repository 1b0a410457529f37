/*
 * Places the game camera for the view chosen in Settings.cameraView. Awake stores the instance in
 * a static field so other code can reach it. Start applies the view once, and Setup is public so
 * it can be called again after the setting changes.
 */
using UnityEngine;

/// <summary>
/// Oyun kamerasını seçili görünüme (yakın, geniş, tepe) yerleştirir.
/// </summary>
public class CameraController : MonoBehaviour
{
	public static CameraController current;

	void Awake()
	{
		current = this;
	}

	void Start()
	{
		Setup();
	}

	/// <summary>
	/// Only near and wide have their own branch. Top, and any other value, takes the last branch,
	/// which puts the camera high above the pitch centre looking straight down.
	/// </summary>
	public void Setup()
	{
		if (Settings.cameraView == CameraView.near)
		{
			transform.position = new Vector3(0, 12, -35);
			transform.forward = new Vector3(0, -0.33f, 0.94f);
		}
		else if (Settings.cameraView == CameraView.wide)
		{
			transform.position = new Vector3(0, 30, -65);
			transform.forward = new Vector3(0, -0.42f, 0.91f);
		}
		else
		{
			transform.position = new Vector3(0, 90, 0);
			transform.forward = new Vector3(0, -1, 0);
		}
	}
}
