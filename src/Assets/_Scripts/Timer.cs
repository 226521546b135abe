/*
 * Counts down from minutes and seconds, showing mm:ss on a tk2d text mesh. At zero it stops and
 * calls gameComplete(0) on the scene's MiniGame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	public tk2dTextMesh timer;


	public Text CtimerText;

	private float miliseconds;

	public float minutes = 5f;

	public float seconds;

	private bool stop;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.stop)
		{
			return;
		}
		// miliseconds holds hundredths of a second: it refills to 100 and drains by deltaTime ×
		// 100, so each refill marks one second.
		if (this.miliseconds <= 0f)
		{
			if (this.seconds <= 0f)
			{
				this.minutes -= 1f;
				this.seconds = 59f;
			}
			else if (this.seconds >= 0f)
			{
				this.seconds -= 1f;
			}
			this.miliseconds = 100f;
		}
		this.miliseconds -= Time.deltaTime * 100f;
		// At 0:00 the next tick wraps to -1:59; the negative minutes end the timer.
		if (this.minutes < 0f)
		{
			this.stop = true;
			this.minutes = 0f;
			this.seconds = 0f;
			this.timeComplete();
		}
		this.timer.text = string.Format("{0:00}:{1:00}", this.minutes, this.seconds);
	}

	private void timeComplete()
	{
		(UnityEngine.Object.FindObjectOfType(typeof(MiniGame)) as MiniGame).gameComplete(0);
	}
}
