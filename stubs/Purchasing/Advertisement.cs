// Stands in for Unity Ads: there is no ad network here, so nothing is shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show(string placementId) { }
	}
}
