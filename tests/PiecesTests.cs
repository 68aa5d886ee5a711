/*
 * Tests each drag piece by putting it on a placeholder sprite, pressing and dragging at world
 * points converted by At, and checking positions, sorting orders, alpha and effects. The
 * constructor adds the camera At needs and a shared Receiver, AudioSource and ParticleSystem that
 * the fading tools are wired to, so target.received counts their action messages. Fading is
 * counted in drags rather than time: each Player.Drag is one rub, which is why the alpha
 * thresholds follow from the number of calls.
 */
using UnityEngine;
using Xunit;

// Jobs 24 to 31: the reusable drag pieces, each on a sprite with the parts it uses.
public class PiecesTests : GameTest {
	Receiver target;
	AudioSource sound;
	ParticleSystem stars;

	public PiecesTests() {
		Add<Camera>("Main Camera");
		target = Add<Receiver>("target");
		sound = Add<AudioSource>("sound");
		stars = Add<ParticleSystem>("stars");
	}

	/// <summary>
	/// The piece goes on its sprite's own object, so its renderer and transform are the ones the
	/// assertions read.
	/// </summary>
	static T Piece<T>(string name, float x = 0, float y = 0) where T : Component {
		return Spr(name, x, y).gameObject.AddComponent<T>();
	}

	// DragAlphaDEC and DragAlphaIN: the area around (0, 0), the sprite, the effects and the action.
	void Rubbing(dynamic tool, tk2dSprite sprite) {
		// tool is dynamic because DragAlphaDEC and DragAlphaIN have these field names but no
		// common type; the fields bind at run time, so a renamed field fails with a
		// RuntimeBinderException instead of a compile error.
		tool.minX = tool.minY = -0.5f;
		tool.maxX = tool.maxY = 0.5f;
		tool.spr = sprite;
		tool.sound = sound;
		tool.stars = stars;
		tool.targetObject = target.gameObject;
		tool.actionName = "done";
	}

	static float Alpha(string sprite) {
		return Sprite(sprite).color.a;
	}

	/// <summary>
	/// Each call is one drag event at (x, y), with no time passing between them.
	/// </summary>
	static void Rub(int times, float x, float y) {
		for (int i = 0; i < times; i++) Player.Drag(At(x, y));
	}

	[Fact]
	public void DragAlphaDECFadesTheSpriteOutInsideItsAreaThenStarsAndTheAction() {
		DragAlphaDEC tool = Piece<DragAlphaDEC>("tool", -2);
		Rubbing(tool, Spr("dirt"));
		// The press must hit the tool at (-2, 0); pressing lifts its order from 10 to 20, and
		// release restores both order and position.
		Player.Press(At(-2, 0));
		Assert.Equal(20, tool.renderer.sortingOrder);
		// 100 rubs inside the ±0.5 area take alpha from 1 to about 0.5, so each rub removes about
		// 0.005.
		Rub(100, 0, 0);
		Assert.InRange(Alpha("dirt"), 0.49f, 0.51f);
		Assert.True(sound.isPlaying);
		// (2, 0) lies outside the area, so these ten rubs change nothing.
		Rub(10, 2, 0);
		Assert.InRange(Alpha("dirt"), 0.49f, 0.51f);
		// 102 more rubs, two beyond the 100 still needed, reach zero; then the sound stops, stars
		// play and the action is sent once.
		Rub(102, 0, 0);
		Assert.True(Alpha("dirt") <= 0);
		Assert.True(stars.isPlaying && !sound.isPlaying);
		Assert.Equal(1, target.received);
		Player.Release();
		Assert.Equal(-2, tool.transform.position.x);
		Assert.Equal(10, tool.renderer.sortingOrder);
	}

	[Fact]
	public void DragAlphaINFadesTheSpriteInInsideItsAreaThenStarsAndTheAction() {
		Rubbing(Piece<DragAlphaIN>("tool", -2), Spr("sticker"));
		// Alpha starts at 0 so fading in can be measured the same way, rising about 0.005 per rub
		// inside the area.
		Sprite("sticker").color = new Color(1, 1, 1, 0);
		Player.Press(At(-2, 0));
		Rub(10, 2, 0);
		Assert.Equal(0, Alpha("sticker"));
		Rub(100, 0, 0);
		Assert.InRange(Alpha("sticker"), 0.49f, 0.51f);
		Rub(102, 0, 0);
		Assert.True(Alpha("sticker") >= 1);
		Assert.True(stars.isPlaying && !sound.isPlaying);
		Assert.Equal(1, target.received);
	}

	[Fact]
	public void DragAlphaINCMultiFadesEachSpriteInThenEffectsAndTheAction() {
		DragAlphaINCMulti tool = Piece<DragAlphaINCMulti>("tool", -2);
		tool.rectSpr = Spr("rect", -2);
		tool.spr1 = Spr("first");
		tool.spr3 = Spr("third", 2, 1);
		tool.sound = sound;
		tool.stars = stars;
		tool.targetObject = target.gameObject;
		tool.actionName = "done";
		// The first run lets the tool make first transparent.
		Player.Run(0.1f);
		Assert.Equal(0, Alpha("first"));
		// rect is attached only now, so it travels with the tool during the drag and must be back
		// at x = -2 after release.
		tool.rectSpr.transform.parent = tool.transform;
		Player.Press(At(-2, 0));
		// Drags from (0.51, 0.01) to (0.55, 0.05) raise first by about 0.1 each, so five give 0.5.
		for (int i = 1; i <= 5; i++) Player.Drag(At(0.5f + 0.01f * i, 0.01f * i));
		Assert.InRange(Alpha("first"), 0.49f, 0.51f);
		// Thirteen drags pass the ten needed for full alpha, which sends the first action and
		// starts the stars.
		for (int i = 6; i <= 13; i++) Player.Drag(At(0.5f + 0.01f * i, 0.01f * i));
		Assert.True(Alpha("first") >= 1);
		Assert.Equal(1, target.received);
		Assert.True(stars.isPlaying);
		// Five rubs over third at (2, 1) bring it to at least 0.9 and send a second action.
		Rub(5, 2, 1);
		Assert.True(Alpha("third") >= 0.9f);
		Assert.Equal(2, target.received);
		Player.Release();
		Assert.Equal(-2, tool.rectSpr.transform.position.x);
		Assert.Equal(10, tool.renderer.sortingOrder);
	}

	[Fact]
	public void DragBonesDrawsAPressedBoneLargeOnTopAndPutsItBackHalfSize() {
		DragBones bone = Piece<DragBones>("bone", 1, 1);
		tk2dSprite sprite = bone.GetComponent<tk2dSprite>();
		// While dragged the bone is drawn at order 130 and full scale; release returns it to (1,
		// 1) at order 110 and half scale.
		DragTo(bone.gameObject, -1, 0);
		Assert.Equal(130, sprite.SortingOrder);
		Assert.Equal(1, sprite.scale.x);
		Near(-1, 0, bone.transform.position);
		Player.Release();
		Assert.Equal(new Vector3(1, 1), bone.transform.position);
		Assert.Equal(110, sprite.SortingOrder);
		Assert.Equal(0.5f, sprite.scale.x);
	}

	[Fact]
	public void DragColorLeavesMasksUnderTheBrushWithSoundAndBallsOnRelease() {
		GameObject clones = Obj("Ps_MaskClone");
		Obj("P_DepthMask");
		Add<AudioSource>("SoundPaint");
		Add<ParticleSystem>("BallParticle");
		// Four drag steps leave four mask copies under Ps_MaskClone; the last sits at (0.8, 0.65)
		// although the drag ends at (1, 1).
		DragTo(Piece<DragColor>("brush").gameObject, 1, 1, 4);
		Assert.Equal(4, clones.transform.childCount);
		Near(0.8f, 0.65f, clones.transform.GetChild(3).position);
		Assert.True(GameObject.Find("SoundPaint").audio.isPlaying);
		Assert.False(GameObject.Find("BallParticle").particleSystem.isPlaying);
		Player.Release();
		Assert.True(GameObject.Find("BallParticle").particleSystem.isPlaying);
	}

	[Fact]
	public void DragKnifeMovesOnlyDownPullingTheMaskAndSnapsBack() {
		GameObject mask = Obj("mask", 0, 2);
		DragKnife knife = Piece<DragKnife>("knife", 0, 1);
		Spr("blade", 0, 1).transform.parent = knife.transform;
		// The knife keeps x = 0 though the pointer ends at x = 0.5, and moving it down by 1 moves
		// the mask down from y = 2 to 0.8.
		DragTo(knife.gameObject, 0.5f, 0);
		Assert.Equal(11, knife.transform.GetChild(0).renderer.sortingOrder);
		Near(0, 0, knife.transform.position);
		Near(0, 0.8f, mask.transform.position);
		// Dragging back up to y = 1.5 leaves the knife at 0, since it only moves down.
		Player.Drag(At(0, 1.5f));
		Near(0, 0, knife.transform.position);
		Player.Release();
		Assert.Equal(new Vector3(0, 1), knife.transform.position);
		Assert.False(GameManager.Instance.touchDown);
	}

	[Fact]
	public void DragShakeFollowsThePointerOnlyInsideItsBounds() {
		DragShake shaker = Piece<DragShake>("shaker");
		DragTo(shaker.gameObject, 1, 1);
		// (3, 1) lies outside the shaker's bounds, so it stays at (1, 1).
		Player.Drag(At(3, 1));
		Near(1, 1, shaker.transform.position);
	}

	[Fact]
	public void DragToyPressAndReleaseEffectsOfEachNameFamily() {
		// toy1 starts hidden; dragging bbtoy1 shows it at alpha 0.25 and release hides it again.
		Spr("toy1", 3, 2).color = new Color(1, 1, 1, 0);
		DragToy hint = Piece<DragToy>("bbtoy1", -3, -2);
		DragToy toy = Piece<DragToy>("toy2", -1.5f, -2);
		Spr("toy2a", -1.5f, -2).transform.parent = toy.transform;
		Spr("toy2b", -1.5f, -2).transform.parent = toy.transform;
		DragToy big = Piece<DragToy>("mtoy1", 0, -2);
		DragToy small = Piece<DragToy>("btoy1", 1.5f, -2);
		Spr("btoy1a", 1.5f, -2).transform.parent = small.transform;
		DragToy reveal = Piece<DragToy>("btoyy1", 3, -2);
		reveal.tag = "1";
		GameObject rToy1 = Spr("rToy1", -3, 0).gameObject;
		Spr("rToy1a", -3, 0).color = new Color(1, 1, 1, 0);
		GameObject.Find("rToy1a").transform.parent = rToy1.transform;
		DragToy loose = Piece<DragToy>("rToy2", 0, 0);
		Spr("rToy2a", 0, 0).transform.parent = loose.transform;
		DragToy glass = Piece<DragToy>("toyMagnifyngGlass", 2, 1);
		glass.gameObject.AddComponent<tk2dSpriteAnimator>().Play();

		DragTo(hint.gameObject, 0, 1);
		Assert.Equal(0.25f, Alpha("toy1"));
		Assert.Equal(5, hint.renderer.sortingOrder);
		Player.Release();
		Assert.Equal(0, Alpha("toy1"));
		Assert.Equal(-3, hint.transform.position.x);

		Player.Press(At(toy.gameObject));
		// Each name family scales and reorders on press: toy to 0.5 at orders 20 and 21, mtoy to
		// 1.3 at 20, btoy to 0.8 with its child at 21; release restores them.
		Assert.True(toy.transform.localScale.x == 0.5f && toy.renderer.sortingOrder == 20 && toy.transform.GetChild(1).renderer.sortingOrder == 21);
		Player.Release();
		Assert.True(toy.transform.localScale.x == 1 && toy.renderer.sortingOrder == 10 && toy.transform.GetChild(1).renderer.sortingOrder == 11);

		Player.Press(At(big.gameObject));
		Assert.True(big.transform.localScale.x == 1.3f && big.renderer.sortingOrder == 20);
		Player.Release();
		Assert.True(big.transform.localScale.x == 1 && big.renderer.sortingOrder == 10);

		Player.Press(At(small.gameObject));
		Assert.True(small.transform.localScale.x == 0.8f && small.transform.GetChild(0).renderer.sortingOrder == 21);
		Player.Release();
		Assert.True(small.transform.localScale.x == 1 && small.transform.GetChild(0).renderer.sortingOrder == 11);

		Player.Press(At(reveal.gameObject));
		Assert.Equal(1, Alpha("rToy1a"));
		Player.Release();
		Assert.Equal(0, Alpha("rToy1a"));
		Assert.Equal(5, reveal.renderer.sortingOrder);

		// A running iTween move is started first; dragging rToy2 scales it to 0.7, draws it at 23
		// and leaves its child rToy2a behind at x = 0.
		iTween.MoveTo(loose.gameObject, iTween.Hash("x", 2, "time", 1));
		DragTo(loose.gameObject, -1, 0);
		Assert.True(loose.transform.localScale.x == 0.7f && loose.renderer.sortingOrder == 23 && loose.transform.childCount == 0);
		Assert.Equal(0, GameObject.Find("rToy2a").transform.position.x);
		Player.Release();
		Player.Run(1);
		// A second after release the toy is back at x = 0, scale 1, order 1, not at the tween's x
		// = 2.
		Assert.True(loose.transform.localScale.x == 1 && loose.renderer.sortingOrder == 1 && loose.transform.position.x == 0);
		DragToy reveal2 = Piece<DragToy>("btoyy2", -1, 2);
		reveal2.tag = "1";
		Player.Press(At(reveal2.gameObject));
		Player.Release();
		Assert.Equal(0, Alpha("rToy2a"));

		Player.Press(At(glass.gameObject));
		Assert.False(glass.GetComponent<tk2dSpriteAnimator>().Playing);
		Player.Release();
		Assert.True(glass.GetComponent<tk2dSpriteAnimator>().Playing);
	}
}
