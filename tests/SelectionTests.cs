/*
 * Covers foot selection, toe selection and the store by sending the scenes' button messages and
 * raising billing events through GameTest.Raise. A purchase request alone only logs an unpaid
 * purchaseFailedEvent line, so unlocking is tested by raising purchaseSucceededEvent or
 * queryInventorySucceededEvent with purchases built by Bought. Each helper builds its scene from
 * the objects the script looks up by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs 5 to 7: foot selection, toe selection and the store.
public class SelectionTests : GameTest {

	/// <summary>
	/// The store object is added because the feet scene starts its purchases through SSTouchScript.
	/// </summary>
	static GameObject FootScene() {
		Obj("lock");
		Add<AudioSource>("bgSound");
		Add<SSTouchScript>("store");
		return Add<FootSelection>("feet").gameObject;
	}

	/// <summary>
	/// i_SceneNo is set before the first run, since what back loads and whether storeSound survives
	/// both follow it.
	/// </summary>
	static GameObject Store(int sceneNo) {
		GameManager.Instance.i_SceneNo = sceneNo;
		Add<AudioSource>("storeSound");
		GameObject store = Add<SSTouchScript>("store").gameObject;
		Player.Run(0.1f);
		return store;
	}

	static GooglePurchase Bought(string product) {
		return new GooglePurchase { productId = product };
	}

	[Fact]
	public void FirstFootLoadsTheSurgery() {
		// The second foot starts locked, yet the first foot still loads.
		PlayerPrefsX.SetBool("seconed_level_lock", true);
		GameObject feet = FootScene();
		Player.Run(0.1f);
		Assert.NotNull(GameObject.Find("lock"));
		feet.SendMessage("btnEvents", 1);
		Player.Run(0.1f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1, GameManager.Instance.moldSelected);
	}

	[Fact]
	public void LockedSecondFootStartsAPurchaseAndOpensOnceItIsBought() {
		PlayerPrefsX.SetBool("seconed_level_lock", true);
		GameObject feet = FootScene();
		Player.Run(0.1f);
		feet.SendMessage("btnEvents", 2);
		Player.Run(0.1f);
		// The unpaid answer loads nothing and leaves the lock, though moldSelected has already
		// become 2.
		Assert.Contains("purchaseFailedEvent: unpaid: cts_unlock_second_level", log.ToString());
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("lock"));
		Assert.Equal(2, GameManager.Instance.moldSelected);
		// A succeeded event for the same product removes the lock, after which the second foot
		// loads level 3.
		Raise("purchaseSucceededEvent", Bought("cts_unlock_second_level"));
		Player.Run(0.1f);
		Assert.Null(GameObject.Find("lock"));
		feet.SendMessage("btnEvents", 2);
		Player.Run(0.1f);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void BoughtSecondFootHidesTheLockAtStartAndAdsFollowTheFlag() {
		GameManager.unlock2ndLevel();
		GameManager.removeads();
		FootScene();
		Player.Run(1 / 30f);
		Assert.Null(GameObject.Find("lock"));
		// With everything bought and ads removed nothing throws and no interstitial is requested;
		// the Reset and DeleteAll that follow give a fresh install where both are.
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.DoesNotContain("Interstitial", log.ToString());
		Player.Reset();
		PlayerPrefs.DeleteAll();
		FootScene();
		Player.Run(1 / 30f);
		Assert.Contains("AdsHandler.InitializeAdmobInterstitial", log.ToString());
		Assert.Contains("AdsController.showLeadboltInterstitialManually", log.ToString());
	}

	[Fact]
	public void BackFromTheFeetStopsTheMusicAndGoesToTheMenu() {
		FootScene();
		Player.Run(0.1f);
		Player.Key(KeyCode.Escape);
		Assert.Null(GameObject.Find("bgSound"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ToesOfTheSecondFootArePinkSlideInAndEachLoadsItsLevel() {
		GameManager.Instance.moldSelected = 2;
		for (int i = 1; i <= 5; i++) Spr("toe" + i, i, 5);
		GameObject toes = Add<ToeSelection>("toes").gameObject;
		// Two seconds lets the toes slide from y = 5 to between -1.149495 for toe1 and 1.062233
		// for toe5.
		Player.Run(2);
		Assert.True(Shows(Sprite("toe3"), "screen_2_img_ pink character3"));
		Assert.Equal(-1.149495f, GameObject.Find("toe1").transform.position.y);
		Assert.Equal(1.062233f, GameObject.Find("toe5").transform.position.y);
		toes.SendMessage("btnEvents", 4);
		Player.Run(0.1f);
		// btnEvents 4 records toe 4 as selectedFun and loads level 7.
		Assert.Equal(4, GameManager.Instance.selectedFun);
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void BackFromTheToesGoesToTheFeet() {
		for (int i = 1; i <= 5; i++) Spr("toe" + i);
		Add<ToeSelection>("toes");
		Player.Run(0.1f);
		// With moldSelected at its default the toes keep their own sprites instead of the pink
		// set.
		Assert.False(Shows(Sprite("toe1"), "screen_2_img_ pink character1"));
		Player.Key(KeyCode.Escape);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void EachBuyButtonAsksForItsProductAndAnUnpaidAnswerUnlocksNothing() {
		PlayerPrefsX.SetBool("forth_level_lock", true);
		GameObject store = Store(1);
		foreach (string button in new[] { "Buy_All_ButtonClick", "BuyForthLevel", "onRemoveAds" }) store.SendMessage(button);
		SSTouchScript.BuySecondLevel();
		foreach (string product in new[] { "scu_unlock_all", "scu_unlock_forth_level", "cts_removeads", "cts_unlock_second_level" }) {
			Assert.Contains("purchaseFailedEvent: unpaid: " + product, log.ToString());
		}
		Assert.Contains("FlurryAgent.logEvent All Unlock", log.ToString());
		Assert.Contains("FlurryAgent.logEvent Forth Shop Scene", log.ToString());
		Assert.Contains("LogEventGoogleAnalytic removeAds", log.ToString());
		Assert.Contains("LogEventGoogleAnalytic Second Shop Scene", log.ToString());
		// The HasKey checks show that an unpaid answer writes no flag and leaves forth_level_lock
		// as it was.
		Assert.True(PlayerPrefsX.GetBool("forth_level_lock"));
		Assert.False(PlayerPrefs.HasKey("seconed_level_lock") || PlayerPrefs.HasKey("removeads") || PlayerPrefs.HasKey("CHECK_FUN_6_LOCKED"));
	}

	[Fact]
	public void APurchaseThatSucceedsUnlocksWhatItBought() {
		Store(1);
		// GetBool with a default of true returns false only once a flag is written as false, so
		// each step shows a purchase clears just its own flags: unlock all clears funs 6 to 10 and
		// the second level.
		Raise("purchaseSucceededEvent", Bought("scu_unlock_forth_level"));
		Assert.False(PlayerPrefsX.GetBool("forth_level_lock", true));
		Assert.True(PlayerPrefsX.GetBool("removeads", true));
		Raise("purchaseSucceededEvent", Bought("cts_removeads"));
		Assert.False(PlayerPrefsX.GetBool("removeads", true));
		Assert.True(PlayerPrefsX.GetBool("CHECK_FUN_6_LOCKED", true));
		Raise("purchaseSucceededEvent", Bought("scu_unlock_all"));
		for (int i = 6; i <= 10; i++) Assert.False(PlayerPrefsX.GetBool("CHECK_FUN_" + i + "_LOCKED", true));
		Assert.False(PlayerPrefsX.GetBool("seconed_level_lock", true));
	}

	[Fact]
	public void AnInventoryAnswerRestoresOnlyWhatWasBought() {
		Store(1);
		List<GoogleSkuInfo> onSale = new List<GoogleSkuInfo>();
		foreach (string product in new[] { "scu_unlock_all", "cts_unlock_second_level", "scu_unlock_forth_level", "cts_removeads" }) onSale.Add(new GoogleSkuInfo { productId = product });
		// Only cts_unlock_second_level is among the purchases, so only its flag is written
		// although four products are on sale.
		Raise("queryInventorySucceededEvent", new List<GooglePurchase> { Bought("cts_unlock_second_level") }, onSale);
		Assert.False(PlayerPrefsX.GetBool("seconed_level_lock", true));
		Assert.False(PlayerPrefs.HasKey("forth_level_lock") || PlayerPrefs.HasKey("removeads") || PlayerPrefs.HasKey("CHECK_FUN_6_LOCKED"));
	}

	[Fact]
	public void BackReturnsToTheSceneThatOpenedTheStore() {
		Store(1);
		// Opened from scene 1 the store keeps storeSound; opened from scene 3 it removes it.
		Assert.NotNull(GameObject.Find("storeSound"));
		Player.Reset();
		GameObject store = Store(3);
		Assert.Null(GameObject.Find("storeSound"));
		// backButton and onBackButton both return to the level held in i_SceneNo: 3, then 2.
		store.SendMessage("backButton");
		Player.Run(0.1f);
		Assert.Equal(3, Application.loadedLevel);
		Player.Reset();
		Store(2).SendMessage("onBackButton");
		Player.Run(0.1f);
		Assert.Equal(2, Application.loadedLevel);
	}
}
