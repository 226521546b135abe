/*
 * Loads scene build index 3 from the Next button and index 1 from the Back button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainChekUpScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
    public void NextButton()
    {
        SceneManager.LoadScene(3);
    }

    public void BackButton()
    {
        SceneManager.LoadScene(1);
    }
	   
}
