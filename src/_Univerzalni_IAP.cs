/*
 * Wraps Unity IAP for one non-consumable id. Start configures and initializes the store, and
 * OnInitialized keeps the controller and extensions that the buy and restore calls need. The
 * store's answers reach TheGame by SendMessage.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// On "_Univerzalni_IAP": buys and restores the non-consumable product named in the scene. A
/// purchase the store confirms calls Kupljena on _gameControl ("TheGame"), a failed one Ponistena.
/// </summary>
public class _Univerzalni_IAP : MonoBehaviour, IStoreListener {

	/// <summary>
	/// Must be set before Start runs, which registers it; ProcessPurchase ignores other ids.
	/// </summary>
	public string kProductIDNonConsumable;

	IStoreController controller;
	IExtensionProvider extensions;

	void Start () {
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct (kProductIDNonConsumable, ProductType.NonConsumable);
		UnityPurchasing.Initialize (this, builder);
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		this.controller = controller;
		this.extensions = extensions;
	}

	public void BuyNonConsumable () {
		// Null until the store calls OnInitialized, so an earlier call only logs.
		if (controller == null) {
			Debug.Log ("BuyNonConsumable FAIL. Not initialized.");
			return;
		}
		controller.InitiatePurchase (kProductIDNonConsumable);
	}

	public void RestorePurchases () {
		if (extensions == null) {
			Debug.Log ("RestorePurchases FAIL. Not initialized.");
			return;
		}
		// Restored purchases arrive through ProcessPurchase; this callback only logs the result.
		extensions.GetExtension<IGooglePlayStoreExtensions> ().RestoreTransactions ((bool result) => {
			Debug.Log ("RestorePurchases: " + result);
		});
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args) {
		if (args.purchasedProduct.definition.id == kProductIDNonConsumable) {
			Debug.Log ("ProcessPurchase: PASS. Product: " + args.purchasedProduct.definition.id);
			GameObject.Find ("TheGame").SendMessage ("Kupljena");
		}
		// Complete is returned for every id, so the store treats each purchase as finished.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason) {
		Debug.Log ("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
		GameObject.Find ("TheGame").SendMessage ("Ponistena");
	}
}
