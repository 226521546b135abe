/*
 * Logs the story splash and activates the character chosen in GameManager. Its buttons load build
 * index 3 or 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashStory : MonoBehaviour
{
    public GameObject Characters;
    private void Start()
    {
		Firebase.Analytics.FirebaseAnalytics.LogEvent("SplashStory");
        // characterID must be a valid child index of Characters, or GetChild throws.
        Characters.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(true);
    }

    public void NextButton()
    {
          SceneManager.LoadScene(3);
    }

    public void BackButton()
    {
        SceneManager.LoadScene(1);
    }

    private void Update()
    {
    }
}
