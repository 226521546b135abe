/*
 * Sets up the scene on start: it logs an event and shows Loading when ShowInterstitial returns
 * true. It then removes the BoxColliders from the first two Masks children and shows the selected
 * character's body and happy face.
 */
using UnityEngine;

public class CheckUpScript : MonoBehaviour {
	public GameObject Chracters;
	public GameObject HappyFace;
	public GameObject Loading;
	public GameObject Masks;

	// Use this for initialization
	void Start () {
		DMAD.Instance.LogEvent("Scene_8");
		if (DMAD.Instance.ShowInterstitial ("8")) {
			Loading.SetActive(true);
		}
		Destroy (Masks.transform.GetChild (0).GetComponent<BoxCollider> ());
		Destroy (Masks.transform.GetChild (1).GetComponent<BoxCollider> ());
		// characterID is used as a child index, so Chracters and HappyFace each need one child per
		// character, in the same order.
		Chracters.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
		HappyFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
	}

	public void onNextClick()
	{		
		// Moves through scenes by build index, so the next and previous scenes must sit next to
		// this one in the build order.
		Application.LoadLevel(Application.loadedLevel+1);
	}
	public void onBackClick()
	{
		Application.LoadLevel(Application.loadedLevel-1);
	}	

	// Update is called once per frame
	void Update () {
	
	}
}
