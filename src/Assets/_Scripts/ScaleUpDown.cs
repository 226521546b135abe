/*
 * Starts one iTween scale animation, chosen by flags. ScaleByFlag gives a ping-pong ScaleBy,
 * ScaleToOnceFlag gives a single ScaleTo, and neither gives a ping-pong ScaleTo. The same choice
 * runs in Start and again each time the object is enabled.
 */
using UnityEngine;

public class ScaleUpDown : MonoBehaviour
{
	public float xScale;
	public float yScale;
	public float time;
	public bool ScaleToFlag;
	public bool ScaleByFlag;
	public bool ScaleToOnceFlag;
	private void Start()
	{
		// ScaleByFlag is tested first, so it wins when both it and ScaleToOnceFlag are set.
		if (this.ScaleByFlag)
		{
			// ScaleBy multiplies the current scale. With a scale of 1 and xScale 1.2, x goes to
			// 1.2 and back.
			iTween.ScaleBy(base.gameObject, iTween.Hash(new object[]
			{
				"x",this.xScale,
				"y",this.yScale,
				"time",this.time,
				"easeType",iTween.EaseType.linear,
				"loopType",iTween.LoopType.pingPong
			}));
		}
		else if (this.ScaleToOnceFlag)
		{
			// With no loop type, the tween runs once and stays at xScale, yScale.
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",this.xScale,
				"y",this.yScale,
				"time",this.time,
				"easeType",iTween.EaseType.linear
			}));
		}
		else
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",this.xScale,
				"y",this.yScale,
				"time",this.time,
				"easeType",iTween.EaseType.linear,
				"loopType",iTween.LoopType.pingPong
			}));
		}
	}

	/// <summary>
	/// Repeats Start's choice so the animation restarts after the object is re-enabled. Both
	/// branches must change together.
	/// </summary>
	private void OnEnable()
	{
		if (this.ScaleByFlag)
		{
			iTween.ScaleBy(base.gameObject, iTween.Hash(new object[]
			{
				"x",this.xScale,
				"y",this.yScale,
				"time",this.time,
				"easeType",iTween.EaseType.linear,
				"loopType",iTween.LoopType.pingPong
			}));
		}
		else if (this.ScaleToOnceFlag)
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",this.xScale,
				"y",this.yScale,
				"time",this.time,
				"easeType",iTween.EaseType.linear
			}));
		}
		else
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",this.xScale,
				"y",this.yScale,
				"time",this.time,
				"easeType",iTween.EaseType.linear,
				"loopType",iTween.LoopType.pingPong
			}));
		}
	}
}
