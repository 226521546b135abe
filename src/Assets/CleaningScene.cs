/*
 * Runs a Unity scene that logs an analytics event on start and may show an interstitial with a
 * loading overlay. Clicking the machine moves the cucumber's first two children apart and shows
 * the machine for five seconds. Then RemoveMachine shows the balloons, slides Next in and starts
 * the eye animation.
 */
using UnityEngine;

public class CleaningScene : MonoBehaviour {


	public GameObject Loading;
	public GameObject Machine;
	public GameObject Next;
	public GameObject Cucumber;
	public GameObject Eyes;
	public GameObject Baloons;
	public bool isCleaning1;

	void Start() {
		if (isCleaning1) {
			DMAD.Instance.LogEvent ("Scene_2");
			if (DMAD.Instance.ShowInterstitial ("2")) {
				Loading.SetActive (true);
			}
			// When the overlay is up, the AudioSource is enabled three seconds later; otherwise it
			// is enabled at once.
			if (Loading.activeSelf) {
				Invoke ("PlaySound", 3f);
			} else {
				gameObject.GetComponent<AudioSource> ().enabled = true;
			}
		}
		else {
			DMAD.Instance.LogEvent ("Scene_3");
			if (DMAD.Instance.ShowInterstitial ("3")) {
				Loading.SetActive (true);
			}
		}
	}

	public void PlaySound() {
		gameObject.GetComponent<AudioSource> ().enabled = true;
	}

	public void onMachineClick(GameObject obj) {

		iTween.MoveTo(Cucumber.transform.GetChild(0).gameObject, iTween.Hash("x",-8f, "time", 2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Cucumber.transform.GetChild(1).gameObject, iTween.Hash("x",8f, "time", 2f, "easetype", iTween.EaseType.linear));

		// Turning off the collider stops repeat clicks, and scale is reset to undo the ScaleTo
		// pulse.
		obj.GetComponent<ScaleTo> ().enabled = false;
		obj.GetComponent<BoxCollider> ().enabled = false;
		obj.transform.localScale = new Vector3 (1, 1, 1);
		Machine.SetActive (true);
		// Invoke finds the method by its string name, so renaming RemoveMachine silently breaks
		// this call.
		Invoke("RemoveMachine", 5f);
	}

	public void RemoveMachine() {
		Baloons.SetActive (true);
		iTween.MoveTo (Next, iTween.Hash ("x", 2.44f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		Machine.SetActive (false);
		Eyes.GetComponent<Animator> ().enabled = true;
	}

	public void onNextClick() {
		// Depends on build-settings order; index 3 loads index 4.
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void onBackClick() {
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	void Update() {

	}
}
