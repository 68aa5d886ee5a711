// Stand-in for the ads plug-ins (AdsHandler, AdsController: Admob, Chartboost, Leadbolt, more
// games and Google Analytics). No ad is shown here: each call prints a line. loadAndroidNative
// makes obj, the game's native Android helper.
using UnityEngine;

public class AdsHandler {
	static AdsHandler instance;
	public AndroidJavaObject obj;

	public static AdsHandler Instance {
		get {
			if (instance == null) instance = new AdsHandler();
			return instance;
		}
	}

	public void loadAndroidNative() {
		Debug.Log("AdsHandler.loadAndroidNative");
		obj = new AndroidJavaObject("NativeHelper");
	}

	public void ShowChartboost() { Debug.Log("AdsHandler.ShowChartboost"); }
	public void InitializeAdmobInterstitial() { Debug.Log("AdsHandler.InitializeAdmobInterstitial"); }
	public void ShowAdmobInterstitial() { Debug.Log("AdsHandler.ShowAdmobInterstitial"); }
	public void HideAdmob() { Debug.Log("AdsHandler.HideAdmob"); }
	public void LoadPlumMoreFun() { Debug.Log("AdsHandler.LoadPlumMoreFun"); }
	public void LogEventGoogleAnalytic(string eventName) { Debug.Log("AdsHandler.LogEventGoogleAnalytic " + eventName); }
}

public class AdsController {
	public static void showLeadboltAudioManually() { Debug.Log("AdsController.showLeadboltAudioManually"); }
	public static void showLeadboltInterstitialManually() { Debug.Log("AdsController.showLeadboltInterstitialManually"); }
}
