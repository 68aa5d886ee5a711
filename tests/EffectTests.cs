/*
 * Checks the small looping effects by sampling a value once per 1/30 s frame and looking for the
 * extremes each effect reaches, plus the timed lid turn that ends by messaging a target. Frames
 * returns the samples in order, so the checks can search the list after a given frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Job 32: the effects.
public class EffectTests : GameTest {

	// The value at the end of each frame.
	static List<float> Frames(float seconds, Func<float> value) {
		List<float> values = new List<float>();
		// seconds * 30 frames: 0.5 s gives 15 samples, 6 s gives 180.
		for (int i = 0; i < seconds * 30; i++) {
			Player.Run(1 / 30f);
			values.Add(value());
		}
		return values;
	}

	[Fact]
	public void ArrowPulsesAndButtonWobbles() {
		Transform arrow = Spr("arrow").transform;
		arrow.gameObject.AddComponent<ArrowEffect>();
		Transform button = Spr("button").transform;
		button.gameObject.AddComponent<ButtonEffect>();
		List<float> scales = Frames(0.5f, () => arrow.localScale.x);
		Assert.Contains(0.98f, scales);
		// Six frames (0.2 s) after the 0.98 low point the arrow's scale is back to 1 to three
		// decimals; 0.98 must come within the first nine samples or the index runs past the list.
		Assert.Equal(1, scales[scales.IndexOf(0.98f) + 6], 3);
		List<float> turns = Frames(0.5f, () => button.eulerAngles.z);
		Assert.Contains(-5f, turns);
		// The +5 turn must come after the first -5 sample.
		Assert.Contains(5f, turns.GetRange(turns.IndexOf(-5f), turns.Count - turns.IndexOf(-5f)));
	}

	[Fact]
	public void BlinkShowsAndHidesAtRandom() {
		tk2dSprite star = Spr("star");
		star.gameObject.AddComponent<BlinkEffect>();
		List<float> alphas = Frames(6, () => star.color.a);
		Assert.Equal(0, alphas[0]);
		// A hide must follow the first fully shown frame; if alpha never reaches 1, IndexOf
		// returns -1 and GetRange throws.
		Assert.Contains(0f, alphas.GetRange(alphas.IndexOf(1), alphas.Count - alphas.IndexOf(1)));
	}

	[Fact]
	public void CloudFliesBackAndForthFlipping() {
		tk2dSprite cloud = Spr("cloud", -1.446528f, -1.844444f);
		cloud.gameObject.AddComponent<CloudEffect>();
		Player.Run(2.6f);
		Assert.True(cloud.FlipX);
		// After 2.6 s the cloud has flipped at the right end; 2.5 s later it faces back near its
		// start.
		Assert.InRange(cloud.transform.position.x, 3.4f, 3.559897f);
		Player.Run(2.5f);
		Assert.False(cloud.FlipX);
		Assert.InRange(cloud.transform.position.x, -1.446528f, -1.3f);
	}

	[Fact]
	public void CloudDrifts() {
		Transform cloud = Add<CloudMovement>("cloud").transform;
		Player.Run(15);
		Assert.InRange(cloud.position.x, 6.2f, 6.5f);
		Player.Run(15.1f);
		Assert.Equal(12.78f, cloud.position.x);
	}

	[Fact]
	public void LidTurnsThenSendsItsPostAction() {
		DhakanEffect lid = Add<DhakanEffect>("lid");
		lid.angle = 90;
		lid.speed = 90;
		lid.time = 1;
		lid.targetObject = Add<Receiver>("jar").gameObject;
		lid.postActionName = "done";
		Player.Run(0.9f);
		// At 0.9 s the lid is still turning and has sent nothing; by 1.1 s it stands at 90 degrees
		// and has sent "done" exactly once.
		Assert.Equal(0, lid.targetObject.GetComponent<Receiver>().received);
		Player.Run(0.2f);
		Assert.Equal(90, lid.transform.eulerAngles.z);
		Assert.Equal(1, lid.targetObject.GetComponent<Receiver>().received);
	}
}
