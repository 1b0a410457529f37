/// <summary>
/// Topun son vuruşunun bilgisi.
/// </summary>
public class ShotInfo
{
	public ShotType lastShotType;
}
