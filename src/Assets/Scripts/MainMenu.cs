/*
 * Drives the main menu. On start it logs the scene and may show an interstitial, and its button
 * handlers toggle music, show or hide the exit panel, load scene 1 or open external pages.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public GameObject MusicButton;
	public GameObject BgSound;
	public GameObject SoundOffButton;
	public GameObject ExitMenu;
	public GameObject Loading;
	// Use this for initialization
	void Start () {
		RALNELOR.Instance.ShowCustomMoreFun ();
		RALNELOR.Instance.LogEvent ("Scene_1");
		// The loading overlay is shown only when showAd is set and ShowInterstitial returns true.
		// showAd is then set again, so later visits to the menu may show it.
		if (GameManager.Instance.showAd && RALNELOR.Instance.ShowInterstitial ("1")) {
			Loading.SetActive (true);
		}
		GameManager.Instance.showAd = true;
	}
	public void LevelSelection()
	{
		RALNELOR.Instance.HideCustomMoreFun ();
		UnityEngine.SceneManagement.SceneManager.LoadScene (1);
	}
	// Update is called once per frame
	void Update () {
		// Escape toggles the exit panel, closing it if it is already open.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(ExitMenu.activeSelf)
			{
				ExitMenu.SetActive(false);
			}
			else
			{
				ExitMenu.SetActive(true);
			}
		}
	
	}
	/// <summary>
	/// The mute state is stored in GameManager as well as being applied to the background
	/// AudioSource.
	/// </summary>
	public void Soundoff()
	{
		SoundOffButton.SetActive (true);
		GameManager.Instance.isMute = true;
		BgSound.GetComponent<AudioSource> ().mute = true;
		MusicButton.SetActive (false);

	}
	public void SoundOn()
	{
		GameManager.Instance.isMute = false;
		SoundOffButton.SetActive (false);
		MusicButton.SetActive (true);
		BgSound.GetComponent<AudioSource> ().mute = false;
	}
	public void ExitPanel()
	{
		ExitMenu.SetActive (false);
	}

    public void Exit ()
    {
        Application.Quit ();
    }


    public void RateUs ()
    {
        Debug.Log("RateUs");
        UnityEngine.Application.OpenURL(RALNELOR.Instance.ShowRateUs ());

	}
    public void MoreFun()
    {
        Debug.Log("More Fun");
        UnityEngine.Application.OpenURL(RALNELOR.Instance.ShowMoreFun ());
	}
	public void OpenFB()
	{
		Application.OpenURL ("https://www.facebook.com/examplestudio");
	}
}
