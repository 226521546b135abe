/*
 * Tests the tool scripts of the anamnesis, exam and before-surgery scenes, one method per tool.
 * Each test builds the tool with Script, gives its fields children, and hides the parts the scene
 * starts without. It then calls Miss, which checks that a drop away from every target sends the
 * tool home. Finally it drags, holds or taps the tool onto its target and runs the clock. The
 * asserts check what shows or hides, text values, sprite alpha, scales, and where the tool and the
 * next tool end.
 */
using UnityEngine;
using Xunit;

/// <summary>B1–B11: the tools of the anamnesis, physical exam and before-surgery scenes.</summary>
public class ToolTests1 : Play
{
	/// <summary>
	/// Sets the world position with z = 0. A next tool put at x = 8 lets a test see it arrive at 0
	/// later.
	/// </summary>
	static void At(GameObject o, float x, float y = 0f) { o.transform.position = new Vector3(x, y, 0f); }

	[Fact]
	public void MaskOnTheFaceMakesHerSadAndBringsTheOxygenMachine()
	{
		DragMask s = Script<DragMask>(-0.1751425f, -4.9f);
		// MaskCollider becomes a child of the tool, so it follows the tool while dragged.
		s.MaskCollider.transform.parent = s.transform;
		Kids(s.Characters, 1, 1);
		Kids(s.HappyFace, 1);
		Off(Kid(Kids(s.SadFace, 1)), s.Steam, s.Pointer);
		Miss(s.gameObject);
		Assert.False(s.Steam.activeSelf || s.Pointer.activeSelf);
		Drag(s.gameObject, 0f, 2f);
		Host.Run(1.1f);
		Assert.True(Kid(s.SadFace).activeSelf && s.Steam.activeSelf && !Kid(s.HappyFace).activeSelf);
		// The mask ends at y = 1.29 rather than at the drop point y = 2, and the oxygen machine
		// ends at x = -1.76.
		Assert.Equal(1.29f, s.transform.position.y);
		Assert.Equal(-1.76f, s.OxyMachine.transform.position.x);
	}

	[Fact]
	public void OxygenTapPutsTheMaskOnAndThreeSecondsLaterSheIsHappy()
	{
		OxiScript s = Script<OxiScript>();
		Kids(s.gameObject, 1);
		Kids(s.OxiScreen, 3);
		Kids(s.Characters, 1, 1);
		Kids(s.SadFace, 1);
		Off(Kid(s.OxiScreen, 2), Kid(Kids(s.HappyFace, 1)), s.Baloons);
		Host.Frame();
		Host.Tap(s.gameObject);
		// 2.9 s after the first tap, screen child 2 shows but Baloons do not. The second tap, at
		// 3.9 s, hides screen child 0, and 0.5 s later balloons and the happy face show.
		Host.Run(2.9f);
		Assert.True(Kid(s.OxiScreen, 2).activeSelf && !s.Baloons.activeSelf);
		Host.Run(1f);
		Host.Tap(s.gameObject);
		Assert.False(Kid(s.OxiScreen).activeSelf);
		Host.Run(0.5f);
		Assert.True(s.Baloons.activeSelf && Kid(s.HappyFace).activeSelf);
		Assert.Equal(2.55f, s.NextButton.transform.position.x);
		Assert.True(s.OxiScreen.destroyed && s.OxiMask.destroyed);
	}

	[Fact]
	public void SprayHeldOnTheSpotUntilOpaqueBringsTheInjection()
	{
		DragSpray s = Script<DragSpray>(0f, -3.94f);
		s.SprayAfterPick.transform.parent = s.transform;
		Off(s.SprayAfterPick, s.Pointer);
		Kids(s.SprayBar, 1);
		At(s.SprayEffect, 0f, 1f);
		At(s.Injection, 8f);
		tk2dSprite spot = s.SprayEffect.GetComponent<tk2dSprite>();
		// The spot starts fully transparent, and a 2 s hold on it must bring its alpha to at least
		// 1.
		spot.color = new Color(1f, 1f, 1f, 0f);
		Miss(s.gameObject);
		Assert.False(s.SprayAfterPick.activeSelf || spot.color.a > 0f);
		Host.Press(s.gameObject);
		// Press, move and run before releasing: this is a hold on the spot, unlike Drag, which
		// lets go at once.
		Host.Move(new Vector3(0f, 1f, 0f));
		Host.Run(2f);
		Host.Release();
		Host.Run(0.5f);
		Assert.True(spot.color.a >= 1f && !s.SprayBar.activeSelf);
		// The spray leaves to x = -8, and the injection, put at 8, comes to 0.
		Assert.Equal(-8f, s.transform.position.x);
		Assert.Equal(0f, s.Injection.transform.position.x);
	}

	[Fact]
	public void InjectionOnTheSpotInjectsLeavesAndBringsTheMask()
	{
		DragInjection s = Script<DragInjection>(0f, -4.14f);
		s.InjectionCollider.transform.parent = s.transform;
		At(s.DetEffect, 0f, 1f);
		At(s.Mask, 8f);
		Kids(s.HappyFace, 1);
		Off(Kid(Kids(s.SadFace, 1)), s.Mask, s.Pointer);
		Miss(s.gameObject);
		Assert.False(s.Pointer.activeSelf || Kid(s.SadFace).activeSelf);
		Drag(s.gameObject, 0f, 1f);
		// 2.05 s after the drop the sad face shows and Filler's y scale is 0. By 4.05 s DetEffect
		// and the sad face are hidden again and the mask has come from 8 to 0.
		Host.Run(2.05f);
		Assert.True(Kid(s.SadFace).activeSelf);
		Assert.Equal(0f, s.Filler.transform.localScale.y);
		Host.Run(2f);
		Assert.False(s.DetEffect.activeSelf || Kid(s.SadFace).activeSelf);
		Assert.Equal(0f, s.Mask.transform.position.x);
	}

	[Fact]
	public void BpCuffThenEightBulbRoundsSendTheMachineAway()
	{
		DragBpMachine s = Script<DragBpMachine>(0f, -4.14f);
		At(Kids(s.BpMachine, 2), 1f, -1f);
		// The machine's child carries the text mesh that shows the reading.
		Kid(Kids(s.Machine, 1)).AddComponent<tk2dTextMesh>();
		At(s.NextTool, 8f);
		Off(s.BpMachine, s.Pointer);
		Miss(s.gameObject);
		Assert.False(s.BpMachine.activeSelf);
		Drag(s.gameObject, 1f, -1f);
		// ShowAnim is called directly for each bulb round, 1 s apart. After eight rounds the text
		// is "119" and the machine is still at y = -3.88. A ninth call sends it to y = -10 and the
		// next tool to x = 0.
		for (int i = 0; i < 8; i++)
		{
			s.ShowAnim();
			Host.Run(1f);
		}
		Assert.Equal("119", Kid(s.Machine).GetComponent<tk2dTextMesh>().text);
		Assert.Equal(-3.88f, s.Machine.transform.position.y);
		s.ShowAnim();
		Host.Run(1.5f);
		Assert.Equal(-10f, s.Machine.transform.position.y);
		Assert.Equal(0f, s.NextTool.transform.position.x);
		Assert.False(s.BpMachine.activeSelf);
	}

	[Fact]
	public void RetractorOpensTheSkinWithBothOpeners()
	{
		DragRetracter s = Script<DragRetracter>(0f, -3.75f);
		// The drops at (0, 0) and (2, 0) leave opener 0 at -0.8 and opener 1 at 2.8, each 0.8 out
		// from its point.
		At(Kid(Kids(s.openers, 2), 1), 2f);
		At(s.Next, 8f);
		Off(Kid(s.openers), Kid(s.openers, 1), s.SkinOpening, s.Baloons, s.pointer);
		Miss(s.gameObject);
		Assert.False(Kid(s.openers).activeSelf);
		Drag(s.gameObject, 0f, 0f);
		Host.Run(0.3f);
		Drag(s.gameObject, 2f, 0f);
		Host.Run(2f);
		Assert.Equal(-0.8f, Kid(s.openers).transform.position.x);
		Assert.Equal(2.8f, Kid(s.openers, 1).transform.position.x);
		Assert.True(s.SkinOpening.activeSelf && s.Baloons.activeSelf && s.gameObject.destroyed);
		Assert.Equal(2.54f, s.Next.transform.position.x);
	}

	[Fact]
	public void ThermometerCountsToAHundredThenTheStethoscopeComes()
	{
		DragThermometer s = Script<DragThermometer>(0f, -4.19f);
		// Kids returns the object it was given, so t is the thermometer's own object, now with
		// three children. Child 0 carries the text that reaches "100" within 7 s.
		GameObject t = Kids(s.gameObject, 3);
		Kid(t).AddComponent<tk2dTextMesh>();
		At(s.Pointer, 0f, 1f);
		At(s.StethoScop, 8f);
		Kids(s.HappyFace, 1);
		Off(Kid(t), Kid(t, 1), Kid(t, 2), Kid(Kids(s.SadFace, 1)), s.Pointer);
		Miss(t);
		Assert.False(Kid(t, 2).activeSelf);
		Drag(t, 0f, 1f);
		Host.Run(7f);
		Assert.Equal("100", Kid(t).GetComponent<tk2dTextMesh>().text);
		Assert.True(Kid(s.HappyFace).activeSelf && !Kid(s.SadFace).activeSelf);
		Assert.Equal(0f, s.StethoScop.transform.position.x);
	}

	[Fact]
	public void ShampooLathersFourSpotsThenEnablesTheNextTool()
	{
		DragShampoo s = Script<DragShampoo>(-2.35f, 2.07f);
		Kids(s.gameObject, 1);
		Kids(s.ShampooEffect, 4);
		for (int i = 0; i < 4; i++)
		{
			// Four lather spots in a 2 by 2 grid: i = 0..3 gives (0, 0), (2, 0), (0, -2) and (2,
			// -2), each with its renderer off.
			At(Kid(s.ShampooEffect, i), i % 2 * 2f, i / 2 * -2f);
			Kid(s.ShampooEffect, i).GetComponent<MeshRenderer>().enabled = false;
		}
		s.NextTool.GetComponent<BoxCollider>().enabled = s.NextButton.GetComponent<ScaleTo>().enabled = false;
		Miss(s.gameObject);
		Assert.False(Kid(s.ShampooEffect).GetComponent<MeshRenderer>().enabled);
		Host.Press(s.gameObject);
		// One press passes over all four spots before release. Afterwards NextTool's collider and
		// NextButton's ScaleTo are on, and the shampoo is back at its start.
		for (int i = 0; i < 4; i++)
			Host.Move(Kid(s.ShampooEffect, i).transform.position);
		Host.Release();
		Host.Run(0.3f);
		Assert.True(s.NextTool.GetComponent<BoxCollider>().enabled && s.NextButton.GetComponent<ScaleTo>().enabled);
		Assert.Equal(new Vector3(-2.35f, 2.07f, 0f), s.transform.position);
	}

	[Fact]
	public void LotionLetsTwoDropsFallAndFadeThenTheNextTool()
	{
		DragLotion s = Script<DragLotion>(1.38f, -3.74f);
		Kids(s.gameObject, 1);
		foreach (Transform d in Kids(s.Drops, 2).transform.children)
		{
			// Each drop gets a disabled FadeOut and is hidden. After 6 s both drops must be at y =
			// -2 with alpha 0 or below.
			d.gameObject.AddComponent<FadeOut>().enabled = false;
			d.gameObject.SetActive(false);
		}
		s.NextTool.GetComponent<BoxCollider>().enabled = false;
		Off(s.NextTool, s.Pointer);
		Miss(s.gameObject);
		Assert.False(Kid(s.Drops).activeSelf);
		Drag(s.gameObject, 0.91f, 0f);
		Host.Run(6f);
		foreach (Transform d in s.Drops.transform.children)
			Assert.True(d.GetComponent<tk2dSprite>().color.a <= 0f && d.position.y == -2f);
		Assert.True(s.NextTool.activeSelf && s.NextTool.GetComponent<BoxCollider>().enabled && !s.gameObject.activeSelf);
	}

	[Fact]
	public void ScrewPutsACucumberSliceOnEachEyeThenTheNextTool()
	{
		DragScrew s = Script<DragScrew>(0f, -4.13f);
		// The slices sit over the eyes at (-1, 1) and (1, 1), the two drop points.
		At(Kid(Kids(s.Cucumber, 2)), -1f, 1f);
		At(Kid(s.Cucumber, 1), 1f, 1f);
		Off(Kid(s.Cucumber), Kid(s.Cucumber, 1), s.NextTool, s.Pointer);
		Miss(s.gameObject);
		Assert.False(Kid(s.Cucumber).activeSelf);
		Drag(s.gameObject, -1f, 1f);
		Host.Run(0.6f);
		Drag(s.gameObject, 1f, 1f);
		Host.Run(0.3f);
		Assert.True(Kid(s.Cucumber).activeSelf && Kid(s.Cucumber, 1).activeSelf);
		Assert.True(s.NextTool.activeSelf && s.gameObject.destroyed);
	}

	[Fact]
	public void HookHoldsTheSkinThenTheScalpelComes()
	{
		DragHook s = Script<DragHook>(0f, -3.89f);
		Kids(s.gameObject, 1);
		At(s.Scalpel, 8f);
		// SkinToHold starts with y scale 0 and must reach 1 within 1.6 s of the drop, while the
		// hook settles at (0.55, -1.02).
		s.SkinToHold.transform.localScale = new Vector3(1f, 0f, 1f);
		s.Pointer.SetActive(false);
		Miss(s.gameObject);
		Assert.False(s.Pointer.activeSelf);
		Drag(s.gameObject, 0f, 0f);
		Host.Run(1.6f);
		Assert.Equal(1f, s.SkinToHold.transform.localScale.y);
		Assert.Equal(new Vector3(0.55f, -1.02f, 0f), s.transform.position);
		Assert.Equal(0f, s.Scalpel.transform.position.x);
	}
}
