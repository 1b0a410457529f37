/*
 * Plays a "video" ad through Unity Ads, but only while the shop's product_noads value is 0.
 */
using UnityEngine.Advertisements;

public static class Ads
{
	public static void ShowNextVideo()
	{
		if(ShopData.current.product_noads == 0) { Advertisement.Show("video"); }
	}
}
