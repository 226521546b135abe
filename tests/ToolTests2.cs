/*
 * Tests surgery, nail, electrode and face tools that work over time or over many spots. Each test
 * calls Miss first. It then drags the tool once, holds it on a target with Hold, or sweeps it over
 * every child of a spot container with Over. The asserts check the resulting alphas, scales and
 * visibility, and where the tool and the next tool end. A reads a sprite's alpha.
 */
using UnityEngine;
using Xunit;

/// <summary>B12-B22: surgery, nail, electrode and face tools dragged onto the patient.</summary>
public class ToolTests2 : Play
{
	/// <summary>
	/// Adds 37 children on y = 2, spaced 2 apart from x = 0 to x = 72.
	/// </summary>
	static GameObject Spots(GameObject o)
	{
		for (int i = 0; i < 37; i++)
			Go("s", i * 2f, 2f, o);
		return o;
	}

	/// <summary>
	/// Keeps one press down and visits the children in order, resting 0.6 s on each. With 37 spots
	/// that is 22.2 s before release, then 0.4 s more.
	/// </summary>
	static void Over(MonoBehaviour tool, GameObject spots)
	{
		Host.Press(tool.gameObject);
		foreach (Transform s in spots.transform.children)
		{
			Host.Move(s.position);
			Host.Run(0.6f);
		}
		Host.Release();
		Host.Run(0.4f);
	}

	/// <summary>
	/// Holds the tool on the target's position for 2 s, releases, and runs 0.6 s more.
	/// </summary>
	static void Hold(MonoBehaviour tool, GameObject target)
	{
		Host.Press(tool.gameObject);
		Host.Move(target.transform.position);
		Host.Run(2f);
		Host.Release();
		Host.Run(0.6f);
	}

	static float A(GameObject o) { return o.GetComponent<tk2dSprite>().color.a; }

	[Fact]
	public void SkinCutterCutsThenLayersLeaveAndSuctionComes()
	{
		DragSkinCutter s = Script<DragSkinCutter>(0f, -4.28f);
		Kids(s.gameObject, 1);
		s.Suction.transform.position = new Vector3(8f, 0f, 0f);
		Miss(s.gameObject);
		Assert.Equal(8f, s.Suction.transform.position.x);
		// 8.1 s after the drop, the cutter's sorting order is 14 and the skin layer has moved to x
		// = 9. The suction, put at 8, has come to 0, and the cutter has left to -8.
		Drag(s.gameObject, 1.37f, -0.68f);
		Host.Run(8.1f);
		Assert.Equal(14, s.GetComponent<tk2dSprite>().SortingOrder);
		Assert.Equal(9f, s.SkinLayer.transform.position.x);
		Assert.Equal(0f, s.Suction.transform.position.x);
		Assert.Equal(-8f, s.transform.position.x);
	}

	[Fact]
	public void SuctionGunSucksTheWaterThenBalloonsAndNext()
	{
		DragSuctionGun s = Script<DragSuctionGun>(0f, -4.17f);
		Kids(s.gameObject, 1);
		s.Baloons.SetActive(false);
		Miss(s.gameObject);
		Drag(s.gameObject, 0.2f, -0.96f);
		Host.Run(8.4f);
		Assert.Equal(0f, s.Water.transform.localScale.y);
		Assert.True(s.Baloons.activeSelf);
		Assert.Equal(2.52f, s.Next.transform.position.x);
		Assert.Equal(-10f, s.transform.position.x);
	}

	[Fact]
	public void RingsOnTheHandsShowTheWeddingThenNext()
	{
		DragMRing m = Script<DragMRing>(0f, -3.37f);
		DragFRing f = Script<DragFRing>(0f, -3.37f);
		Kids(m.gameObject, 1);
		Kids(f.gameObject, 1);
		m.Pointer.transform.position = new Vector3(1f, 1f, 0f);
		f.Pointer.transform.position = new Vector3(-1f, 1f, 0f);
		// Both rings share one pop-up: the female ring's PopUp is the male ring's GirlRingPopUp.
		// It starts at scale 0 and must reach 1 after the male ring is placed.
		f.PopUp = m.GirlRingPopUp;
		m.GirlRingPopUp.transform.localScale = new Vector3(0f, 0f, 0f);
		m.RingOnHand.SetActive(false);
		f.WeddingPopUp.SetActive(false);
		Miss(m.gameObject);
		Assert.False(m.RingOnHand.activeSelf);
		Drag(m.gameObject, 1f, 1f);
		Host.Run(5.1f);
		Assert.True(m.RingOnHand.activeSelf);
		Assert.True(m.PopUp.destroyed);
		Assert.Equal(1f, m.GirlRingPopUp.transform.localScale.x);
		Drag(f.gameObject, -1f, 1f);
		// The wedding pop-up shows 4.1 s after the female ring's drop and hides again within 5 s
		// more.
		Host.Run(4.1f);
		Assert.True(f.WeddingPopUp.activeSelf);
		Host.Run(5f);
		Assert.False(f.WeddingPopUp.activeSelf);
		Assert.True(f.PopUp.destroyed);
		Assert.Equal(2.44f, f.Next.transform.position.x);
	}

	[Fact]
	public void DirtRemoverFadesTheDirtThenNextTool()
	{
		DragDirtRemover s = Script<DragDirtRemover>(-1.31f, -4.03f);
		Kids(s.gameObject, 1);
		Kids(s.Pbar, 1);
		s.Dirt.transform.position = new Vector3(1f, 1f, 0f);
		s.NextTool.SetActive(false);
		s.NextTool.GetComponent<BoxCollider>().enabled = false;
		Miss(s.gameObject);
		// Dirt starts at alpha 1. A 2 s Hold must fade it to 0 or below, hide Pbar, and show
		// NextTool with its collider on.
		Assert.Equal(1f, A(s.Dirt));
		Hold(s, s.Dirt);
		Assert.True(A(s.Dirt) <= 0f);
		Assert.False(s.Pbar.activeSelf);
		Assert.True(s.NextTool.activeSelf && s.NextTool.GetComponent<BoxCollider>().enabled);
		Assert.False(s.gameObject.activeSelf);
	}

	[Fact]
	public void HairPluckerPullsEveryHairThenNextTool()
	{
		DragHairPlucker s = Script<DragHairPlucker>(-2.44f, -4.19f);
		Kids(s.gameObject, 2);
		// Three hairs at x = -1, 1 and 3 on y = 1. One press passes over each, and each must end
		// at y = -10.
		for (int i = 0; i < 3; i++)
			Go("h", i * 2f - 1f, 1f, s.Hairs);
		s.NextTool.SetActive(false);
		Miss(s.gameObject);
		Host.Press(s.gameObject);
		foreach (Transform h in s.Hairs.transform.children)
			Host.Move(h.position);
		Host.Release();
		Host.Run(0.6f);
		foreach (Transform h in s.Hairs.transform.children)
			Assert.Equal(-10f, h.position.y);
		Assert.True(s.NextTool.activeSelf);
		Assert.False(s.gameObject.activeSelf);
	}

	[Fact]
	public void ThreeBandagesThenBalloonsAndNext()
	{
		DragBandage s = Script<DragBandage>(0f, -4.09f);
		Kids(s.BanApply, 3);
		foreach (Transform b in s.BanApply.transform.children)
			b.localScale = new Vector3(1f, 0f, 1f);
		s.Baloons.SetActive(false);
		Miss(s.gameObject);
		Assert.Equal(0f, s.BanApply.transform.GetChild(0).localScale.y);
		// Three drop points, each followed by 1.5 s and the last by 0.6 s more. After that every
		// BanApply child is at y scale 1.
		foreach (Vector3 p in new[] { new Vector3(0.97f, 2.37f), new Vector3(-0.86f, 1.11f), new Vector3(1.53f, 0.53f) })
		{
			Drag(s.gameObject, p.x, p.y);
			Host.Run(1.5f);
		}
		Host.Run(0.6f);
		foreach (Transform b in s.BanApply.transform.children)
			Assert.Equal(1f, b.localScale.y);
		Assert.True(s.Baloons.activeSelf);
		Assert.Equal(2.52f, s.NextButton.transform.position.x);
		Assert.True(s.destroyed);
	}

	[Fact]
	public void BothElectrodesBringTheMachineAndXrayThenNextTools()
	{
		DragElectrode1 a = Script<DragElectrode1>(-0.9f, -3.67f);
		DragElectrode2 b = Go("e2", 0.32f, -3.67f).AddComponent<DragElectrode2>();
		// DragElectrode2 takes DragElectrode1's value for each of its public fields by name, so
		// both share one Machine, Xray and Background. Each field of DragElectrode2 must exist on
		// DragElectrode1, or GetField yields null. Afterwards each ElectrodeAfterPick2 is pointed
		// at the other electrode.
		foreach (var f in typeof(DragElectrode2).GetFields())
			f.SetValue(b, typeof(DragElectrode1).GetField(f.Name).GetValue(a));
		a.ElectrodeAfterPick2 = b.gameObject;
		b.ElectrodeAfterPick2 = a.gameObject;
		a.Background.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		a.Xray.SetActive(false);
		a.Machine.transform.position = new Vector3(8f, 0f, 0f);
		Miss(a.gameObject);
		Drag(a.gameObject, -1.02f, 0.6f);
		Host.Run(1f);
		// After only the first electrode the machine, put at 8, has not moved. The second drop
		// brings Xray, its pointer and an opaque background.
		Assert.Equal(8f, a.Machine.transform.position.x);
		Drag(b.gameObject, 0.82f, 0.89f);
		Host.Run(2.2f);
		Assert.True(a.Xray.activeSelf && a.XrayPointer.activeSelf);
		Assert.True(A(a.Background) >= 1f);
		Host.Run(3.5f);
		Assert.False(a.Background.activeSelf);
		Assert.Equal(-8f, a.Machine.transform.position.x);
		Assert.Equal(-8f, a.transform.position.x);
		Assert.Equal(-8f, b.transform.position.x);
		Assert.Equal(-2.09f, a.Bottle.transform.position.x);
		Assert.Equal(1.66f, a.Picker.transform.position.x);
		Assert.Equal(-0.33f, a.Cotton.transform.position.x);
	}

	[Fact]
	public void SoapFillsAllSpotsThenShower()
	{
		DragSoap s = Script<DragSoap>(-2.15f, -4.19f);
		Spots(s.SoapEffect);
		// Every soap spot starts transparent, and Over must raise each one to alpha 1.
		foreach (Transform t in s.SoapEffect.transform.children)
			t.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		s.Shower.SetActive(false);
		Kids(s.Pbar, 1);
		Miss(s.gameObject);
		Over(s, s.SoapEffect);
		foreach (Transform t in s.SoapEffect.transform.children)
			Assert.True(A(t.gameObject) >= 1f);
		Assert.True(s.Shower.activeSelf);
		Assert.True(s.destroyed);
	}

	[Fact]
	public void ShowerRinsesSpotsThenTowelAndSecondPassWashesTheMask()
	{
		DragShower s = Script<DragShower>(-0.98f, -4.28f);
		Spots(s.SoapEffect);
		// ShowerCollider becomes the shower's child, so it moves with it.
		s.ShowerCollider.transform.parent = s.transform;
		s.Bubbles.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		s.Mask.transform.position = new Vector3(3f, -1f, 0f);
		s.Towel.SetActive(false);
		s.Baloons.SetActive(false);
		Kids(s.Pbar, 1);
		Miss(s.gameObject);
		Assert.True(s.SoapEffect.transform.GetChild(0).gameObject.activeSelf);
		Over(s, s.SoapEffect);
		// After the rinse every soap spot is hidden, FaceMud is below alpha 1, Bubbles are above
		// 0, the towel shows and the shower has hidden itself.
		Assert.True(s.SoapEffect.transform.children.TrueForAll(t => !t.gameObject.activeSelf));
		Assert.True(A(s.FaceMud) < 1f && A(s.Bubbles) > 0f);
		Assert.True(s.Towel.activeSelf);
		Assert.False(s.gameObject.activeSelf);
		// The test shows the shower again for its second use, a 2 s hold on the mask at (3, -1)
		// that must fade it out.
		s.gameObject.SetActive(true);
		Hold(s, s.Mask);
		Assert.True(A(s.Mask) <= 0f);
		Assert.True(s.Baloons.activeSelf);
		Assert.Equal(2.4f, s.Next.transform.position.x);
		Assert.True(s.destroyed);
	}

	[Fact]
	public void TowelDriesTheWaterThenPimpleRemover()
	{
		DragTowel s = Script<DragTowel>(0.03f, -4.35f);
		Kids(s.Pbar, 1);
		s.ShowerEffect.transform.position = new Vector3(1f, 1f, 0f);
		s.PimpleRemover.SetActive(false);
		s.PimpleRemover.GetComponent<BoxCollider>().enabled = false;
		Miss(s.gameObject);
		Assert.Equal(1f, A(s.ShowerEffect));
		// ShowerEffect starts at alpha 1 and must fade to 0 or below under the hold.
		Hold(s, s.ShowerEffect);
		Assert.True(A(s.ShowerEffect) <= 0f);
		Assert.True(s.PimpleRemover.activeSelf && s.PimpleRemover.GetComponent<BoxCollider>().enabled);
		Assert.True(s.destroyed);
	}

	[Fact]
	public void FivePimplesThenBowlAndScrub()
	{
		DragPimpleRemover s = Script<DragPimpleRemover>(0.14f, -4.01f);
		s.pimpleCollider.transform.parent = s.transform;
		// Five pimples at x = -4, -2, 0, 2 and 4, each given its own drag and 1.3 s; all must be
		// hidden afterwards.
		for (int i = 0; i < 5; i++)
			Go("p", i * 2f - 4f, 0f, s.pimples);
		s.Bowl.SetActive(false);
		Miss(s.gameObject);
		foreach (Transform p in s.pimples.transform.children)
		{
			Drag(s.gameObject, p.position.x, p.position.y);
			Host.Run(1.3f);
		}
		Assert.True(s.pimples.transform.children.TrueForAll(p => !p.gameObject.activeSelf));
		Assert.True(s.Bowl.activeSelf && s.Bowl.GetComponent<BoxCollider>().enabled);
		Assert.True(s.ScrubButton.GetComponent<ScaleTo>().enabled);
		Assert.True(s.destroyed);
	}
}
