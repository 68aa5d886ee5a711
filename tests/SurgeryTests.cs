/*
 * Drives the surgery scene through the test base class. The constructor builds every object the
 * scripts look up by name, wires the GamePlay1 fields and the cleaning tools, and runs play
 * briefly. Because xUnit makes a new instance per test, each test starts from that same fresh
 * scene. Small helpers compose into steps: Use drags a tool tip onto a target, Rub repeats drags
 * in place, and Clean combines both. FirstTools and SecondTools chain these steps in game order,
 * since the second tools only come out once the first tasks are done, and the tests assert on
 * positions, alphas, colliders, sounds and particles.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// Jobs 8 to 16: the surgery scene, GamePlay1 with the tools' Drag and DragAlphaDECMultiHalf, played
// the way a player plays it.
public class SurgeryTests : GameTest {
	GameObject game;

	// The scene's objects as the scripts look them up; "1" tags a step still to do. Each target has
	// its two corner objects around it, and each tool its rect child at its tip, 0.4 to the right.
	public SurgeryTests() {
		Add<Camera>("Main Camera");
		foreach (string sound in new[] { "xraySound", "Sparkles", "Ouch", "cutSound", "bellSound", "spraySound" }) Add<AudioSource>(sound);
		foreach (string particles in new[] { "male", "st", "st1", "stars", "bloodParticles" }) Add<ParticleSystem>(particles);
		Spr("foot");
		Obj("DepthMask");
		Spr("toolBox", -3.5f, -2.2f);
		// The four holder slots stand at x -3.3, with y 2.9 - 1.1i giving 1.8, 0.7, -0.4 and -1.5;
		// the tests compare tool holders against these slots.
		for (int i = 1; i <= 4; i++) Obj("tp" + i, -3.3f, 2.9f - 1.1f * i);
		Obj("xrayp1", -1.5f, -2.3f);
		Obj("xrayp2", 3.5f, 2.3f);
		// Targets sit at x = i - 2, so gem1 is at (-1, 1.5) with g1 at (-1.2, 1.3) and g11 at
		// (-0.8, 1.7).
		for (int i = 1; i <= 4; i++) Target("gem" + i, "g" + i, "g" + i + i, i - 2, 1.5f);
		for (int i = 1; i <= 3; i++) Target("nail" + i, "n" + i, "n" + i + i, i - 2, 0.5f);
		for (int i = 1; i <= 3; i++) Spr("dirt" + i, i - 2, -0.5f, "1");
		Target("dBlood1", "db1", "db11", -1, -1.5f);
		Target("dBlood2", "db2", "db22", 0, -1.5f);
		Target("injury", "pp1", "pp11", 1, -1.5f).AddComponent<tk2dSpriteAnimator>();
		Target("cut", "c1", "c11", 2, -0.5f);
		Spr("blood", 2, 0.5f, "1");
		GameObject tray = Spr("tray", 6.180494f, -1.5f).gameObject;
		// The three points are parented to the tray so they follow it when the tray slides in to x
		// 2.75 and back to 6.180494.
		foreach (GameObject point in new[] { Obj("traypoin1", 5.68f, -2), Obj("traypoin2", 6.68f, -1), Obj("placePoint", 6.18f, -1.5f) }) point.transform.parent = tray.transform;
		GameObject plate = Spr("xrayPlate").gameObject;
		plate.AddComponent<tk2dButton>();
		plate.AddComponent<BoxCollider>();
		Spr("bandageTb", -8, -1);

		// The game object must exist before any Cleaner call, because Cleaner points each
		// cleaner's targetObject at it.
		GamePlay1 play = Add<GamePlay1>("game");
		game = play.gameObject;
		play.xrayAdjusted = plate;
		play.cut2 = Spr("cut2", 2, -0.5f, "1").gameObject;
		play.cut2.AddComponent<tk2dSpriteAnimator>();
		play.xrayTool = Tool<Drag>("xray", "xrayTb");
		// The x-ray tool is tagged "1" like the targets, marking it as a step still to do.
		play.xrayTool.tag = "1";
		play.sterlizer = Tool<Drag>("sterlizer", "sterlizerTb");
		play.sterlizerRect = Tip("sterlizer");
		play.rectSpr = Tip(Tool<Drag>("twizer", "twizerTb").name).GetComponent<tk2dSprite>();
		Cleaner(Tool<DragAlphaDECMultiHalf>("cottonBud", "cottonBudTb"), "dirt1", "dirt2", "dirt3");
		play.dryBloodTool = Tool<Drag>("dryblood", "dryBloodTb");
		play.dryBloodToolRect = Tip("dryblood");
		play.pimplePin = Tool<Drag>("pimplePin", "pimplePinTb");
		play.pimplePinRect = Tip("pimplePin");
		Cleaner(Tool<DragAlphaDECMultiHalf>("cotton", "cottonTb"), "blood");
		play.stitchNeedle = Tool<Drag>("stitch", "stitchTb");
		play.stitchNeedleRect = Tip("stitch");
		// These four tools belong to the second set, so their colliders start off;
		// FirstTasksDoneBringTheSecondToolsOut checks that finishing the first tasks turns them
		// on.
		foreach (string tool in new[] { "dryblood", "pimplePin", "cotton", "stitch" }) GameObject.Find(tool).GetComponent<BoxCollider>().enabled = false;
		GameObject healer = Spr("healer", -8, 0.15f).gameObject;
		Spr("healerRect", -7.6f, 0.15f).transform.parent = healer.transform;
		// The healer is built apart from the tool box, at x -8 with its rect 0.4 to the right, and
		// it cleans only cut2.
		Cleaner(healer.AddComponent<DragAlphaDECMultiHalf>().gameObject, "cut2");
		// Play advances by 0.1 before any test begins, so the scripts have started when each test
		// takes over.
		Player.Run(0.1f);
	}

	/// <summary>
	/// The two corner objects are placed 0.2 below-left and 0.2 above-right of the target's centre,
	/// and all three are tagged "1".
	/// </summary>
	static GameObject Target(string name, string low, string high, float x, float y) {
		Obj(low, x - 0.2f, y - 0.2f, "1");
		Obj(high, x + 0.2f, y + 0.2f, "1");
		return Spr(name, x, y, "1").gameObject;
	}

	/// <summary>
	/// The sprite and its holder both start at the tool box position, with the tool parented to the
	/// holder. The holder, named with a "Tb" suffix, is what moves to and from the slots, and the
	/// rect child sits 0.4 to the right as the tip.
	/// </summary>
	static GameObject Tool<T>(string name, string holder) where T : Component {
		GameObject tool = Spr(name, -3.5f, -2.2f).gameObject;
		tool.AddComponent<T>();
		tool.transform.parent = Obj(holder, -3.5f, -2.2f).transform;
		Spr(name + "Rect", -3.1f, -2.2f).transform.parent = tool.transform;
		return tool;
	}

	static GameObject Tip(string tool) {
		return GameObject.Find(tool + "Rect");
	}

	/// <summary>
	/// Callers pass either one dirt name or at least three, because a second name is only read
	/// together with a third.
	/// </summary>
	void Cleaner(GameObject tool, params string[] dirt) {
		DragAlphaDECMultiHalf cleaner = tool.GetComponent<DragAlphaDECMultiHalf>();
		cleaner.rectSpr = Tip(tool.name).GetComponent<tk2dSprite>();
		cleaner.spr1 = Sprite(dirt[0]);
		if (dirt.Length > 1) {
			cleaner.spr2 = Sprite(dirt[1]);
			cleaner.spr3 = Sprite(dirt[2]);
		}
		cleaner.targetObject = game;
		cleaner.actionName = "postDustRemover";
		cleaner.sendObj = true;
	}

	static Vector3 Position(string name) {
		return GameObject.Find(name).transform.position;
	}

	static bool Enabled(string tool) {
		return GameObject.Find(tool).GetComponent<BoxCollider>().enabled;
	}

	// Presses the tool and drags it until its tip is over the target.
	static void Use(string tool, string target) {
		Vector3 p = Position(target);
		// Subtracting the 0.4 tip offset puts the tip on the target: for gem2 at (0, 1.5) the tool
		// is dragged to (-0.4, 1.5).
		DragTo(GameObject.Find(tool), p.x - 0.4f, p.y);
	}

	static void Rub(int times) {
		// Each pass drags to the current mouse position, rubbing in place without moving the tool.
		// Fifty passes leave a dirt sprite near half alpha, and 105 clear it.
		for (int i = 0; i < times; i++) Player.Drag(Input.mousePosition);
	}

	void OpenToolBox() {
		game.SendMessage("ontoolBox");
		Player.Run(1.5f);
	}

	void XRay() {
		// Any point over the foot works for the x-ray; gem2 is only used for its position.
		Use("xray", "gem2");
		Player.Release();
		game.SendMessage("onXray");
		Player.Run(3.5f);
	}

	static void Sterilize(string gem) {
		Use("sterlizer", gem);
		Player.Run(2.5f);
		Player.Release();
	}

	static void Tweeze(string nail) {
		Use("twizer", nail);
		Player.Run(0.6f);
		// After the nail is picked, this spot to the right of the cut is where the tray has slid
		// to, so releasing there drops the nail.
		Player.Drag(At(2.35f, -1.5f));
		Player.Release();
		Player.Run(0.5f);
	}

	static void Clean(string tool, string dirt) {
		Use(tool, dirt);
		// Rubbing 105 times is the count WipingADirtSpriteFadesItAndReportsIt shows takes a dirt
		// sprite to zero alpha.
		Rub(105);
		Player.Release();
	}

	void FirstTools() {
		OpenToolBox();
		XRay();
		for (int i = 1; i <= 4; i++) Sterilize("gem" + i);
		for (int i = 1; i <= 3; i++) Tweeze("nail" + i);
		for (int i = 1; i <= 3; i++) Clean("cottonBud", "dirt" + i);
		// The four seconds let the first tools go back and the second tools come out before the
		// next step.
		Player.Run(4);
	}

	void SecondTools() {
		Use("dryblood", "dBlood1");
		// One press covers both crusts before the release.
		Use("dryblood", "dBlood2");
		Player.Release();
		Use("pimplePin", "injury");
		Player.Release();
		Clean("cotton", "blood");
		Use("stitch", "cut");
		Player.Release();
		// The long run lets the stitch animation finish and the tool box leave, which
		// WholeSurgeryEndsWithTheHealerAndTheBandage checks right after.
		Player.Run(9);
	}

	[Fact]
	public void ToolBoxRingsWhileClosedAndTapsBringTheFirstToolsOutAndAway() {
		Player.Run(5);
		Assert.True(GameObject.Find("bellSound").audio.isPlaying);
		Assert.Equal(Position("toolBox"), Position("stars"));
		Assert.False(Enabled("xray"));
		OpenToolBox();
		Assert.Equal(Position("tp1"), Position("xrayTb"));
		Assert.Equal(Position("tp4"), Position("cottonBudTb"));
		Assert.True(Enabled("xray") && Enabled("sterlizer") && Enabled("twizer") && Enabled("cottonBud"));
		OpenToolBox();
		Assert.Equal(Position("toolBox"), Position("twizerTb"));
		Assert.False(Enabled("xray") || Enabled("sterlizer") || Enabled("twizer") || Enabled("cottonBud"));
	}

	[Fact]
	public void ToolBoxDoesNothingWhileATaskIsPerforming() {
		OpenToolBox();
		// The sterilizer is held when the tool box is tapped, so the second tap must leave the
		// tools out and enabled.
		Player.Press(At(GameObject.Find("sterlizer")));
		OpenToolBox();
		Assert.Equal(Position("tp2"), Position("sterlizerTb"));
		Assert.True(Enabled("xray"));
	}

	[Fact]
	public void HeldToolShowsItsHeldSpriteOnTopFollowsAndGoesBack() {
		OpenToolBox();
		tk2dSprite sterilizer = Sprite("sterlizer");
		DragTo(sterilizer.gameObject, 0, -2);
		Assert.True(Shows(sterilizer, "tool"));
		Assert.Equal(20, sterilizer.SortingOrder);
		Near(0, -2, sterilizer.transform.position);
		Assert.True(GameObject.Find("spraySound").audio.isPlaying && GameObject.Find("st").particleSystem.isPlaying);
		Player.Release();
		// Release swaps back to the bare sprite and moves it from sorting order 20 back to 13 at
		// its slot.
		Assert.True(Shows(sterilizer, "bare-tool_0005_Group-4"));
		Assert.Equal(Position("tp2"), sterilizer.transform.position);
		Assert.Equal(13, sterilizer.SortingOrder);
		Assert.False(GameObject.Find("spraySound").audio.isPlaying || GameObject.Find("st").particleSystem.isPlaying);
	}

	[Fact]
	public void XRayOverTheFootShowsThePlateAndTappingItShowsTheXRay() {
		OpenToolBox();
		Use("xray", "gem2");
		tk2dSprite plate = Sprite("xrayPlate");
		Assert.NotNull(GameObject.Find("xrayPlate"));
		Assert.True(GameObject.Find("xraySound").audio.isPlaying);
		// While the x-ray is held, the other first tools are disabled; they are enabled again once
		// the x-ray is shown.
		Assert.False(Enabled("sterlizer") || Enabled("twizer") || Enabled("cottonBud"));
		Player.Release();
		game.SendMessage("onXray");
		Player.Run(1);
		Assert.True(Shows(plate, "xray"));
		Assert.True(Enabled("sterlizer"));
		Player.Run(2.5f);
		Assert.Null(GameObject.Find("xrayPlate"));
		Assert.Equal(Position("tp1"), Position("xray"));
		Assert.Equal(1, Sprite("xray").color.a);
	}

	[Fact]
	public void SterilizerShrinksEachGemToNothingWithSparkles() {
		OpenToolBox();
		for (int i = 1; i <= 4; i++) {
			Sterilize("gem" + i);
			Assert.Equal(0, GameObject.Find("gem" + i).transform.localScale.x);
			Assert.Equal("2", GameObject.Find("gem" + i).tag);
		}
		Assert.True(GameObject.Find("stars").particleSystem.isPlaying && GameObject.Find("Sparkles").audio.isPlaying);
	}

	[Fact]
	public void TweezerPicksANailAndDropsItOnTheTrayOnce() {
		OpenToolBox();
		Use("twizer", "nail1");
		Player.Run(0.6f);
		Assert.Equal(Position("twizerRect"), Position("nail1"));
		Assert.Equal(2.75f, Position("tray").x);
		Player.Drag(At(2.35f, -1.5f));
		Player.Release();
		Player.Run(0.6f);
		Assert.Equal(6.180494f, Position("tray").x);
		Assert.Equal(Position("placePoint"), Position("nail1"));
		// The dropped nail rests on the place point, hidden at zero alpha.
		Assert.Equal(0, Sprite("nail1").color.a);
		Assert.Equal(Position("tp3"), Position("twizer"));
		// A second pick of the same nail must neither move the tray nor move the nail. The private
		// tweezerObjDone counter, read by reflection, must still be 1.
		DragTo(GameObject.Find("twizer"), -1.4f, 0.5f);
		Player.Run(0.6f);
		Assert.Equal(6.180494f, Position("tray").x);
		Assert.Equal(Position("placePoint"), Position("nail1"));
		Assert.Equal(1, typeof(GamePlay1).GetField("tweezerObjDone", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game.GetComponent<GamePlay1>()));
	}

	[Fact]
	public void WipingADirtSpriteFadesItAndReportsIt() {
		OpenToolBox();
		Use("cottonBud", "dirt2");
		Rub(50);
		Assert.InRange(Sprite("dirt2").color.a, 0.4f, 0.6f);
		Assert.False(GameObject.Find("male").particleSystem.isPlaying);
		Rub(55);
		Assert.True(Sprite("dirt2").color.a <= 0);
		Assert.Equal(Position("dirt2"), Position("male"));
		Assert.True(GameObject.Find("male").particleSystem.isPlaying);
	}

	[Fact]
	public void FirstTasksDoneBringTheSecondToolsOut() {
		FirstTools();
		Assert.Equal(Position("toolBox"), Position("xrayTb"));
		Assert.Equal(Position("toolBox"), Position("cottonBudTb"));
		Assert.Equal(Position("tp1"), Position("dryBloodTb"));
		Assert.Equal(Position("tp4"), Position("stitchTb"));
		Assert.True(Enabled("dryblood") && Enabled("pimplePin") && Enabled("cotton") && Enabled("stitch"));
		Assert.False(Enabled("sterlizer"));
	}

	[Fact]
	public void CrustsFallThePimplePopsAndTheCutIsStitched() {
		FirstTools();
		Use("dryblood", "dBlood1");
		Player.Release();
		Player.Run(1.6f);
		Assert.Equal(-9, Position("dBlood1").y);
		Use("pimplePin", "injury");
		Player.Release();
		Assert.True(GameObject.Find("injury").GetComponent<tk2dSpriteAnimator>().Playing);
		Use("stitch", "cut");
		Player.Release();
		Assert.Null(GameObject.Find("cut"));
		Assert.True(GameObject.Find("cut2").GetComponent<tk2dSpriteAnimator>().Playing);
		Player.Run(6.5f);
		Assert.Equal(0, Sprite("stitch").color.a);
		Player.Run(1.6f);
		Assert.Equal(Position("tp4"), Position("stitch"));
		Assert.Equal(1, Sprite("stitch").color.a);
	}

	[Fact]
	public void WholeSurgeryEndsWithTheHealerAndTheBandage() {
		FirstTools();
		SecondTools();
		Assert.Null(GameObject.Find("toolBox"));
		Assert.Equal(-3.15f, Position("healer").x);
		Use("healer", "cut2");
		Rub(50);
		Player.Release();
		Player.Run(0.6f);
		// Fifty rubs are not enough, so the healer goes back to its rest x of -3.15. The next 55
		// complete the 105 and send it off to -15, which brings the bandage holder out to -2.9.
		Assert.Equal(-3.15f, Position("healer").x);
		Use("healer", "cut2");
		Rub(55);
		Player.Release();
		Player.Run(0.6f);
		Assert.Equal(-15, Position("healer").x);
		Assert.Equal(-2.9f, Position("bandageTb").x);
		game.SendMessage("onBandage");
		Player.Run(1.1f);
		// Tapping the bandage ends the scene by loading level 9.
		Assert.Equal(9, Application.loadedLevel);
	}
}
