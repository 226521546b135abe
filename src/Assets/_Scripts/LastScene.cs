/*
 * Runs the final scene. It logs a scene event and shows the loading overlay when the interstitial
 * call returns true. Its buttons open external links, load character selection or the main menu,
 * or show a popup.
 */
using UnityEngine;
public class LastScene : MonoBehaviour
{
    public GameObject characters;
    public GameObject popup;
    public GameObject Loading;
    // Use this for initialization
    void Start()
    {
		RALNELOR.Instance.LogEvent("Scene_15");

		if (RALNELOR.Instance.ShowInterstitial ("15")) {
			Loading.SetActive (true);
		}
    }

    public void MoreFun()
    {
        Application.OpenURL(RALNELOR.Instance.ShowMoreFun());
    }

    public void RateUs()
    {
        Debug.Log("RateUs");
        Application.OpenURL(RALNELOR.Instance.ShowRateUs());
    }

    public void onYesClick()
    {
        Application.LoadLevel("CharactersSelection");
    }

    public void NextPatient()
    {
        popup.SetActive(true);
    }
    public void Home()
    {
        Application.LoadLevel("MainMenu");
    }
    // Update is called once per frame
    void Update()
    {
        // Escape only hides the popup; it does not leave the scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            popup.SetActive(false);
        }
    }
}
