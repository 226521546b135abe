/*
 * Clips are removed one click at a time. The first click enables every clip's button and first
 * child. Each clicked clip is then disabled, hidden and slid to x = -10. On the fourth click, tool
 * particles appear and the needle slides to x = 0.
 */
using UnityEngine;

public class StitchScene : MonoBehaviour
{
	private int count;
	public GameObject Clips;
	public GameObject Needle;
	public GameObject ToolParticles;
	private void Start()
	{
		Firebase.Analytics.FirebaseAnalytics.LogEvent("StitchScene");
	}

	public void onClipClick(GameObject Clip)
	{
		if (this.count == 0)
		{
			for (int i = 0; i < this.Clips.transform.childCount; i++)
			{
				this.Clips.transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
				this.Clips.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		Clip.GetComponent<tk2dButton>().enabled = false;
		Clip.transform.GetChild(0).gameObject.SetActive(false);
		iTween.MoveTo(Clip, iTween.Hash(new object[]
			{
				"x",-10f,
				"time",1f,
				"easetype",iTween.EaseType.linear
			}));
		this.count++;
		// The test is for exactly 4, so further clicks do not restart the needle.
		if (this.count == 4)
		{
			this.ToolParticles.SetActive(true);
			iTween.MoveTo(this.Needle, iTween.Hash(new object[]
				{
					"x",0f,
					"time",1f,
					"easetype",iTween.EaseType.linear
				}));
		}
	}

	public void onBackClick()
	{
		Application.LoadLevel("Operation");
	}

	public void onNextClick()
	{
		Application.LoadLevel("LastScene");
	}

	private void Update()
	{
	}
}
