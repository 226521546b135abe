/*
 * Logs the x-ray scene and loads the operation scene going forward or the check-up scene going
 * back.
 */
using UnityEngine;

public class XrayScript : MonoBehaviour
{
	private void Start()
	{
		Firebase.Analytics.FirebaseAnalytics.LogEvent("XrayScene");
	}

	public void onNextClick()
	{
		Application.LoadLevel("Operation");
	}

	public void onBackClick()
	{
		Application.LoadLevel("CheckUp");
	}

	private void Update()
	{
	}
}
