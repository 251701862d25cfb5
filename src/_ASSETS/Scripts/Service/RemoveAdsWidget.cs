/*
 * Shows either a remove-ads button or an ads-removed view, and sells the remove-ads product
 * through PaymentManager. Awake registers the product only while ads are still on. The purchase
 * callback persists the flag and swaps the view.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class RemoveAdsWidget :  UIElement {

	public GameObject removeAdsButton;
	public GameObject adsRemovedView;

	public const string REMOVE_ADS_PRODUCT_ID = "com.talvarel.offroad.remove_ads";

	void Awake() {
		setAdRemovedInterface(false);

		if (AdsController.isRemoved) {
			setAdRemovedInterface(true);
		} else {
			// Registered in Awake so it is in the registry before PaymentManager's Start builds
			// the store, for objects loaded in the same scene.
			PaymentManager.ProductInfo product = new PaymentManager.ProductInfo(REMOVE_ADS_PRODUCT_ID, ProductType.NonConsumable,  productPurchased);
			PaymentManager.registerProduct(product);
		}
	}

	public override void notifyClickOnButton (string clickedGameObjectName){
		if (clickedGameObjectName == "RemoveAdsButton") {
			SoundEffects.instance.playSound(SoundEffects.instance.buttonClick);
			NativeController.trackEvent("ad_remove_clicked");
			PaymentManager.BuyProductID(REMOVE_ADS_PRODUCT_ID);

		}
	}

	public void productPurchased() {
		NativeController.trackEvent("ad_remove_purchased");
		AdsController.isRemoved = true;
		setAdRemovedInterface(true);
		AndroidMessage.Create("Purchase Completed", "Enjoy driving without ads!");
	}

	void setAdRemovedInterface(bool isRemoved) {
		removeAdsButton.SetActive(!isRemoved);
		adsRemovedView.SetActive(isRemoved);
	}
}
