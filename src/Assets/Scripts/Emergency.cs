/*
 * Starts a scene by logging "Scene_9" and showing Loading when the interstitial call returns true.
 * It also spins WeightClock's first child to z 200 over five seconds. PopUp is scheduled for the
 * same five seconds and swaps the clock and light for the text and the next button.
 */
using UnityEngine;

public class Emergency : MonoBehaviour
{

	public GameObject WeightClock;
	public GameObject NextButton;
	public GameObject Light;
	public GameObject OPTText;
	public GameObject Loading;
	// Use this for initialization
	void Start ()
	{
		DMAD.Instance.LogEvent("Scene_9");
		if(DMAD.Instance.ShowInterstitial("9")){
			Loading.SetActive(true);
		}
		iTween.RotateTo(WeightClock.transform.GetChild(0).gameObject ,iTween.Hash("z" , 200f , "time" , 5f , "easetype" , iTween.EaseType.linear));
		
		Invoke("PopUp" , 5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void PopUp()
	{
		WeightClock.SetActive(false);
		Light.SetActive(false);
		OPTText.SetActive(true);
		NextButton.SetActive(true);
	}
	
	public void onComplete()
	{
	}
	
	public void nextButton()
	{
		// The next and back buttons load the scene one build index above or below the current one.
		Application.LoadLevel(Application.loadedLevel +1);
	}
	
	public void BackButton()
	{
		Application.LoadLevel(Application.loadedLevel -1);
	}
}
