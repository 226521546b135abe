/*
 * Logs the operation scene, shows the loading overlay and plays a random dirt clip about once a
 * second. Its buttons go back to the x-ray scene or on to stitching.
 */
using System;
using UnityEngine;

public class OperationScript : MonoBehaviour
{

	public AudioClip[] dirtSounds;
	public AudioSource dirtSource;
	public GameObject Loading;
	private void Start()
	{
		Firebase.Analytics.FirebaseAnalytics.LogEvent("OperationScene");
		Loading.SetActive (true);
		this.playSounds();
	}

	private void playSounds()
	{
		// The int overload of Range excludes the maximum, so the index stays inside dirtSounds.
		this.dirtSource.PlayOneShot(this.dirtSounds[UnityEngine.Random.Range(0, this.dirtSounds.Length)]);
		base.Invoke("playSounds", 1f);
	}

	public void onBackClick()
	{
		Application.LoadLevel("XrayScene");
	}

	public void onNextClick()
	{
		Application.LoadLevel("StitchScene");
	}

	private void Update()
	{
	}
}
