/*
 * Logs "Scene_6" and may show Loading, then walks the couple in, starts the conversation and grows
 * the ring. Each step is chained with Invoke by method name, so renaming a method breaks the
 * chain.
 */
using UnityEngine;

public class MarriageScript : MonoBehaviour {
	public GameObject Boy;
	public GameObject Girl;
	public GameObject Conversation;
	public GameObject MaleRing;
	public GameObject Loading;
	// Use this for initialization
	void Start () {
		RALNELOR.Instance.LogEvent ("Scene_6");
		if (RALNELOR.Instance.ShowInterstitial ("6")) {
			Loading.SetActive (true);
		}
		// This tests Loading itself, so a Loading object already active in the scene also causes
		// the 3-second delay.
		if (Loading.activeSelf) {
			Invoke ("StartGame", 3f);
		} else {
			// These three steps repeat StartGame and must be changed together; without a delay the
			// conversation shows at 4 s and the ring starts growing at 12 s, or at 7 s and 15 s
			// after loading.
			iTween.MoveTo (Girl, iTween.Hash ("x", -2.1f, "y", -1.02f, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (Boy, iTween.Hash ("x", 1.97f, "y", -1.02f, "time", 2f, "easetype", iTween.EaseType.linear));
			Invoke ("StartConvo", 4f);
		}
	}
	public void StartGame()
	{
		iTween.MoveTo (Girl, iTween.Hash ("x", -2.1f, "y", -1.02f, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Boy, iTween.Hash ("x", 1.97f, "y", -1.02f, "time", 2f, "easetype", iTween.EaseType.linear));
		Invoke ("StartConvo", 4f);
	}
	public void StartConvo()
	{
		Conversation.SetActive (true);
		Invoke ("ShowMaleRing", 8f);
	}
	public void ShowMaleRing()
	{
		// Only x and y scale to 1; z is not set.
		iTween.ScaleTo (MaleRing, iTween.Hash ("x",1.00f , "y", 1.00f, "time", 1f, "easetype", iTween.EaseType.linear));

	}
	// Update is called once per frame
	void Update () {
	}
	public void onNextClick()
	{
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
