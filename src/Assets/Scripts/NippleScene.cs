/*
 * Logs "Scene_14" at start and shows Loading when the interstitial call returns true, and its
 * buttons step one scene forward or back.
 */
using UnityEngine;

public class NippleScene : MonoBehaviour
{
	public GameObject Nips;
	public GameObject Next;
	public GameObject Loading;
	
	// Use this for initialization
	void Start ()
	{
		DMAD.Instance.LogEvent("Scene_14");
		if(DMAD.Instance.ShowInterstitial("14")){
			Loading.SetActive(true);
		}
	}
	
	/// <summary>
	/// The clicked object's name must parse as an integer or int.Parse throws. The child at that
	/// index is shown and all the others are hidden, and a number with no matching child hides them
	/// all.
	/// </summary>
	public void onNipClick(GameObject obj)
	{
		for(int i=0; i<Nips.transform.childCount; i++)
		{
			if(i==int.Parse(obj.name))
			{
				Nips.transform.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				Nips.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		
		Next.SetActive(true);
	}

	void Update ()
	{
	
	}
	
	public void nextButton()
	{
		Application.LoadLevel(Application.loadedLevel +1);
	}
	
	public void BackButton()
	{
		Application.LoadLevel(Application.loadedLevel -1);
	}
}
