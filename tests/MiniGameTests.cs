/*
 * Tests the germ mini game loaded as level 10. Game10 builds the scene's bullet, glass effect and
 * play-area markers. Germ and Gun place a germ and a draggable gun. Each test drags the gun under
 * targets and runs the clock, then checks GameManager's MiniGameComp flag and that level 9 is
 * loaded afterwards.
 */
using UnityEngine;
using Xunit;

/// <summary>C1, C2: the germ mini game (MiniGame, Germ, GunFire) and its Timer.</summary>
public class MiniGameTests : Play
{
	MiniGame Game10()
	{
		Application.LoadLevel(10);
		MiniGame game = Script<MiniGame>();
		game.bullet.tag = "Fire";
		game.bullet.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
		game.bullet.SetActive(false);
		game.glassEffect.SetActive(false);
		// Four markers bound the play area: xMin at (-3, 0), xMax at (3, 0), yMin at (0, -2) and
		// yMax at (0, 4).
		foreach (string mark in new[] { "xMin", "xMax", "yMin", "yMax" })
			Go(mark, mark[0] == 'x' ? (mark == "xMin" ? -3f : 3f) : 0f, mark[0] == 'y' ? (mark == "yMin" ? -2f : 4f) : 0f);
		return game;
	}

	static GameObject Germ(float x, float y)
	{
		GameObject germ = Kids(Go("germ", x, y), 3);
		// velocidadMax is set to 0, and child 0 is scaled to 0.25 wide, the width TimeUpLoses
		// checks after the clock runs.
		germ.AddComponent<Germ>().velocidadMax = 0f;
		germ.transform.GetChild(0).localScale = new Vector3(0.25f, 1f, 1f);
		return germ;
	}

	static GameObject Gun()
	{
		GameObject gun = Go("gun", 0f, -4f);
		gun.AddComponent<GunFire>();
		Host.Frame();
		return gun;
	}

	[Fact]
	public void ShootingEveryGermWinsAndGoesBack()
	{
		Game10();
		GameObject a = Germ(-1f, 2f), b = Germ(1f, 2f);
		GameObject gun = Gun();
		// Each germ is aimed at twice, with 1.2 s after each shot.
		foreach (GameObject germ in new[] { a, a, b, b })
		{
			Drag(gun, germ.transform.position.x, -4f);
			Host.Run(1.2f);
		}
		Assert.True(Game.MiniGameComp);
		Assert.Equal(9, Application.loadedLevel);
	}

	[Fact]
	public void TimeUpLoses()
	{
		Game10();
		GameObject germ = Germ(0f, 2f), gun = Gun();
		Drag(gun, 9f, -4f);
		// A drag to x = 9 stops the gun at 2.61, while x = 2 is kept.
		Assert.Equal(2.61f, gun.transform.position.x);
		Drag(gun, 2f, -4f);
		Assert.Equal(2f, gun.transform.position.x, 3);
		Timer timer = Go("timer").AddComponent<Timer>();
		timer.timer = Go("text").AddComponent<tk2dTextMesh>();
		timer.minutes = 0f;
		timer.seconds = 3f;
		Host.Run(1.5f);
		Assert.Equal("00:01", timer.timer.text);
		Assert.Equal(0.25f, germ.transform.GetChild(0).localScale.x);
		Host.Run(3f);
		Assert.Equal("00:00", timer.timer.text);
		Assert.False(Game.MiniGameComp);
		Assert.Equal(9, Application.loadedLevel);
	}
}
