/*
 * Drives the sticker and patch pickers and FSCMainScript's share tools by sending the messages
 * their buttons would send, then checks positions, shown sprites, loaded levels and console lines.
 * The constructor builds every object those scripts look up by name, so each test starts from one
 * scene and adds its picker or FSCMainScript on top. Picker<T> and Share create their component
 * before the test first runs the player, because the start-up work the assertions depend on
 * happens during that run.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Jobs 17 to 23: the sticker scene, the sticker and patch pickers, and FSCMainScript's capture,
// Facebook share, eating mask and banner.
public class DecorTests : GameTest {
	/// <summary>
	/// The StickerScene's object, kept so tests can send it button messages directly instead of
	/// tapping.
	/// </summary>
	GameObject scene;

	public DecorTests() {
		Add<Camera>("Main Camera");
		Add<ParticleSystem>("stars");
		Add<AudioSource>("Sparkles");
		Add<BgSoundController>("bgSound");
		Add<AudioSource>("EatSound");
		// These sprites must exist before StickerScene is added, since the scripts find, hide or
		// move them by name; each shows the sprite of its own name, which the Shows checks compare
		// against.
		foreach (string name in new[] { "ind", "foot1", "button", "next", "home", "restart", "capture", "tools2", "patch1", "patch2", "buttons", "congo" }) Spr(name, 5, 5);
		Obj("patchObj");
		Obj("DepthMask");
		scene = Add<StickerScene>("scene").gameObject;
	}

	/// <summary>
	/// Type.GetField without binding flags finds only public fields, so collection and sortOrder
	/// must stay public on each picker type; if either is renamed, GetField returns null and
	/// SetValue throws before the test starts.
	/// </summary>
	static T Picker<T>() where T : MonoBehaviour {
		T picker = Add<T>("picker");
		typeof(T).GetField("collection").SetValue(picker, new tk2dSpriteCollectionData());
		typeof(T).GetField("sortOrder").SetValue(picker, 40);
		return picker;
	}

	static FSCMainScript Share() {
		FSCMainScript share = Add<FSCMainScript>("share");
		// Running 0.1 s lets FSCMainScript finish its start-up before the test checks Instance or
		// the ads lines.
		Player.Run(0.1f);
		return share;
	}

	[Fact]
	public void StickerSceneShowsTheFootOpensThePickerAndItsButtonsLoadLevels() {
		GameManager.Instance.moldSelected = 2;
		StickerDialogScene picker = Picker<StickerDialogScene>();
		Player.Run(0.1f);
		// Because moldSelected is 2 before the first run, the scene swaps foot1 to the foot2
		// sprite.
		Assert.True(Shows(Sprite("foot1"), "foot2"));
		scene.SendMessage("onBtn");
		Player.Run(0.1f);
		// onBtn fills the picker with 17 item children.
		Assert.Equal(17, picker.transform.childCount);
		scene.SendMessage("onNext");
		Player.Run(0.6f);
		Assert.Null(GameObject.Find("button"));
		Assert.Null(GameObject.Find("next"));
		// After onNext and 0.6 s the tool buttons are gone and home, restart and capture have all
		// reached x = -3.5.
		foreach (string name in new[] { "home", "restart", "capture" }) Assert.Equal(-3.5f, GameObject.Find(name).transform.position.x);
		scene.SendMessage("btnEvent", 1);
		Player.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		// btnEvent with 1 loads level 1 and removes the background music object.
		Assert.Null(GameObject.Find("bgSound"));
	}

	[Fact]
	public void TappingAStickerAddsItDraggableWithSparklesAndClosesThePicker() {
		StickerDialogScene picker = Picker<StickerDialogScene>();
		scene.SendMessage("onBtn");
		Player.Run(0.1f);
		// Layout check: item14 must sit at (1.6293, -1.1967) within Near's 0.001 tolerance.
		Near(1.6292669f, -1.1966773f, GameObject.Find("item14").transform.position);
		// The scene's button stays hidden while the picker is open and only returns once a sticker
		// is chosen.
		Assert.Null(GameObject.Find("button"));
		Tap(GameObject.Find("item7"));
		Player.Run(0.1f);
		Assert.Equal(0, picker.transform.childCount);
		Assert.NotNull(GameObject.Find("button"));
		Assert.True(GameObject.Find("stars").particleSystem.isPlaying && GameObject.Find("Sparkles").audio.isPlaying);
		tk2dSprite sticker = Sprite("stck");
		Assert.True(Shows(sticker, "item7"));
		// The new sticker is drawn at order 16 under a parent named after the chosen item.
		Assert.Equal(16, sticker.SortingOrder);
		Assert.Equal("item7", sticker.transform.parent.name);
		// DragTo moves in ten steps and Release follows, so the sticker must stay where it was
		// dropped at (1, 1).
		DragTo(sticker.gameObject, 1, 1);
		Player.Release();
		Near(1, 1, sticker.transform.position);
	}

	[Fact]
	public void StickerPickerCrossClosesItWithoutASticker() {
		StickerDialogScene picker = Picker<StickerDialogScene>();
		scene.SendMessage("onBtn");
		Player.Run(0.1f);
		Tap(GameObject.Find("crossDialog"));
		Player.Run(0.1f);
		Assert.Equal(0, picker.transform.childCount);
		// The cross empties the picker and no stck sticker is created.
		Assert.Null(GameObject.Find("stck"));
	}

	[Fact]
	public void ChoosingAPatchPaintsItAndBringsTheToolbarBack() {
		DressupDialogScene picker = Picker<DressupDialogScene>();
		Player.Run(0.1f);
		// isPatch2 is set first so the assertion after the tap can show that choosing a patch
		// clears it.
		GameManager.Instance.isPatch2 = true;
		scene.SendMessage("onPatch", 2);
		Player.Run(0.1f);
		Assert.Null(GameObject.Find("tools2"));
		Assert.Equal(17, picker.transform.childCount);
		// Layout check on the patch item 15_03.
		Near(3.329267f, -4.066773f, GameObject.Find("15_03").transform.position);
		Tap(GameObject.Find("4_03"));
		Player.Run(0.1f);
		tk2dSprite patch = Sprite("patch2");
		Assert.True(Shows(patch, "4_03"));
		Assert.False(GameManager.Instance.isPatch2);
		// The star particles jump to the painted patch.
		Assert.Equal(patch.transform.position, GameObject.Find("stars").transform.position);
		Assert.Equal(0, picker.transform.childCount);
		Assert.NotNull(GameObject.Find("tools2"));
		// Choosing a patch tags patchObj with "1".
		Assert.Equal("1", GameObject.Find("patchObj").tag);
	}

	[Fact]
	public void PatchPickerCrossClosesWithoutPainting() {
		DressupDialogScene picker = Picker<DressupDialogScene>();
		Player.Run(0.1f);
		scene.SendMessage("onPatch", 1);
		Player.Run(0.1f);
		Tap(GameObject.Find("crossDialog"));
		Player.Run(0.1f);
		Assert.Equal(0, picker.transform.childCount);
		// Closing with the cross leaves patch1 showing its own sprite.
		Assert.True(Shows(Sprite("patch1"), "patch1"));
		Assert.NotNull(GameObject.Find("tools2"));
	}

	[Fact]
	public void CaptureWritesTheScreenshotAndThePhonesAnswerSavesIt() {
		// Deleting the file first makes the PNG check read a screenshot written by this run, not
		// one left by an earlier test.
		string file = Path.Combine(Application.persistentDataPath, "screenshot.png");
		File.Delete(file);
		FSCMainScript share = Share();
		Assert.Same(share, FSCMainScript.Instance);
		share.CaptureButtonUp();
		// The toolbar hides while the capture is in progress.
		Assert.Null(GameObject.Find("buttons"));
		Assert.Contains("NativeHelper.showProgressDialog()", log.ToString());
		// A PNG file always begins with the bytes 137, 80, 78, 71, so this checks that a real PNG
		// was written.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(file)[0..4]);
		// Only after the screenShotCapture message does the toolbar return and the save and toast
		// lines appear.
		share.gameObject.SendMessage("screenShotCapture");
		Assert.NotNull(GameObject.Find("buttons"));
		Assert.Contains("NativeHelper.savePhoto(" + Application.persistentDataPath + ")", log.ToString());
		Assert.Contains("NativeHelper.showToast(Wallpaper personalized successfully !)", log.ToString());
	}

	[Fact]
	public void CaptureDoesNothingWhileADialogIsVisible() {
		FSCMainScript share = Share();
		// With isDialogVisible set, the capture is ignored: the toolbar stays and no progress
		// dialog is requested.
		GameManager.Instance.isDialogVisible = true;
		share.CaptureButtonUp();
		Assert.NotNull(GameObject.Find("buttons"));
		Assert.DoesNotContain("showProgressDialog", log.ToString());
	}

	[Fact]
	public void FacebookSignsInPostsTheScreenshotAndLogsOut() {
		FSCMainScript share = Share();
		share.FacebookButtonUp();
		Assert.Contains("NativeHelper.isNetworkOnline()", log.ToString());
		// CallFBInit is sent by hand after the network check; within 0.1 s the photo is posted, a
		// toast shown and the session logged out.
		share.gameObject.SendMessage("CallFBInit");
		Player.Run(0.1f);
		Assert.Contains("Success Response:\nPOST me/photos: image, message", log.ToString());
		Assert.Contains("NativeHelper.showToast(Photo posted successfully !)", log.ToString());
		Assert.False(FB.IsLoggedIn);
		Assert.NotNull(GameObject.Find("buttons"));
	}

	[Fact]
	public void FailedSignInBringsTheToolbarBack() {
		FSCMainScript share = Share();
		// disableButtons hides the toolbar first, so the test can see a failed LoginCallback, here
		// an empty FBResult, bring it back without posting.
		share.disableButtons();
		share.gameObject.SendMessage("LoginCallback", new FBResult());
		Assert.NotNull(GameObject.Find("buttons"));
		Assert.DoesNotContain("me/photos", log.ToString());
	}

	[Fact]
	public void EatingLeavesAMaskOnlyInsideTheArea() {
		FSCMainScript share = Share();
		// (3, 0) lies outside the eating area, so no DepthMask copy is made and EatSound stays
		// silent; Unity names instantiated copies with a "(Clone)" suffix.
		share.AddMask(3, 0);
		Assert.Null(GameObject.Find("DepthMask(Clone)"));
		Assert.False(GameObject.Find("EatSound").audio.isPlaying);
		share.AddMask(0.5f, -1);
		Assert.Equal(new Vector3(0.5f, -1), GameObject.Find("DepthMask(Clone)").transform.position);
		Assert.True(GameObject.Find("EatSound").audio.isPlaying);
	}

	[Fact]
	public void BannerSlidesInAndOutAndCaptureWorksAgain() {
		// isDialogVisible is set before each banner so the test can see the banner keep it set
		// while shown and clear it once gone.
		foreach (string banner in new[] { "onInjection", "onInjection2" }) {
			GameManager.Instance.isDialogVisible = true;
			Share().gameObject.SendMessage(banner);
			Player.Run(0.7f);
			// After 0.7 s the banner is centred at x = 0; three seconds later it is back at x =
			// -5.
			Assert.Equal(0, GameObject.Find("congo").transform.position.x);
			Assert.True(GameManager.Instance.isDialogVisible);
			Player.Run(3);
			Assert.Equal(-5, GameObject.Find("congo").transform.position.x);
			Assert.False(GameManager.Instance.isDialogVisible);
		}
	}

	[Fact]
	public void ChartboostShowsOnlyWhileAdsAreOn() {
		// Once ads are removed no ShowChartboost line appears; the Reset and DeleteAll that follow
		// give a fresh launch with ads on, where it does.
		GameManager.removeads();
		Share();
		Assert.DoesNotContain("ShowChartboost", log.ToString());
		Player.Reset();
		PlayerPrefs.DeleteAll();
		Share();
		Assert.Contains("AdsHandler.ShowChartboost", log.ToString());
	}
}
