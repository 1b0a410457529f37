/// <summary>
/// The camera placements that CameraController.Setup picks from, with top as its fallback branch.
/// </summary>
public enum CameraView
{
	near,
	wide,
	top
}
