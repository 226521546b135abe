/*
 * Starts one iTween scale animation on this object, chosen by the flags, both in Start and each
 * time the object is re-enabled. The checks run in order: ping-pong ScaleBy, one-shot ScaleTo,
 * one-shot ScaleTo that then sends targetFunction to targetObject, and finally ping-pong ScaleTo.
 * Only the first match runs, so ScaleByFlag together with callFuncOnEnd falls through to the later
 * checks.
 */
using UnityEngine;

public class ScaleUpDownNew : MonoBehaviour
{
	public float xScale;
	public float yScale;
	public float time;
	public bool ScaleToFlag;
	public bool ScaleByFlag;
	public bool ScaleToOnceFlag;
	public bool callFuncOnEnd;
	public string targetFunction;
	public GameObject targetObject;
    /// <summary>
    /// Set at the end of Start; Unity calls OnEnable before Start on first activation, so this flag
    /// keeps that first enable from starting a second tween.
    /// </summary>
    private bool startActivated;
	private void Start()
	{
		if (this.ScaleByFlag && !callFuncOnEnd)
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
		else if (this.ScaleToOnceFlag && !callFuncOnEnd)
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",this.xScale,
				"y",this.yScale,
				"time",this.time,
				"easeType",iTween.EaseType.linear
			}));
		}
		else if (this.ScaleToOnceFlag && callFuncOnEnd)
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",this.xScale,
				"y",this.yScale,
				"time",this.time,
				"easeType",iTween.EaseType.linear,
				"oncompletetarget",base.gameObject,
				"oncomplete","CallTargetFunctionST"
			}));
		}
		else if (this.ScaleToFlag)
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
        this.startActivated = true;
	}

	private void OnEnable()
	{
        if (this.startActivated)
        {
		if (this.ScaleByFlag && !callFuncOnEnd)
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
		else if (this.ScaleToOnceFlag && !callFuncOnEnd)
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",this.xScale,
				"y",this.yScale,
				"time",this.time,
				"easeType",iTween.EaseType.linear
			}));
		}
		else if (this.ScaleToOnceFlag && callFuncOnEnd)
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",this.xScale,
				"y",this.yScale,
				"time",this.time,
				"easeType",iTween.EaseType.linear,
				"oncompletetarget",base.gameObject,
				"oncomplete","CallTargetFunctionST"
			}));
		}
		else if (this.ScaleToFlag)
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

	/// <summary>
	/// Runs when the one-shot tween ends; SendMessage calls the method named targetFunction on the
	/// scripts of targetObject.
	/// </summary>
	private void CallTargetFunctionST()
	{
		this.targetObject.SendMessage(this.targetFunction);
	}
}
