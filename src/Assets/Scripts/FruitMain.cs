/*
 * Logs "Scene_7" and shows Loading when ShowInterstitial("7") returns true. The buttons leave the
 * scene and set GameManager level state.
 */
using UnityEngine;

public class FruitMain : MonoBehaviour {
	public GameObject Character;
	public GameObject Loading;
	public bool IsSeconde;
	// Use this for initialization
	void Start () {
		RALNELOR.Instance.LogEvent ("Scene_7");
		if (RALNELOR.Instance.ShowInterstitial ("7")) {
			Loading.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void NextButton()
	{
		// The load finishes later, so the GameManager writes below still run in this call.
		Application.LoadLevel (Application.loadedLevel + 1);
		GameManager.Instance.level = 1;
		GameManager.Instance.level1 = true;
		if(IsSeconde)
		{
		    	// With IsSeconde a load of build index 1 is also requested, and level becomes 5,
		    	// replacing the 1 set above.
		    	UnityEngine.SceneManagement.SceneManager.LoadScene (1);

			GameManager.Instance.level = 5;
			GameManager.Instance.level5 = true;
		}
	}
	public void BackButton()
	{
		// Resetting the shared count restarts the six-fruit tally.
		GameManager.Instance.FruitEatCount = 0;
		Application.LoadLevel ("MakeOver");
	}
}
