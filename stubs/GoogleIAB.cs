// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager). There is no store
// here: init prints, and every purchase answers unpaid by raising purchaseFailedEvent.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleIAB {
	public static void init(string publicKey) {
		Debug.Log("GoogleIAB.init");
	}

	public static void purchaseProduct(string sku) {
		Debug.Log("GoogleIAB.purchaseProduct " + sku);
		GoogleIABManager.purchaseFailed("unpaid: " + sku);
	}
}

public class GoogleIABManager {
	/// <summary>
	/// Only purchaseFailedEvent is raised here; the real plug-in answers init with
	/// billingSupportedEvent or billingNotSupportedEvent.
	/// </summary>
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void purchaseFailed(string error) {
		if (purchaseFailedEvent != null) purchaseFailedEvent(error);
	}
}

public class GooglePurchase {
	public string productId;
}

public class GoogleSkuInfo {
	public string productId;
}
