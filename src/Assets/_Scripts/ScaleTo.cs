/*
 * Pulses the object's scale every frame between ScaleDown and ScaleUp, changing it by Speed per
 * frame, so the pulse rate follows the frame rate.
 */
using UnityEngine;

public class ScaleTo : MonoBehaviour
{
	private bool isScalein = true;
	private bool isScaleOut;
	public float ScaleUp;


	public float ScaleDown;


	public float Speed;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.isScalein)
		{
			// z is forced to 0, and only y is tested for the turn.
			base.gameObject.transform.localScale = new Vector3(base.gameObject.transform.localScale.x - this.Speed, base.gameObject.transform.localScale.y - this.Speed, 0f);
			if (base.gameObject.transform.localScale.y <= this.ScaleDown)
			{
				this.isScalein = false;
				this.isScaleOut = true;
			}
		}
		// Not an else, so growth starts on the same frame the shrink ends.
		if (this.isScaleOut)
		{
			base.gameObject.transform.localScale = new Vector3(base.gameObject.transform.localScale.x + this.Speed, base.gameObject.transform.localScale.y + this.Speed, 0f);
			if (base.gameObject.transform.localScale.x >= this.ScaleUp)
			{
				this.isScalein = true;
				this.isScaleOut = false;
			}
		}
	}
}
