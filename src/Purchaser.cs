/*
 * Handles in-app purchase of the single non-consumable "noads" product through Unity IAP. Start
 * initializes the store, and the controller and extensions are kept in static fields.
 * OnInitialized marks the product owned when a receipt exists and refreshes the shop menu.
 * BuyProduct shows a loading screen and starts the purchase. ProcessPurchase or OnPurchaseFailed
 * then hides it and clears _purchasing. Ownership is recorded as ShopData.current.product_noads =
 * 1 and saved.
 */
using System;

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Advertisements;

public class Purchaser : MonoBehaviour, IStoreListener
{
	public static string product_noads = "noads";
	//-------------------
	
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;
	public static Purchaser current;
	
	public static IStoreController store
	{
		get { return m_StoreController; }
	}
	
	//-------------------
	
	private static bool _purchasing;
	
	//-------------------
	
	public static void InitializePurchasing()
	{
		if (IsInitialized()) { return; }
		
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		
		builder.AddProduct(product_noads, ProductType.NonConsumable);
		
		// current must already be set by Awake, since it receives the store callbacks.
		// Initialization is asynchronous, and its result arrives through OnInitialized or
		// OnInitializeFailed.
		UnityPurchasing.Initialize(current, builder);
	}

	// check if initialized
	public static bool IsInitialized() {
		// Both must be present; they are set together in OnInitialized.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}
	
	void Awake()
	{
		current = this;
		// ShopData is loaded in Awake, before Start initializes the store, so OnInitialized can
		// write to ShopData.current.
		ShopData.Load();
	}

	void Start()
	{
		// INITIALIZE
		if(!IsInitialized()) { InitializePurchasing(); }
	}
	
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		Debug.Log("Purchaser Initialized > PASS");
		
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		
		Product p = m_StoreController.products.WithID(product_noads);
		
		// A receipt on startup restores ownership without a new purchase.
		if(p != null && p.hasReceipt)
		{
			ShopData.current.product_noads = 1;
		}
		
		ShopData.Save();
		Menu_Shop.current.UpdateButtons();
		Menu_Shop.current.UpdatePrices();
	}
	
	
	public void OnInitializeFailed(InitializationFailureReason error) {
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}
	
	public void BuyNoAds()
	{
		BuyProduct(product_noads);
	}
	
	private void StartPurchasing()
	{
		_purchasing = true;
	}
	
	private void EndPurchasing()
	{
		_purchasing = false;
	}

	void BuyProduct(string productId)
	{
		StartPurchasing();
		Loading.Show("Loading..", 1, null, false);
		
		// Initialization is asynchronous, so the check below passes only if the store had already
		// finished initializing; otherwise the connection failure dialog is shown.
		if(!IsInitialized()) { InitializePurchasing(); }
		
		if(IsInitialized())
		{
			Product p = m_StoreController.products.WithID(productId);
			
			// The loading screen stays up until ProcessPurchase or OnPurchaseFailed hides it.
			if(p != null && p.availableToPurchase)
			{
				m_StoreController.InitiatePurchase(p);
			}
			else if(p != null && p.hasReceipt && productId == product_noads)
			{
				ShopData.current.product_noads = 1;
				ShopData.Save();
				
				Loading.Hide();
				Menu_Shop.current.UpdateButtons();
				Menu_Shop.current.UpdatePrices();
				
				EndPurchasing();
			}
			else
			{
				Loading.Hide();
				Dialog.Show("FAIL. Not purchasing product, either is not found or is not available for purchase");
				EndPurchasing();
			}
		}
		else
		{
			Loading.Hide();
			Dialog.Show("FAIL! Check internet connection and After try again!");
			EndPurchasing();
		}
	}
	
	
	//  
	// --- IStoreListener
	//

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		Loading.Hide();
		
		if(String.Equals(args.purchasedProduct.definition.id, product_noads, StringComparison.Ordinal))
		{
			ShopData.current.product_noads = 1;
			ShopData.Save();
			
			Menu_Shop.current.UpdateButtons();
			Menu_Shop.current.UpdatePrices();
			
			Dialog.Show("Purchase Completed");
		}
		else
		{
			Dialog.Show("Purchase Failed > Unrecognized product");
		}
		
		EndPurchasing();
		// Complete tells Unity IAP the purchase is fully handled, including an unrecognized
		// product.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Loading.Hide();
		// The failure dialog appears only while a purchase started by BuyProduct is pending.
		if(_purchasing) { Dialog.Show("Purchase Failed > " + failureReason); }
		EndPurchasing();
	}
}
