/*
 * Runs the store screen, where buttons start Google Play purchases through
 * GoogleIAB.purchaseProduct with fixed product ids. OnEnable initializes billing and subscribes
 * this instance's handlers to the static GoogleIABManager events, and OnDisable removes the same
 * handlers. Unlocks are never granted by the buttons themselves. They happen only when
 * purchaseSucceededEvent or queryInventorySucceededEvent reports a matching product id, which is
 * passed on to Utils or GameManager. Back navigation reads GameManager.Instance.i_SceneNo, which
 * the screen that opened the store records, such as the main menu setting it to 1.
 */
using UnityEngine;

public class SSTouchScript : MonoBehaviour {
	GameObject bgSoundObject;
	// Use this for initialization
	void Start () {
		Debug.Log ("First");
		// i_SceneNo holds the scene that opened the store, so storeSound is destroyed only when
		// that scene is numbered above 1.
		if (GameManager.Instance.i_SceneNo > 1) {
						Destroy (GameObject.Find ("storeSound"));
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape))
			{
			}
		}
		
	}
	public void backButton()
	{
		Debug.Log("Back button called ..! ");
		// Returns to whichever scene last recorded itself in i_SceneNo, so coming from the main
		// menu (i_SceneNo = 1) loads scene 1.
		Application.LoadLevel(GameManager.Instance.i_SceneNo);
	}


	public void Buy_All_ButtonClick()
	{
		Debug.Log ("All Buy");
		// Only starts the purchase flow; the unlock runs later in purchaseSucceededEvent when the
		// plugin reports success.
		GoogleIAB.purchaseProduct ("scu_unlock_all");
		FlurryAgent.Instance.logEvent("All Unlock");
	}

	/// <summary>
	/// Static so other screens can call it without a store instance, but the result is handled by
	/// this class only while an enabled SSTouchScript has its handlers subscribed.
	/// </summary>
	public static void BuySecondLevel()
	{
		GoogleIAB.purchaseProduct ("cts_unlock_second_level");
		AdsHandler.Instance.LogEventGoogleAnalytic ("Second Shop Scene"); 
	}
	public  void BuyForthLevel()
	{
		GoogleIAB.purchaseProduct ("scu_unlock_forth_level");
		FlurryAgent.Instance.logEvent("Forth Shop Scene");
	}

	public void onRemoveAds()
	{
		GoogleIAB.purchaseProduct ("cts_removeads");
		AdsHandler.Instance.LogEventGoogleAnalytic ("removeAds"); 
	}

	public void onBackButton()
	{
		Application.LoadLevel (GameManager.Instance.i_SceneNo);
	}

	/// <summary>
	/// Pairs with OnDisable: each enable adds every handler once and each disable removes it, so
	/// the static events don't keep calling an instance that has been disabled or destroyed.
	/// </summary>
	void OnEnable()
	{
		Debug.Log ("OnEnable called..!");
		// First Pass the publicKey to the GooglePlayIAB also, Key from Google Play Console
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		// Listen for BillingSupported
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		
		// listen for BillingNotSupported
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		
		// listen for query inventory succeeded event
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		
		// listen for query inventory failed event
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		// listen for purchase succeeded event
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		
		// listen for purchase succeeded event (successful purchases pass through purchaseSucceededEvent and purchaseCompleteAwaitingVerificationEvent)
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		
		// listen for purchase failed event
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		
		// listen for consume purchase succeeded event
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		
		// listen for consume purchase failed event
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void OnDisable()
	{
		Debug.Log ("OnDisable called..!");
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	
	void billingSupportedEvent()
	{
		Debug.Log("**** billingSupportedEvent******");
	}
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "**** billingNotSupportedEvent**** " + error );
	}
	
	/// <summary>
	/// Each purchase the account already owns is sent through the same id-to-unlock chain as
	/// purchaseSucceededEvent, so owned items are unlocked again. For example, an owned
	/// cts_removeads calls GameManager.removeads(), and ids not in the chain are skipped.
	/// </summary>
	void queryInventorySucceededEvent( System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format("**** queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ));
		for(int pp=0;pp<purchases.Count;pp++) {
			Debug.Log("Sku name-->"+purchases[pp].productId);
			// Ids are matched exactly with string.Equals and must stay identical to the ids passed
			// to purchaseProduct above.
			if(purchases[pp].productId.Equals("scu_unlock_all"))
			{
				Utils.unlockAll();
			}
			else if(purchases[pp].productId.Equals("cts_unlock_second_level"))
			{
				GameManager.unlock2ndLevel();
			}
			else if(purchases[pp].productId.Equals("scu_unlock_forth_level"))
			{
				Utils.unlock4thLevel();
			}
			else if(purchases[pp].productId.Equals("cts_removeads"))
			{
				GameManager.removeads();
			}
		}
	}
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "**** queryInventoryFailedEvent: " + error );
	}
	
	/// <summary>
	/// Only logs; the unlock for the same purchase is applied in purchaseSucceededEvent.
	/// </summary>
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "**** purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "**** purchaseSucceededEvent: " + purchase );
		Debug.Log("Sku name-->"+purchase.productId);
		// A purchase carries one product id, so at most one branch runs per event.
		if(purchase.productId.Equals("scu_unlock_all"))
		{
			Utils.unlockAll();
		}
		else if(purchase.productId.Equals("cts_unlock_second_level"))
		{
			GameManager.unlock2ndLevel();
		}
		else if(purchase.productId.Equals("scu_unlock_forth_level"))
		{
			Utils.unlock4thLevel();
		}
		else if(purchase.productId.Equals("cts_removeads"))
		{
			GameManager.removeads();
		}
	}
	
	/// <summary>
	/// Only logs; no state changes, so the item stays locked and the button can start a new
	/// purchase.
	/// </summary>
	void purchaseFailedEvent( string error )
	{
		Debug.Log( "**** purchaseFailedEvent: " + error );
	}
	
	/// <summary>
	/// Only logs; no method in this class starts a consume.
	/// </summary>
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "**** consumePurchaseSucceededEvent: " + purchase );
	}
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "**** consumePurchaseFailedEvent: " + error );
	}
}
