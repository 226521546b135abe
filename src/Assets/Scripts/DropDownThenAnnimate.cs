/*
 * Drops the object from y 7 onto its scene position in 0.7 seconds, then pulses its scale without
 * end.
 */
using UnityEngine;

public class DropDownThenAnnimate : MonoBehaviour 
{
	private Vector3 StartPosition;
	// Use this for initialization
	void Start () 
	{
		StartPosition = gameObject.transform.position;
		gameObject.transform.position = new Vector3(StartPosition.x , 7, 0f);
		
		// iTween calls ScalingObject on this object when the fall ends, so the pulse starts only
		// after landing.
		iTween.MoveTo(gameObject , iTween.Hash("x"  , StartPosition.x , "y" , StartPosition.y,"time" , .7f , "easetype" , iTween.EaseType.linear , "oncompletetarget" , gameObject,"oncomplete" , "ScalingObject"));
	}
	
	public void ScalingObject()
	{
		iTween.ScaleTo(gameObject , iTween.Hash("x" , .9f , "y" , .9f , "time" , 1f , "easetype" , iTween.EaseType.linear , "looptype" , iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
