// The example: builds the germ mini game in code, as its scene file would, and plays it on the stand-in host.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The parent is set first, so x and y become offsets from it.
	/// </summary>
	static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0f);
		return o;
	}

	static void Main()
	{
		Host.NewScene();
		// The loop below runs while level 10 stays loaded; gameComplete ends it by loading level
		// 9.
		Application.LoadLevel(10);
		MiniGame game = Make("MiniGame", 0f, 0f).AddComponent<MiniGame>();
		game.glassEffect = Make("GlassEffect", 0f, 0f);
		game.bullet = Make("Bullet", 0f, 0f);
		game.bullet.tag = "Fire";
		game.bullet.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.4f, 1f);
		// Both stay inactive as templates; firePressed clones the bullet.
		game.glassEffect.SetActive(false);
		game.bullet.SetActive(false);
		Make("xMin", -2.5f, 0f);
		Make("xMax", 2.5f, 0f);
		Make("yMin", 0f, 0.5f);
		Make("yMax", 0f, 3.5f);
		GameObject[] germs = new GameObject[3];
		for (int i = 0; i < germs.Length; i++)
		{
			// The germs sit at x = -2, 0 and 2, at y = 2.
			GameObject germ = germs[i] = Make("Germ" + i, i * 2f - 2f, 2f);
			germ.AddComponent<BoxCollider>();
			germ.AddComponent<MeshRenderer>();
			germ.AddComponent<AudioSource>();
			// HealthBar is the first child, so GetChild(0) below reads its x scale as health.
			Make("HealthBar", 0f, 0.7f, germ.transform);
			Make("Face", 0f, 0f, germ.transform);
			Make("DeadFace", 0f, 0f, germ.transform).AddComponent<MeshRenderer>().enabled = false;
			germ.AddComponent<Germ>();
		}
		GameObject gun = Make("Gun", 0f, -4f);
		gun.AddComponent<BoxCollider>();
		gun.AddComponent<GunFire>();
		Timer timer = Make("Timer", 0f, 4.5f).AddComponent<Timer>();
		timer.timer = Make("TimerText", 0f, 0f, timer.transform).AddComponent<tk2dTextMesh>();
		timer.minutes = 0f;
		timer.seconds = 40f;
		Host.Frame();

		float[] health = { 1f, 1f, 1f };
		for (int shot = 0; Application.loadedLevel == 10; shot++)
		{
			// Aims at the first germ whose Germ is still enabled, since a disabled one is reported
			// as killed.
			GameObject target = Array.Find(germs, g => g.GetComponent<Germ>() is Germ germ && germ.enabled);
			// Drags a press on the gun to the target's x on the gun's row, y = -4, then lets go.
			Host.Press(gun);
			Host.Move(new Vector3(target.transform.position.x, -4f, 0f));
			Host.Release();
			// Runs up to 20 frames per shot, stopping once another level loads.
			for (int frame = 0; frame < 20 && Application.loadedLevel == 10; frame++)
			{
				Host.Frame();
				for (int i = 0; i < germs.Length; i++)
					if (germs[i].GetComponent<Germ>() != null && germs[i].transform.GetChild(0).localScale.x != health[i])
					{
						health[i] = germs[i].transform.GetChild(0).localScale.x;
						Console.WriteLine("hit {0} at {1}: health {2:0.0}{3}", germs[i].name, germs[i].transform.position, health[i], germs[i].GetComponent<Germ>().enabled ? "" : ", killed");
					}
			}
			// Prints the timer text on shots 0, 10, 20 and so on.
			if (shot % 10 == 0)
				Console.WriteLine("timer {0}", timer.timer.text);
		}
		Console.WriteLine("mini game over: {0}, level {1} loaded", GameManager.Instance.MiniGameComp ? "won" : "lost", Application.loadedLevel);
	}
}
