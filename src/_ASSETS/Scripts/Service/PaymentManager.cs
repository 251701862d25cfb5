/*
 * Runs in-app purchases through Unity IAP, using a static registry of products, each with an
 * action to run on purchase. Other scripts register products first. Start then builds the store
 * configuration from whatever is registered and begins initialization. OnInitialized stores the
 * controller that BuyProductID needs. Completed purchases come back through ProcessPurchase, which
 * runs the matching action, and failures come back through OnPurchaseFailed. The store state is
 * static, so once it is initialized, later instances skip setup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class PaymentManager : MonoBehaviour, IStoreListener {

	private static IStoreController storeController; 
	private static IExtensionProvider storeExtensionProvider;

	public class ProductInfo {
		public string id;
		public ProductType productType;
		
		public Action purchasedAction;

		public ProductInfo( string id, ProductType type, Action purchasedAction) {
			this.id = id;
			this.productType = type;
		
			this.purchasedAction = purchasedAction;
		}
	} 
	
	/// <summary>
	/// Keyed by product id, so registering the same id again replaces the earlier entry and its
	/// action.
	/// </summary>
	static Dictionary<string, ProductInfo> products = new Dictionary<string, ProductInfo>();

	public static void registerProduct(ProductInfo product) {

		products[product.id] = product;
	}

	void Start() {
		// If an earlier initialization failed, the controller is still null, so the next
		// instance's Start tries again.
		if (storeController == null){
			InitializePurchasing();
		}
	}

	public void InitializePurchasing() 
	{
		if (IsInitialized())
		{
			return;
		}
		
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
 

 		// Only products registered before this point reach the store; one registered later is
 		// unknown to it.
 		foreach (var item in products) {
 			builder.AddProduct(item.Key, item.Value.productType);
       	}
		
		UnityPurchasing.Initialize(this, builder);
	}
	
	
	private static bool IsInitialized()
	{
		// Both are set together in OnInitialized, so this is false until the store has replied
		// successfully.
		return storeController != null && storeExtensionProvider != null;
	}
 	
	
	public static void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			Product product = storeController.products.WithID(productId);
			
			if (product != null && product.availableToPurchase)
			{
				Debug.Log (String.Format("Purchasing product asychronously: '{0}'", product.definition.id)); 
				
				// Returns at once; the outcome arrives later through ProcessPurchase or
				// OnPurchaseFailed.
				storeController.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	public void RestorePurchases()
	{
		if (!IsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

	}
	
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");
		
		storeController = controller;
		storeExtensionProvider = extensions;
	}
	
	
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}
	
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{

		bool productHasNotBeenRecognized = false;
		String productId = args.purchasedProduct.definition.id;

 		// The flag turns true when an entry matches, and ordinal comparison means ids must match
 		// case for case.
 		foreach (var item in products) {
			if (String.Equals(productId, item.Key, StringComparison.Ordinal)) {
				Debug.Log(String.Format("ProcessPurchase: PASS. Product: '{0}'", productId));
				item.Value.purchasedAction();
				productHasNotBeenRecognized = true;
			}
		}

		if (!productHasNotBeenRecognized) {
			Debug.Log(String.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", productId));
		}

		                                  
		// Complete tells the store the transaction is finished, even for an unrecognized product,
		// so the store does not deliver it again.
		return PurchaseProcessingResult.Complete;
	}
	
	
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(String.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		AndroidMessage.Create("Purchase Failed", String.Format("Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
	
}
