/*
 * Each of two choices stores its index in GameManager.Character, shows the next button and ticks
 * only the chosen option. Next loads build index 2; back loads build index 0.
 */
using UnityEngine;

public class MommySelection : MonoBehaviour {

	// Use this for initialization
public GameObject NextButton;
public GameObject Tick1;
public GameObject Tick2;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Mommy1()
	{
        // The first choice is index 0 and the second is 1.
        GameManager.Instance.Character = 0;
		NextButton.SetActive (true);
		Tick1.SetActive (true);
		Tick2.SetActive (false);
	}
    public void Mommy2()
	{
        GameManager.Instance.Character = 1;
		NextButton.SetActive (true);
		Tick1.SetActive (false);
		Tick2.SetActive (true);
	}
    public void NextButtonAction()
	{
        UnityEngine.SceneManagement.SceneManager.LoadScene (2);
	}
    public void BackButton()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
