/*
 * Runs the shop screen, which sells a single no-ads product. The buy button is enabled only while
 * ShopData.current.product_noads is 0. The price label shows the store's localized price once
 * Purchaser is initialized and "- - - " before that.
 */
using UnityEngine;
using Bitverse.Unity.Gui;
using UnityEngine.Purchasing;


public class Menu_Shop : BaseGUIMenu
{
	public static Menu_Shop current;


	public BitControl btn_buyNoAds;
	public BitControl text_noAdsPrice;



	protected override void OnAwake()
	{
		current = this;
		Close();
	}



	protected override void OnStart()
	{
		btn_buyNoAds.MouseClick += new MouseClickEventHandler (BuyNoAds_Click);
	}



	protected override void OnShow()
	{
		NavBar.Show(this, NavButton.next, "back", "next");
		UpdateButtons();
		UpdatePrices();
	}


	public override void OnNextClick()
	{
		// The showMenu flag is cleared and saved only if it is still set, which avoids a redundant
		// save.
		if (ShopData.current.showMenu) {
			ShopData.current.showMenu = false;
			ShopData.Save ();
		}
		Menu.Show (Menu_Ana.current);
	}




        
	private void BuyNoAds_Click(object sender, MouseEventArgs e)
	{
		// This repeats the Enabled rule, so a click after the purchase does nothing.
		if (ShopData.current.product_noads == 0) {
			Purchaser.current.BuyNoAds ();
		} 
	}


	public void UpdateButtons()
	{
		btn_buyNoAds.Enabled = ShopData.current.product_noads == 0;
	}


	public void UpdatePrices()
	{
		string txt = "- - - ";
		if (Purchaser.IsInitialized()) {
			Product p = Purchaser.store.products.WithID (Purchaser.product_noads);
			if (p != null) {
				// This produces text such as "0.99 USD".
				txt = p.metadata.localizedPrice + " " + p.metadata.isoCurrencyCode;
			}
		}
		text_noAdsPrice.Text = txt;
	}
}
