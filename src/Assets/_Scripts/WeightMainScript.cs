/*
 * Shows the weighing scene for the chosen character, logs an event and may show the loading
 * overlay. Next returns to build index 1 after recording level progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WeightMainScript : MonoBehaviour
{
	public GameObject Character;
	public GameObject Loading;
	public bool IsSeconde;
	// Use this for initialization
	private void Start()
	{
		// Character is 0-based, so 0 logs "Scene_2_1_2".
		RALNELOR.Instance.LogEvent("Scene_2_"+(GameManager.Instance.Character+1)+"_2");
		if (RALNELOR.Instance.ShowInterstitial ("4")) {
            Loading.SetActive(true);
        }

		if (GameManager.Instance.Character == 0)
		{
			Character.transform.GetChild(0).gameObject.SetActive(true);
		}
		// For character 1, the second child is shown and Character is reset to 0. IsSeconde keeps
		// the case so that Next records level 6 instead of 2.
		if (GameManager.Instance.Character == 1)
		{
			Character.transform.GetChild(1).gameObject.SetActive(true);
			GameManager.Instance.Character	= 0;
			this.IsSeconde= true;
		}
	}

	// Update is called once per frame
	private void Update()
	{
	}

	public void NextButton()
	{
        SceneManager.LoadScene(1);
        GameManager.Instance.level2 = true;
        GameManager.Instance.level = 2;
        if(IsSeconde)
        {
            GameManager.Instance.level6 = true;
            GameManager.Instance.level = 6;
        }


	}

	public void backButton()
	{
		SceneManager.LoadScene(1);
	}
}
