// Stand-in for the Google Play billing plug-in: a store where nothing is paid for, unless a test grants a product.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB {
	public static string publicKey { get; private set; }
	static readonly HashSet<string> owned = new HashSet<string>();

	static GoogleIAB() {
		EngineHost.WorldReset += () => {
			publicKey = null;
			owned.Clear();
		};
	}

	public static void init(string publicKey) {
		GoogleIAB.publicKey = publicKey;
		GoogleIABManager.RaiseBillingSupported();
	}

	public static void queryInventory(string[] skus) {
		if (publicKey == null) {
			GoogleIABManager.RaiseQueryInventoryFailed("billing not started");
			return;
		}
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
		foreach (string sku in skus) {
			if (owned.Contains(sku)) {
				purchases.Add(new GooglePurchase {productId = sku});
			}
			skuInfos.Add(new GoogleSkuInfo {productId = sku});
		}
		GoogleIABManager.RaiseQueryInventorySucceeded(purchases, skuInfos);
	}

	public static void consumeProduct(string sku) {
		if (owned.Remove(sku)) {
			GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase {productId = sku});
		} else {
			GoogleIABManager.RaiseConsumePurchaseFailed(sku + " is not owned");
		}
	}

	public static void GiveOwnedProductForTest(string sku) {
		owned.Add(sku);
	}
}

public static class GoogleIABManager {
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	static GoogleIABManager() {
		EngineHost.WorldReset += () => {
			billingSupportedEvent = null;
			billingNotSupportedEvent = null;
			queryInventorySucceededEvent = null;
			queryInventoryFailedEvent = null;
			purchaseSucceededEvent = null;
			purchaseFailedEvent = null;
			purchaseCompleteAwaitingVerificationEvent = null;
			consumePurchaseSucceededEvent = null;
			consumePurchaseFailedEvent = null;
		};
	}

	internal static void RaiseBillingSupported() {
		billingSupportedEvent?.Invoke();
	}

	internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		queryInventorySucceededEvent?.Invoke(purchases, skus);
	}

	internal static void RaiseQueryInventoryFailed(string error) {
		queryInventoryFailedEvent?.Invoke(error);
	}

	internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase) {
		consumePurchaseSucceededEvent?.Invoke(purchase);
	}

	internal static void RaiseConsumePurchaseFailed(string error) {
		consumePurchaseFailedEvent?.Invoke(error);
	}
}

public class GooglePurchase {
	public string productId;
}

public class GoogleSkuInfo {
	public string productId;
}
