/*
 * Drives the check-up scene through the Host frame loop. Scene builds the CheckUpMain script with
 * every tool object and both mommies hidden, hands each tool script the objects it needs, and runs
 * 1.1 s of frames before the test starts. The first test works each tool in turn, by its menu
 * button, a drag or a tap, and waits out each tool. It then checks that the tissue leaves the Next
 * button showing before Nextbutton loads level 1. The second test checks only which mommy shows
 * and the level Next sets for her.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>A16, B28-B35: the check-up scene (CheckUpMain) played tool by tool.</summary>
public class CheckUpTests : Play
{
	/// <summary>
	/// Shared by Scene and the first test. The tube, spray and tissue scripts all get this one gel
	/// point.
	/// </summary>
	GameObject gel;
	TissueCheckUpDrag tissue;

	CheckUpMain Scene()
	{
		CheckUpMain m = Script<CheckUpMain>();
		// GetChild(7) below needs at least eight tools. The child index picks which tool object
		// each script is given.
		Transform tools = Kids(m.Tools, 8).transform;
		Transform mommies = Kids(m.Character, 2).transform;
		gel = Go("TubePoint");
		// All start inactive, so anything visible later was switched on by the scripts. That
		// includes both mommies, so the test can see Start show one of them by Game.Character.
		foreach (GameObject o in new[] { m.Thermameter, m.ThermoBar, m.Stetho, m.StethoMachine, m.OxiCelender, m.OxiMask, m.Screen, m.EcgPoint1, m.EcgPoint2, m.EcgScreen, m.Tube, m.Spray, m.Tissue, m.Loading, mommies.GetChild(0).gameObject, mommies.GetChild(1).gameObject, gel })
			o.SetActive(false);
		Kids(m.Injection, 3);
		Kids(m.ThermoBar, 1);
		Kids(m.Stetho, 1);
		Kids(m.StethoMachine, 1);
		Kids(m.Spray, 1);
		Kids(m.Tissue, 2);
		Join<InjectionScript>(m.Injection, "Tray", m.Tray, "Thermameter", tools.GetChild(1).gameObject, "Xpoint", -1.5f);
		Join<ThermaMeterScript>(m.Thermameter, "ThermoBar", m.ThermoBar, "Stetho", m.Stetho, "StethoScreen", m.StethoMachine);
		Join<StethoScript>(m.Stetho, "StethoMachine", m.StethoMachine);
		Join<OXigenScript>(m.OxiCelender, "Scroller", m.ToolsScroller, "EcgScreen", tools.GetChild(4).gameObject, "Tray", m.Tray, "OxygenCylender", m.OxiCelender, "OxygenMask", m.OxiMask);
		Join<PointsEcgDrag>(m.EcgPoint1, "screeen", m.Screen, "mask", m.OxiMask, "EcgScreen", m.EcgScreen, "Point2", m.EcgPoint2);
		Join<PointEcgDrag2>(m.EcgPoint2, "screen", m.Screen, "mask", m.OxiMask, "EcgScreen", m.EcgScreen, "Point", m.EcgPoint1);
		Join<TubeScript>(m.Tube, "Spray", tools.GetChild(6).gameObject, "Tray", m.Tray, "TubePoint", gel);
		Join<SprayDrag>(m.Spray, "Scroller", m.ToolsScroller, "Tissue", tools.GetChild(7).gameObject, "Tray", m.Tray, "TubeEffect", gel);
		tissue = Join<TissueCheckUpDrag>(m.Tissue, "Tray", m.Tray, "TubeEffect", gel);
		// The progress bar's fill starts at zero height (y scale 0).
		Kids(tissue.Pbar, 1).transform.GetChild(0).localScale = new Vector3(1f, 0f, 1f);
		// Run rounds 1.1 / DeltaTime to 66 frames. After them the tools scroller is expected at x
		// -2.34.
		Host.Run(1.1f);
		return m;
	}

	[Fact]
	public void EveryToolInTurnEndsWithNext()
	{
		CheckUpMain m = Scene();
		Assert.Equal(-2.34f, m.ToolsScroller.transform.position.x);
		Assert.True(m.Character.transform.GetChild(0).gameObject.activeSelf);
		m.TissueFunc();
		Assert.False(m.Tissue.activeSelf);
		m.InjectionFunc();
		Host.Run(0.5f);
		Drag(m.Injection, 3f, -3f);
		Host.Run(3f);
		Assert.Equal(-1.5f, m.Injection.transform.position.x);
		Assert.False(Game.ThermaMeter);
		// Each pair is a button method (null where none is pressed) and the tool to work. After
		// 0.5 s the oxygen cylinder is tapped and every other tool is dragged to the origin. Then
		// 7 s (420 frames) let its animation run.
		foreach (var (button, tool) in new (Action, GameObject)[] { (null, m.Injection), (m.ThermaMeter, m.Thermameter), (m.StethoFunc, m.Stetho), (m.OxiMaskFunc, m.OxiCelender), (m.EcgFunc, m.EcgPoint1), (null, m.EcgPoint2), (m.TubeFunc, m.Tube), (m.SprayFunc, m.Spray) })
		{
			button?.Invoke();
			Host.Run(0.5f);
			if (tool == m.OxiCelender)
				Host.Tap(tool);
			else
				Drag(tool, 0f, 0f);
			Host.Run(7f);
		}
		m.TissueFunc();
		Host.Run(0.5f);
		// Press, then one Move frame to the origin, then 3.4 s of frames. OnMouseDrag reaches the
		// tissue every one of those frames while it is pressed and its collider is on.
		Host.Press(m.Tissue);
		Host.Move(new Vector3());
		Host.Run(3.4f);
		Host.Release();
		Assert.True(tissue.NextButton.activeSelf);
		foreach (Transform tool in m.Tools.transform.children)
			Assert.False(tool.GetComponent<Animator>().enabled);
		// By then the gel's alpha must have gone to nearly 0.
		Assert.InRange(gel.GetComponent<tk2dSprite>().color.a, 0f, 0.01f);
		// For the first mommy, Next loads level 1 and sets Game.level to 3; the second test
		// expects 7.
		m.Nextbutton();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(3, Game.level);
	}

	[Fact]
	public void SecondMommyNextSetsLevel7()
	{
		Game.Character = 1;
		CheckUpMain m = Scene();
		Assert.True(m.Character.transform.GetChild(1).gameObject.activeSelf);
		m.Nextbutton();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(7, Game.level);
	}
}
