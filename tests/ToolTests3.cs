/*
 * Tests tools that are dragged, held or tapped onto their targets, most after a Miss. Hold here
 * takes a time and runs 1 s after release, and Trips repeats pick-up and drop pairs between (0, 2)
 * and the tray. At asserts a position, Put places an object and shows or hides it, and In makes a
 * child of a tool. Some tests wire several scripts to each other by hand through their fields.
 * GameManager counters such as FruitEatCount and SizzerCount are checked at zero after a miss.
 */
using System.Linq;
using System.Reflection;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

/// <summary>B23–B27, B36–B44: tools dragged or tapped onto their targets, each after a miss.</summary>
public class ToolTests3 : Play
{
	/// <summary>
	/// Press, move, stay for t seconds, release, then run 1 s more; t = 0 acts as a plain drag.
	/// </summary>
	static void Hold(GameObject o, float x, float y, float t)
	{
		Host.Press(o);
		Host.Move(new Vector3(x, y, 0f));
		Host.Run(t);
		Host.Release();
		Host.Run(1f);
	}

	/// <summary>Carries one item at a time from the spot at (0, 2) to the tray, n times.</summary>
	static void Trips(GameObject tool, int n)
	{
		// Each trip is a plain drag to the item at (0, 2), then a 0.6 s hold at (-2.51, -1).
		for (int i = 0; i < n; i++)
		{
			Hold(tool, 0f, 2f, 0f);
			Hold(tool, -2.51f, -1f, 0.6f);
		}
	}

	static void At(GameObject o, float x, float y)
	{
		Assert.Equal(x, o.transform.position.x);
		Assert.Equal(y, o.transform.position.y);
	}

	static void Put(GameObject o, float x, float y, bool on = true)
	{
		o.transform.position = new Vector3(x, y, 0f);
		o.SetActive(on);
	}

	static void In(GameObject kid, MonoBehaviour tool) { kid.transform.parent = tool.transform; }

	[Fact]
	public void ScissorCutsTwoHairsAndBringsEarCleaner()
	{
		DragScissor s = Script<DragScissor>(0f, -4.28f);
		In(s.ScissorCollider, s);
		// Kids returns the Hairs parent, so Put moves it and both hairs sit at (0, 2).
		Put(Kids(s.Hairs, 2), 0f, 2f);
		Put(s.EarCleaner, 8f, 0f);
		Miss(s.gameObject);
		Assert.True(Kid(s.Hairs, 0).activeSelf);
		Hold(s.gameObject, 0f, 2f, 1.2f);
		Assert.True(s.destroyed && !Kid(s.Hairs, 1).activeSelf);
		At(s.EarCleaner, 0f, 0f);
	}

	[Fact]
	public void BrushScrubsUntilTheMaskIsFullThenShower()
	{
		DragBrush b = Script<DragBrush>(2.26f, -4.09f);
		In(b.Brush, b);
		Put(b.FaceMask, 0f, 2f);
		b.FaceMask.GetComponent<tk2dSprite>().color.a = 0f;
		Off(b.Brush, b.Shower);
		b.ShowerButton.GetComponent<ScaleTo>().enabled = false;
		// Shown counts the activations of StarParticle, so 2 means the star effect started twice.
		Shown star = b.StarParticle.AddComponent<Shown>();
		Miss(b.gameObject);
		Assert.Equal(0f, b.FaceMask.GetComponent<tk2dSprite>().color.a);
		Hold(b.gameObject, 0f, 2f, 2f);
		Assert.True(b.Shower.activeSelf && b.ShowerButton.GetComponent<ScaleTo>().enabled && b.destroyed);
		Assert.Equal(2, star.times);
	}

	[Fact]
	public void PickerTakesThreeHairsToTheTrayThenScissor()
	{
		DragPicker p = Script<DragPicker>(0f, -4.28f);
		In(p.pickerCollider, p);
		Put(Kids(p.Hairs, 3), 0f, 2f);
		// The tray's five children sit at its origin (-5, -1). HairsOnTray child 4 starts hidden
		// and must show after three trips.
		Put(Kids(p.Tray, 5), -5f, -1f);
		Off(Kid(Kids(p.HairsOnTray, 5), 4), p.PickerAfterPick);
		Put(p.Scissor, 8f, 0f);
		Shown star = p.StarParticle.AddComponent<Shown>();
		Miss(p.gameObject);
		Assert.True(Kid(p.Hairs, 0).activeSelf);
		Trips(p.gameObject, 3);
		Assert.True(Kid(p.HairsOnTray, 4).activeSelf && p.destroyed);
		Assert.Equal(2, star.times);
		At(p.Scissor, 0f, 0f);
	}

	[Fact]
	public void CleanerTakesTwoDirtBitsToTheTrayThenSoap()
	{
		DragEcleaner e = Script<DragEcleaner>(0f, -3.9f);
		In(e.pinCollider, e);
		Put(Kids(e.Dirt, 2), 0f, 2f);
		Put(Kids(e.Tray, 5), -5f, -1f);
		Off(Kid(Kids(e.DirtOnTray, 2), 1), e.PinAfterPick, e.PinWithMud);
		Put(e.Soap, 8f, 0f);
		Shown star = e.StarParticle.AddComponent<Shown>();
		Miss(e.gameObject);
		Assert.True(Kid(e.Dirt, 0).activeSelf);
		Trips(e.gameObject, 2);
		Assert.True(Kid(e.DirtOnTray, 1).activeSelf && e.destroyed);
		Assert.Equal(2, star.times);
		At(e.Soap, 0f, 0f);
	}

	[Fact]
	public void SixFruitsEatenShowNext()
	{
		GameObject next = Go("Next");
		next.SetActive(false);
		// Six fruit scripts, two of them AppleDrag, along y = -3.6. Their fields are set by name
		// through reflection, so each type must declare NextButton, Allfruits and Character1.
		MonoBehaviour[] f = { Script<AppleDrag>(-3f, -3.6f), Script<JuiceDrag>(-2f, -3.6f), Script<BananaDrag>(-1f, -3.6f), Script<BerryDrag>(1f, -3.6f), Script<CherryDrag>(2f, -3.6f), Script<AppleDrag>(3f, -3.6f) };
		GameObject[] all = f.Select(m => m.gameObject).ToArray();
		foreach (MonoBehaviour m in f)
		{
			m.GetType().GetField("NextButton").SetValue(m, next);
			m.GetType().GetField("Allfruits").SetValue(m, all);
			Kids((GameObject)m.GetType().GetField("Character1").GetValue(m), 2);
		}
		Host.Frame();
		// A drag to (3, 0) misses: the first apple ends at (-0.18, -3.66), not at its start, and
		// no fruit counts as eaten.
		Drag(all[0], 3f, 0f);
		At(all[0], -0.18f, -3.66f);
		Assert.Equal(0, Game.FruitEatCount);
		foreach (GameObject o in all)
		{
			Drag(o, 0f, 0f);
			Host.Run(4.5f);
		}
		Assert.True(next.activeSelf && all[0].GetComponent<BoxCollider>().enabled);
		At(((AppleDrag)f[5]).AppleObject, -7f, 0f);
	}

	[Fact]
	public void MaskOnBringsCottonBottleAndPicker()
	{
		MaskScript m = Script<MaskScript>(-0.0028f, -6.7039f);
		Put(m.MaskDot, 0f, 2f, false);
		foreach (GameObject o in new[] { m.Cotton, m.detolBottel, m.Picker })
			Put(o, 8f, 0f, false);
		Miss(m.gameObject);
		Assert.False(m.MaskDot.activeSelf || m.Cotton.activeSelf);
		Drag(m.gameObject, 0f, 2f);
		Host.Run(1f);
		// The mask settles at (0.05, -1.83), and Picker and detolBottel, put at 8, come to 2.21
		// and -2.2.
		At(m.gameObject, 0.05f, -1.83f);
		At(m.Picker, 2.21f, 0f);
		At(m.detolBottel, -2.2f, 0f);
		Assert.True(m.Cotton.activeSelf && !m.Eyeblink.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void TappingTheCapWakesThePicker()
	{
		BottleCap c = Script<BottleCap>();
		// All three components start off. One tap must turn on the picker's collider and ScaleTo
		// and the cap's sound, and turn off the cap's renderer and collider while leaving it
		// active.
		c.Picker.GetComponent<BoxCollider>().enabled = c.Picker.GetComponent<ScaleTo>().enabled = c.GetComponent<AudioSource>().enabled = false;
		Host.Frame();
		Host.Tap(c.gameObject);
		Assert.True(c.Picker.GetComponent<BoxCollider>().enabled && c.Picker.GetComponent<ScaleTo>().enabled);
		Assert.True(c.GetComponent<AudioSource>().enabled && c.gameObject.activeSelf);
		Assert.False(c.GetComponent<MeshRenderer>().enabled || c.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void CottonWipesTheDustThenSuitPanel()
	{
		CottonDrag c = Script<CottonDrag>(0f, -3.45f);
		Put(c.DustEffect, 0f, 2f);
		// The bar child starts at y scale 0, and 1.8 s on the dust must bring it to 1 within one
		// decimal place.
		Kid(Kids(c.Pbar, 1), 0).transform.localScale = new Vector3(1f, 0f, 1f);
		Off(c.Pbar, c.SuitPanel, c.Baloons, c.pointer);
		Miss(c.gameObject);
		Assert.False(c.Pbar.activeSelf);
		Hold(c.gameObject, 0f, 2f, 1.8f);
		Assert.True(c.SuitPanel.activeSelf && c.Baloons.activeSelf && !c.gameObject.activeSelf);
		Assert.Equal(1f, Kid(c.Pbar).transform.localScale.y, 1);
	}

	[Fact]
	public void ThreeScissorsCutTheVeinAndBringTheMagnifier()
	{
		SizzerDrag[] s = new SizzerDrag[3];
		for (int i = 0; i < 3; i++)
		{
			s[i] = Script<SizzerDrag>(i - 1f, -4f);
			Kids(s[i].gameObject, 2);
			s[i].Xpos = i - 1f;
			s[i].Ypos = -4f;
		}
		// Links every GameObject field of the three scissors. S1, S2 and CuttinSizzer point at
		// scissors 0, 1 and 2. Every other GameObject field takes scissor 0's value, so all three
		// share one Vein, CuttingEffect and WoundMagnifier.
		foreach (FieldInfo f in typeof(SizzerDrag).GetFields())
			if (f.FieldType == typeof(GameObject))
				foreach (SizzerDrag d in s)
					f.SetValue(d, f.Name == "S1" ? s[0].gameObject : f.Name == "S2" ? s[1].gameObject : f.Name == "CuttinSizzer" ? s[2].gameObject : f.GetValue(s[0]));
		Put(s[0].Vein, 0f, 2f);
		Put(s[0].WoundMagnifier, 8f, 0f, false);
		Off(s[0].CuttingEffect);
		s[2].GetComponent<BoxCollider>().enabled = false;
		Miss(s[0].gameObject);
		Assert.Equal(0, Game.SizzerCount);
		foreach (SizzerDrag d in s)
		{
			Drag(d.gameObject, 0f, 2f);
			Host.Run(0.5f);
		}
		// After three drops and 3.5 s more, the cutting effect shows and scissor 1 is hidden. The
		// magnifier comes from 8 to 0.087 and the vein moves to x = 5.
		Host.Run(3.5f);
		Assert.True(s[0].CuttingEffect.activeSelf && !s[1].gameObject.activeSelf);
		At(s[0].WoundMagnifier, 0.087f, 0f);
		At(s[0].Vein, 5f, 2f);
	}

	[Fact]
	public void MagnifierOnTheWoundGrowsAndLoadsTheGermGame()
	{
		CuttingEffectClick m = Script<CuttingEffectClick>(0.087f, -3.44f);
		Put(m.OnClickEffect, 0f, 2f);
		Off(m.WoundPointer);
		Miss(m.gameObject);
		// Nothing is loaded after a miss. The drop must grow the magnifier to scale 2 and load
		// level 10.
		Assert.Null(Host.Loaded);
		Drag(m.gameObject, 0f, 2f);
		Host.Run(2.5f);
		Assert.Equal(2f, m.transform.localScale.x);
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void BandageOnThePointerBringsTheCylinder()
	{
		Bandage b = Script<Bandage>(0f, -3.63f);
		Put(b.BandagePointer, 0f, 2f, false);
		Put(b.Cylinder, 8f, 0f, false);
		Miss(b.gameObject);
		Assert.False(b.BandagePointer.activeSelf || b.Cylinder.activeSelf);
		Drag(b.gameObject, 0f, 2f);
		Host.Run(1f);
		At(b.gameObject, -0.24f, -0.32f);
		At(b.Cylinder, 0f, 0f);
	}

	[Fact]
	public void MommyOnTheScaleTurnsTheNeedleAndShowsWeight()
	{
		WeightChecking w = Script<WeightChecking>(-1.81f, -0.91f);
		Put(w.WeightMachine, 0f, 2f);
		// Kids returns Weightpoint itself, which is hidden with its single needle child.
		Kids(w.Weightpoint, 1).SetActive(false);
		Off(w.nextButton, w.WeightText);
		Miss(w.gameObject);
		Assert.False(w.Weightpoint.activeSelf);
		Drag(w.gameObject, 0f, 2f);
		Host.Run(2.5f);
		// The needle must be turned to -67.4 about z, and Weightpoint hidden again.
		Assert.Equal(-67.4f, Kid(w.Weightpoint, 0).transform.localRotation.euler.z);
		Assert.True(w.nextButton.activeSelf && w.WeightText.activeSelf && !w.Weightpoint.activeSelf);
	}

	[Fact]
	public void SmashingTheEighthGermBringsStarsAndHook()
	{
		GameObject germs = Go("Germs"), hook = Go("Hook", 8f), star = Go("Star"), sound = Go("GermSound");
		star.SetActive(false);
		GermSmashing[] g = new GermSmashing[8];
		for (int i = 0; i < 8; i++)
		{
			// Eight germs at x = -3.5 to 3.5 under one Germs parent, all sharing Hook,
			// StarParticle and GermSound.
			g[i] = Go("germ", i - 3.5f, 0f, germs).AddComponent<GermSmashing>();
			g[i].Germs = germs;
			g[i].Hook = hook;
			g[i].StarParticle = star;
			g[i].GermSound = sound;
		}
		Host.Frame();
		for (int i = 0; i < 8; i++)
		{
			Host.Tap(g[i].gameObject);
			Host.Run(0.6f);
			// The star shows only after the eighth tap, i = 7.
			Assert.Equal(i == 7, star.activeSelf);
		}
		Host.Run(0.5f);
		At(hook, 0f, 0f);
		Assert.False(sound.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void NineStitchesOverThreeWoundsThenBandage()
	{
		NeedelScript n = Script<NeedelScript>(0f, -4.35f);
		Put(n.NeedelPoint, 0f, 2f, false);
		Put(n.Bandage, 8f, 0f, false);
		// Three wounds, each with four children of its own.
		Kids(n.WoundS, 3, 4);
		Miss(n.gameObject);
		Assert.False(n.NeedelPoint.activeSelf);
		for (int i = 0; i < 9; i++)
		{
			// NeedelPoint's position is read again before each of the nine drags.
			Vector3 p = n.NeedelPoint.transform.position;
			Drag(n.gameObject, p.x, p.y);
			Host.Run(1.2f);
		}
		Host.Run(0.5f);
		Assert.Equal(9, n.count);
		Assert.False(n.gameObject.activeSelf);
		At(n.Bandage, 0f, 0f);
	}
}
