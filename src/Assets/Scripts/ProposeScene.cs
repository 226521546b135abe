/*
 * Logs "Scene_5" and may show Loading, delaying the walk-in by 3 seconds when it is active. The
 * boy and girl both walk to the origin, then the conversation starts. The boy kneels, the girl
 * reacts and Next slides in, each step chained by Invoke.
 */
using UnityEngine;

public class ProposeScene : MonoBehaviour {
	public GameObject Boy;
	public GameObject Girl;
	public GameObject Conversation;
	public GameObject Next;
	public GameObject Loading;
	// Use this for initialization
	void Start () {
		RALNELOR.Instance.LogEvent ("Scene_5");
		if (RALNELOR.Instance.ShowInterstitial ("5")) {
			Loading.SetActive (true);
		}
		if (Loading.activeSelf) {
			Invoke ("StartGame", 3f);
		} else {
			iTween.MoveTo (Girl, iTween.Hash ("x", 0.00f, "y", 0.00f, "time", 3f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (Boy, iTween.Hash ("x", 0.00f, "y", 0.00f, "time", 2f, "easetype", iTween.EaseType.linear));
			// Without loading, the conversation shows at 4 s, the kneel at 20 s, the reaction at
			// 21 s and Next at 23 s; loading adds 3 s to each.
			Invoke ("StartConvo", 4f);
		}
	}
	/// <summary>
	/// StartGame repeats the branch in Start, so both must change together.
	/// </summary>
	public void StartGame()
	{
		iTween.MoveTo (Girl, iTween.Hash ("x", 0.00f, "y", 0.00f, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Boy, iTween.Hash ("x", 0.00f, "y", 0.00f, "time", 2f, "easetype", iTween.EaseType.linear));
		Invoke ("StartConvo", 4f);
	}
	public void StartConvo()
	{
		Conversation.SetActive (true);
		Invoke ("BoyOnKnee", 16f);
	}
	public void BoyOnKnee()
	{
		// Each pose swap hides child 0 and shows child 1, so Boy and Girl each need at least two
		// children or GetChild throws.
		Boy.transform.GetChild (0).gameObject.SetActive (false);
		Boy.transform.GetChild (1).gameObject.SetActive (true);
		Invoke ("GirlReaction", 1f);
	}
	public void GirlReaction()
	{
		Girl.transform.GetChild (0).gameObject.SetActive (false);
		Girl.transform.GetChild (1).gameObject.SetActive (true);
		Invoke ("NextButton", 2f);
	}
	public void NextButton()
	{
		// Only x moves, to 2.44, over half a second.
		iTween.MoveTo (Next, iTween.Hash ("x", 2.44f, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}
	public void onNextClick()
	{
		// Advances to the next build index.
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
