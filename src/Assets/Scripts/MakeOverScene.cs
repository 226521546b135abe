/*
 * Runs a makeover screen with four item groups: lens, eyeshade, lipstick and brush. Each click
 * shows one child of its group and advances that group's index. Once every group has been clicked
 * at least once, the Next button slides in. Start logs the scene and shows the loading overlay
 * when ShowInterstitial returns true.
 */
using UnityEngine;

public class MakeOverScene : MonoBehaviour {
	/// <summary>
	/// Each index starts at 0 and selects the child to show on the next click of its group.
	/// </summary>
	int lensecount;
	int Lipcount;
	int BrushCount;
	int EshadeCount;
	public GameObject Lens;
	public GameObject Eyeshade;
	public GameObject Lipstic;
	public GameObject Brush;
	public GameObject Next;
	public GameObject Loading;
	bool isLip = false;
	bool isLens = false;
	bool isShad = false;
	bool isBrush = false;
	// Use this for initialization
	void Start () {
		RALNELOR.Instance.LogEvent ("Scene_4");
		if (RALNELOR.Instance.ShowInterstitial ("4")) {
			Loading.SetActive (true);
		}
	}
	public void onLensClick()
	{
		isLens = true;
		for(int i=0 ;i<Lens.transform.childCount ; i++)
		{
			if(i==lensecount)
			{
				Lens.transform.GetChild (i).gameObject.SetActive (true);
			}
			else
			{
				Lens.transform.GetChild (i).gameObject.SetActive (false);
			}
		}
		// The index runs from 0 to 7 and wraps, so after child 7 is shown it returns to 0. In a
		// group with fewer than eight children, indexes past its last child hide every child.
		if (lensecount < 7) {
						lensecount++;
				} else {
						lensecount = 0;
				}
	}
	public void onLipClick()
	{
		isLip = true;
		for(int i=0 ;i<Lipstic.transform.childCount ; i++)
	{
		if(i==Lipcount)
		{
			Lipstic.transform.GetChild (i).gameObject.SetActive (true);
		}
		else
		{
			Lipstic.transform.GetChild (i).gameObject.SetActive (false);
		}
	}
			if (Lipcount < 7) {
								Lipcount++;
						} else {
								Lipcount = 0;
						}
	}
	public void onBrushClick()
	{
		isBrush = true;
		for(int i=0 ;i<Brush.transform.childCount ; i++)
	{
		if(i==BrushCount)
		{
			Brush.transform.GetChild (i).gameObject.SetActive (true);
		}
		else
		{
			Brush.transform.GetChild (i).gameObject.SetActive (false);
		}
	}
			if (BrushCount < 7) {
								BrushCount++;
						} else {
								BrushCount = 0;
						}
	}
	public void onEyeShadeClick()
	{
		isShad = true;
		for(int i=0 ;i<Eyeshade.transform.childCount ; i++)
	{
		if(i==EshadeCount)
		{
			Eyeshade.transform.GetChild (i).gameObject.SetActive (true);
		}
		else
		{
			Eyeshade.transform.GetChild (i).gameObject.SetActive (false);
		}
	}
			if (EshadeCount < 7) {
								EshadeCount++;
						} else {
								EshadeCount = 0;
						}
	}

	// Update is called once per frame
	void Update () {
		// Once all four flags are set, the tween is started again on every frame.
		if(isLip && isShad && isLens && isBrush)
		{
		iTween.MoveTo (Next, iTween.Hash("x",2.47f , "time",0.5f, "easetype",iTween.EaseType.linear));
		}
	}
	/// <summary>
	/// Next and back load the scenes whose build indexes neighbour the current one.
	/// </summary>
	public void onNextClick()
	{
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	public void onBackClick()
	{
		Application.LoadLevel (Application.loadedLevel - 1);
	}
}
