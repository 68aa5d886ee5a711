/*
 * Plays the launch path: Launch builds the splash object with LockInApps and Splash plus the music
 * object, and Menu starts the menu's sprites at (-6, -6) so their slide-in can be measured.
 * Player.Reset without PlayerPrefs.DeleteAll keeps saved preferences, which is how these tests
 * model a later launch of the same install. SavedStateTests checks PlayerPrefsX defaults and
 * GameManager.loaddefaults directly.
 */
using UnityEngine;
using Xunit;

// Jobs 1 to 4: splash, first-launch locks, background music, main menu.
public class StartTests : GameTest {

	static void Launch() {
		GameObject splash = Obj("splash");
		splash.AddComponent<LockInApps>();
		splash.AddComponent<Splash>();
		GameObject bgSound = Obj("bgSound");
		bgSound.AddComponent<AudioSource>();
		bgSound.AddComponent<BgSoundController>();
	}

	static MainMenu Menu() {
		Add<Camera>("Main Camera");
		foreach (string name in new[] { "foam", "crazy", "surgery", "toe", "play", "moreFun", "store", "RatingDialog" }) Spr(name, -6, -6);
		return Add<MainMenu>("menu");
	}

	[Fact]
	public void SplashCountsTheLaunchAndLoadsTheMenuAfterThreeSeconds() {
		Launch();
		Player.Run(2.9f);
		// The launch counter is already 1 at 2.9 s, and level 1 loads between 2.9 and 3.1 s.
		Assert.Equal(1, PlayerPrefs.GetInt("rating_dialog"));
		Assert.Equal(0, Application.loadedLevel);
		Player.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
		Player.Reset();
		Launch();
		Player.Run(0.1f);
		// Preferences survive Reset, so the second launch counts 2.
		Assert.Equal(2, PlayerPrefs.GetInt("rating_dialog"));
	}

	[Fact]
	public void FirstLaunchLocksAndLaterLaunchesKeepWhatWasBought() {
		Launch();
		Player.Run(0.1f);
		// First launch: fun 5 open, funs 6 and 10 and the three purchase flags locked.
		Assert.False(PlayerPrefsX.GetBool("CHECK_FUN_5_LOCKED"));
		Assert.True(PlayerPrefsX.GetBool("CHECK_FUN_6_LOCKED") && PlayerPrefsX.GetBool("CHECK_FUN_10_LOCKED"));
		Assert.True(PlayerPrefsX.GetBool("seconed_level_lock") && PlayerPrefsX.GetBool("forth_level_lock") && PlayerPrefsX.GetBool("removeads"));
		GameManager.unlock2ndLevel();
		GameManager.removeads();
		Player.Reset();
		Launch();
		Player.Run(0.1f);
		// A relaunch keeps the bought flags cleared instead of locking them again.
		Assert.False(PlayerPrefsX.GetBool("seconed_level_lock") || PlayerPrefsX.GetBool("removeads"));
		Assert.True(PlayerPrefsX.GetBool("CHECK_FUN_6_LOCKED"));
	}

	[Fact]
	public void MusicLivesThroughLevelLoadsAndASecondOneGoes() {
		Launch();
		GameObject music = GameObject.Find("bgSound");
		Player.Run(3.1f);
		Assert.Null(GameObject.Find("splash"));
		Assert.True(music == GameObject.Find("bgSound"));
		GameObject second = Obj("bgSound");
		second.AddComponent<BgSoundController>();
		Player.Run(0.1f);
		// The second BgSoundController's object is destroyed within 0.1 s; Unity's equality and
		// bool conversion treat a destroyed object as null, which both checks rely on.
		Assert.True(second == null);
		Assert.True(music);
	}

	[Fact]
	public void MenuSlidesItsWordsAndButtonsInAndPlayLoadsLevelTwo() {
		Menu();
		Player.Run(5);
		// After 5 s each word and button has reached its resting place, and foam is drawn at order
		// 20.
		Assert.Equal(1.75f, GameObject.Find("crazy").transform.position.x);
		Assert.Equal(2.07f, GameObject.Find("surgery").transform.position.x);
		Assert.Equal(1.78f, GameObject.Find("toe").transform.position.x);
		Assert.Equal(-1.29f, GameObject.Find("play").transform.position.y);
		Assert.Equal(2.83f, GameObject.Find("moreFun").transform.position.x);
		Assert.Equal(2.83f, GameObject.Find("store").transform.position.x);
		Assert.Equal(20, GameObject.Find("foam").renderer.sortingOrder);
		GameObject.Find("menu").SendMessage("btnEvents", 2);
		Player.Run(0.1f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void RatingDialogComesInOnEveryThirdLaunch() {
		PlayerPrefs.SetInt("rating_dialog", 2);
		Menu();
		Player.Run(3);
		// A counter of 2 leaves the dialog at its start x = -6; a counter of 3 slides it in to
		// -0.1140528.
		Assert.Equal(-6, GameObject.Find("RatingDialog").transform.position.x);
		Player.Reset();
		PlayerPrefs.SetInt("rating_dialog", 3);
		Menu();
		Player.Run(3);
		Assert.Equal(-0.1140528f, GameObject.Find("RatingDialog").transform.position.x);
	}

	[Fact]
	public void MenuShowsTheInterstitialWhileAdsAreOnAndHidesTheBannerOnceTheyAreRemoved() {
		Menu();
		Player.Run(0.1f);
		Assert.Contains("ShowAdmobInterstitial", log.ToString());
		Assert.DoesNotContain("HideAdmob", log.ToString());
		GameManager.removeads();
		Player.Run(0.5f);
		// Two pieces from Split means HideAdmob was logged exactly once within 0.5 s of removeads.
		Assert.Equal(2, log.ToString().Split("HideAdmob").Length);
	}

	[Fact]
	public void MoreFunOpensTheMoreGamesAdAndBackAsksToExit() {
		MainMenu menu = Menu();
		Player.Run(0.1f);
		menu.gameObject.SendMessage("btnEvents", 1);
		Assert.Contains("AdsHandler.LoadPlumMoreFun", log.ToString());
		Player.Key(KeyCode.Escape);
		// Escape asks through a native alert that calls back exitGame on MainMenu; the game quits
		// only on "yes", and no level is loaded.
		Assert.Contains("NativeHelper.showAlert(exitGame, MainMenu, Are you sure you want to exit ?)", log.ToString());
		Assert.False(Player.quit);
		menu.gameObject.SendMessage("exitGame", "yes");
		Assert.True(Player.quit);
		Assert.Equal(0, Application.loadedLevel);
	}
}

// Job 33: the saved flags and GameManager's helpers.
public class SavedStateTests : GameTest {

	[Fact]
	public void BoolsTakeTheirDefaultOnlyWhenMissing() {
		Assert.False(PlayerPrefsX.GetBool("removeads"));
		Assert.True(PlayerPrefsX.GetBool("removeads", true));
		GameManager.removeads();
		Assert.False(PlayerPrefsX.GetBool("removeads", true));
		GameManager.unlock2ndLevel();
		// SetBool true overrides a default of false, just as a missing key takes whichever default
		// is given.
		Assert.False(PlayerPrefsX.GetBool("seconed_level_lock", true));
		PlayerPrefsX.SetBool("seconed_level_lock", true);
		Assert.True(PlayerPrefsX.GetBool("seconed_level_lock", false));
	}

	[Fact]
	public void LoadDefaultsResetsOnlyTheHandBrush() {
		GameManager.Instance.handBrushDone = true;
		GameManager.Instance.brushDone = true;
		GameManager.Instance.loaddefaults();
		// loaddefaults clears handBrushDone but leaves brushDone set.
		Assert.False(GameManager.Instance.handBrushDone);
		Assert.True(GameManager.Instance.brushDone);
	}
}
