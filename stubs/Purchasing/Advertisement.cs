// Stands in for Unity Ads: no ads are supported here, so nothing is shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return false; } }

		public static void Show(string placementId) { }
	}
}
