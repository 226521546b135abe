/*
 * Counterpart of PointEcgDrag2 for the other ECG point, with its own home spot, its own snap spot
 * and a 3 second finish delay. Pressing shows CollisionPoint, shrinks the point to scale 1 and
 * stores the grab offset; releasing hides CollisionPoint, grows it to 1.2 and returns it home
 * unless placed. Overlapping CollisionPoint snaps it into place, plays its sound, locks it and
 * adds 1 to GameManager.Instance.point. At a count of 2, Current appears and OnComplete resets the
 * count, sets Tube, hides the ECG objects and brings in the thermometer.
 */
using UnityEngine;

public class PointsEcgDrag : MonoBehaviour {
	
	public GameObject screeen;
	public GameObject StarParticles;
	public GameObject mask;
	public GameObject EcgScreen;
	public GameObject Point2;
	public GameObject Current;
	public GameObject CollisionPoint;
	public GameObject thermoMeter;
	public GameObject thermoMeterBar;
	
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	
	private bool IsDone;
	private bool isDragging;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnMouseDown() 
	{
		if(!IsDone)
		{
		 iTween.ScaleTo(gameObject , iTween.Hash("x" , 1f , "y" , 1f , "time" , 0.5f , "easetype" , iTween.EaseType.linear ));
		 CollisionPoint.SetActive(true);
		 ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
	 	 // Adding this offset in OnMouseDrag keeps the grabbed spot under the cursor; both
	 	 // conversions use a screen z of 0.
	 	 Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, 0));
		}
	}
	
	void OnMouseUp() 
	{
		iTween.ScaleTo(gameObject , iTween.Hash("x" , 1.2f , "y" , 1.2f , "time" , 0.5f , "easetype" , iTween.EaseType.linear ));
		CollisionPoint.SetActive(false);
		if(!IsDone)
		{
			Debug.Log("Hi");
			gameObject.transform.position = new Vector3(-1.04f , -3.7917f , 0f);
		}
	}
	
	void OnMouseDrag()
	{
		if(isDragging)
		{
			return;
		}
		Vector3 screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(screenPoint)+ Offset;
		
		transform.position = curPosition;
		
		if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(CollisionPoint.GetComponent<BoxCollider>().bounds))
		{
			gameObject.GetComponent<AudioSource>().enabled = true;
			
			gameObject.transform.position = new Vector3(-0.299f , -0.018f , 0f );
			// After these flags are set, drags return early and presses and releases no longer
			// move the point.
			isDragging = true;
			IsDone = true;
			GameManager.Instance.point++;
			
			// Only the script whose placement brings the shared count from 1 to 2 shows Current
			// and schedules OnComplete.
			if(GameManager.Instance.point == 2)
			{
				Current.SetActive(true);
				Invoke("OnComplete" , 3f);
			}
			
		}
	}
	
	public void OnComplete()
	{
		screeen.SetActive(false);
		GameManager.Instance.point=0;
		GameManager.Instance.Tube = true;
		StarParticles.SetActive(true);
		// Point2 is hidden along with this object, so both points leave once both are placed.
		Point2.SetActive(false);
		gameObject.SetActive(false);
		mask.SetActive(false);
		EcgScreen.SetActive(false);
		
		thermoMeter.SetActive(true);
		thermoMeterBar.SetActive(true);
		iTween.MoveTo(thermoMeter , iTween.Hash("x" , 0f , "time" , 0.7f , "easetype" , iTween.EaseType.linear ));
	}
}
