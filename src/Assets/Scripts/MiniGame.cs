/*
 * Collects the Germ objects found at Start into currentGerms, fires bullet clones that rise to y 6
 * over one second and are then destroyed, and on completion records a win (result 1) and loads the
 * previous level.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniGame : MonoBehaviour
{
	public GameObject glassEffect;
	public GameObject bullet;
	public List<GameObject> currentGerms = new List<GameObject>();

	// Use this for initialization
	void Start ()
	{
		foreach (Germ germ in FindObjectsOfType<Germ> ()) {
			currentGerms.Add (germ.gameObject);
		}
	}

	public void firePressed (Vector3 position)
	{
		GameObject Fire = (GameObject)Instantiate (bullet, position, Quaternion.identity);
		iTween.MoveTo (Fire, iTween.Hash ("y", 6f, "time", 1f, "easetype", iTween.EaseType.linear));
		Destroy (Fire, 1f);
	}

	public void gameComplete (int result)
	{
		GameManager.Instance.MiniGameComp = result == 1;
		Application.LoadLevel (Application.loadedLevel - 1);
	}
}
