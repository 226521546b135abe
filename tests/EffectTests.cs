/*
 * Checks the small effect scripts by running frames and sampling values: music kept across loads,
 * scale pulses and swings, a tween that calls back its target, alpha fades and loading bars. Watch
 * is the shared tool. It runs frames and returns the lowest and highest value seen, so a test
 * states an oscillation by its two ends rather than frame by frame.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>C3-C8: music, pulses, swings, fades and loading screens.</summary>
public class EffectTests : Play
{
	/// <summary>
	/// Runs seconds * 60 frames (Watch(2f) is 120) and samples after each. Both ends round to 3
	/// places so exact tuple equality tolerates float drift, e.g. 1.2499998 becomes 1.25.
	/// </summary>
	static (float, float) Watch(float seconds, Func<float> value)
	{
		float lo = float.MaxValue, hi = float.MinValue;
		for (int i = 0; i < seconds * 60f; i++)
		{
			Host.Frame();
			lo = Math.Min(lo, value());
			hi = Math.Max(hi, value());
		}
		return ((float)Math.Round(lo, 3), (float)Math.Round(hi, 3));
	}

	static T On<T>(GameObject o) where T : MonoBehaviour { return o.AddComponent<T>(); }

	[Fact]
	public void OneMusicLivesOnAcrossLoads()
	{
		On<MusicControllar>(Go("music"));
		Host.Frame();
		Application.LoadLevel(1);
		On<MusicControllar>(Go("music"));
		Host.Frame();
		Application.LoadLevel(2);
		// After two loads only one MusicControllar may remain, though one was added in each scene.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<MusicControllar>());
	}

	[Fact]
	public void ScaleToPulsesBetweenBoundsWhileEnabled()
	{
		GameObject o = Go("pulse");
		ScaleTo s = o.GetComponent<ScaleTo>();
		s.ScaleUp = 1.25f;
		s.ScaleDown = 0.75f;
		s.Speed = 0.125f;
		Assert.Equal((0.875f, 1.25f), Watch(1f, () => o.transform.localScale.y));
		s.enabled = false;
		// The expected pair is read before Watch runs. So once disabled, x must not move at all
		// over the next second.
		Assert.Equal((o.transform.localScale.x, o.transform.localScale.x), Watch(1f, () => o.transform.localScale.x));
	}

	[Fact]
	public void SwingsGoBetweenTheirEnds()
	{
		GameObject[] o = { Go("to"), Go("by"), Go("once"), Go("updown"), Go("rotation"), Go("wobble"), Go("drop", 1f, -2f), Kids(Go("fruits"), 2) };
		// The first three get ScaleUpDown; the object's name picks plain, ScaleByFlag or
		// ScaleToOnceFlag.
		foreach (GameObject pulse in o[..3])
		{
			ScaleUpDown s = On<ScaleUpDown>(pulse);
			s.xScale = s.yScale = 2f;
			s.time = 1f;
			s.ScaleByFlag = pulse.name == "by";
			s.ScaleToOnceFlag = pulse.name == "once";
		}
		On<ScaleUpdown>(o[3]);
		On<RotationItween>(o[4]);
		On<ItweenEffect>(o[5]);
		On<DropDownThenAnnimate>(o[6]);
		// FruitsAnim must switch this hidden child back on within the first frame.
		o[7].transform.GetChild(0).gameObject.SetActive(false);
		On<FruitsAnim>(Go("anim")).Apple = o[7];
		Host.Frame();
		// One frame in, drop is at y 7; a second later it must be back at -2.
		Assert.Equal(7f, o[6].transform.position.y);
		Assert.True(o[7].transform.GetChild(0).gameObject.activeSelf);
		Host.Run(1f);
		Assert.Equal(-2f, o[6].transform.position.y);
		Assert.Equal((1f, 2f), Watch(2f, () => o[0].transform.localScale.x));
		Assert.Equal((1f, 2f), Watch(2f, () => o[1].transform.localScale.x));
		// The once-only scale reaches 2 and stays, so both ends over a second are 2.
		Assert.Equal((2f, 2f), Watch(1f, () => o[2].transform.localScale.x));
		Assert.Equal((0.8f, 1f), Watch(1f, () => o[3].transform.localScale.y));
		Assert.Equal((0f, 180f), Watch(2f, () => o[4].transform.localRotation.euler.z));
		Assert.Equal((-8f, 8f), Watch(1f, () => o[5].transform.localRotation.euler.z));
		Assert.Equal((0.9f, 1f), Watch(2f, () => o[6].transform.localScale.x));
	}

	[Fact]
	public void ScaleUpDownNewCallsTargetAtEndAndAgainOnReEnable()
	{
		GameObject o = Go("pulse");
		InjectionScript target = Script<InjectionScript>();
		ScaleUpDownNew s = On<ScaleUpDownNew>(o);
		s.xScale = s.yScale = 1.5f;
		s.time = 1f;
		s.ScaleToOnceFlag = s.callFuncOnEnd = true;
		s.targetObject = target.gameObject;
		s.targetFunction = "AllDone";
		Host.Run(1f);
		// At 1 s the tween has called AllDone on its target, shown by StarParticles being on; 0.1
		// s later they are off again.
		Assert.True(target.StarParticles.activeSelf);
		Host.Run(0.1f);
		Assert.False(target.StarParticles.activeSelf);
		Assert.Equal(1.5f, o.transform.localScale.x);
		// Particles back on, scale back to 1, then deactivate and reactivate. Reactivating must
		// start the once-only tween again, so AllDone runs a second time.
		target.StarParticles.SetActive(true);
		o.SetActive(false);
		o.transform.localScale = new Vector3(1f, 1f, 1f);
		o.SetActive(true);
		Host.Run(1.1f);
		Assert.False(target.StarParticles.activeSelf);
		Assert.Equal(1.5f, o.transform.localScale.x);
	}

	[Fact]
	public void FadesMoveAlpha()
	{
		tk2dSprite fade = On<FadeOut>(Go("fade")).GetComponent<tk2dSprite>(), blink = On<FadeinOut>(Go("blink")).GetComponent<tk2dSprite>();
		blink.color = new Color(1f, 1f, 1f, 0f);
		Host.Run(1f);
		// After 60 frames FadeOut's alpha is 0.58 to 3 places. After 1.5 s more it sits at or just
		// below 0.
		Assert.Equal(0.58f, fade.color.a, 3);
		Host.Run(1.5f);
		Assert.InRange(fade.color.a, -0.007f, 0f);
		// The blink's alpha, rounded to one place, must reach both 0 and 1 within 2 s.
		Assert.Equal((0f, 1f), Watch(2f, () => (float)Math.Round(blink.color.a, 1)));
	}

	[Fact]
	public void LoadingBarFillsThenScreenHidesAfter3s()
	{
		GameObject[] screens = { Kids(Go("loading"), 1), Kids(Go("screen"), 1) };
		On<LoadingScript>(screens[0]);
		On<LoadingScreen>(screens[1]);
		foreach (GameObject o in screens)
			o.transform.GetChild(0).localScale = new Vector3(0f, 1f, 1f);
		// 3 s is 180 frames and both screens still show. The 181st frame hides them, with each
		// bar's x scale at 1.
		Host.Run(3f);
		Assert.True(screens[0].activeSelf && screens[1].activeSelf);
		Host.Frame();
		foreach (GameObject o in screens)
		{
			Assert.False(o.activeSelf);
			Assert.Equal(1f, o.transform.GetChild(0).localScale.x);
		}
	}
}
