/*
 * Logs a selection event and shows the loading image on start. A button click reads a character
 * index from the clicked object's name and stores it in GameManager. The matching child of
 * Characters slides into view, the others slide off, and Next slides in.
 */
using UnityEngine;
using Firebase.Analytics;

public class CharacterSelection : MonoBehaviour {

	// Use this for initialization
	public GameObject Characters;
	public GameObject Next;
	public GameObject lodingImage;
	void Start () {
		FirebaseAnalytics.LogEvent ("CharacterSelection");
		lodingImage.SetActive (true);
	}
	public void onButtonClick(GameObject Charac)
	{
		// The name must parse as an integer or int.Parse throws; a button named "2" selects child
		// index 2.
		GameManager.Instance.characterID =  int.Parse(Charac.name);
		int characterid = int.Parse (Charac.name);
		for(int i=0 ;i<Characters.transform.childCount ; i++)
		{
			if(i==characterid)
			{
				iTween.MoveTo (Characters.transform.GetChild (i).gameObject, iTween.Hash("x",-0.74f , "time",0.5f, "easetype",iTween.EaseType.linear));

			}
			else{
				iTween.MoveTo (Characters.transform.GetChild (i).gameObject, iTween.Hash("x",-6.00f , "time",0.5f, "easetype",iTween.EaseType.linear));
			}
		}
		iTween.MoveTo (Next, iTween.Hash("x",2.52f, "time",0.5f, "easetype",iTween.EaseType.linear));
	}
	public void onNextClick()
	{
		// Next and back move one build index forward or backward.
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	public void onBackClick()
	{
		Application.LoadLevel (Application.loadedLevel - 1);
	}
}
