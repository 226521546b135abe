/*
 * Grows the first child's x scale to 1 over three seconds, then deactivates this loading object.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo (gameObject.transform.GetChild (0).gameObject, iTween.Hash ("x", 1.00, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete", "oncompletetarget", gameObject));
	}
	public void onComplete()
	{
		gameObject.SetActive (false);
	}
}
