/*
 * Runs the tube step. Pressing tilts and shrinks the tube and shows TubePointer, and dragging
 * follows the cursor. A hit on TubePoint's collider snaps the tube into place and grows TubePoint
 * over 3 s. OnDone then shows the stars, enables Spray's Animator and sets
 * GameManager.Instance.Spray. After that it sends the tube and Tray away. IsDone and isDragging
 * stay set after the hit, so input stops.
 */
using UnityEngine;

public class TubeScript : MonoBehaviour {
	public GameObject TubePointer;
	public GameObject StarParticles;
	public GameObject Spray;
	public GameObject Tray;
	public GameObject TubePoint;

	private Vector3 ScreenPoint;
	private Vector3 Offset;

	private bool IsDone;
	private bool isDragging;

	// Use this for initialization
	void Start () {
		TubePoint.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		if (!IsDone) {
			TubePointer.SetActive(true);
			iTween.RotateTo (gameObject, iTween.Hash ("z", -33.27f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			gameObject.GetComponent<ScaleTo>().enabled=false;
			gameObject.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		}
	}

	void OnMouseUp()
	{
		if (!IsDone) {
			TubePointer.SetActive(false);
			gameObject.GetComponent<ScaleTo> ().enabled = true;
			iTween.RotateTo (gameObject, iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			// The tube snaps straight back to its rest spot while the untilt tween runs.
			gameObject.transform.position = new Vector3 (-1.78f, -2.68f, 0f);
		}
	}


	void OnMouseDrag()
	{
		if (isDragging) {
			return;
		}
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
		transform.position = curPosition;
		
		// The hit counts only while TubePoint's BoxCollider is enabled, so disabling that collider
		// holds the step back.
		if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubePoint.GetComponent<BoxCollider>().bounds) && TubePoint.GetComponent<BoxCollider>().enabled) {
			TubePointer.SetActive(false);
			gameObject.GetComponent<AudioSource>().enabled=true;
			IsDone=true;
			isDragging=true;
			gameObject.transform.position = new Vector3 (-0.4f, -2.03f, 0f);
			iTween.ScaleTo(TubePoint,iTween.Hash("x",1f,"y",1f,"time",3f,"easetype",iTween.EaseType.linear));
			// The 3 s delay matches the length of the TubePoint scale tween.
			Invoke ("OnDone", 3f);
		}
	}

	public void OnDone()
	{
		gameObject.GetComponent<AudioSource>().enabled=false;
		StarParticles.SetActive (true);
		Spray.GetComponent<Animator> ().enabled = true;
		GameManager.Instance.Spray = true;
		iTween.RotateTo (gameObject, iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		gameObject.transform.position = new Vector3 (-2.35f, -2.68f, 0f);
		iTween.MoveTo (gameObject, iTween.Hash("x",-5f,"time",0.5f,"easetype",iTween.EaseType.linear));
		// The callback names onDone by string on this object, so it reaches the lowercase method,
		// not OnDone. The two names must stay different.
		iTween.MoveTo (Tray, iTween.Hash("x",-8f,"time",1f,"easetype",iTween.EaseType.linear, "oncomplete", "onDone","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Runs once Tray has left. It parks the tube off screen and deactivates it, which ends its
	/// input.
	/// </summary>
	public void onDone()
	{
		StarParticles.SetActive (false);
		gameObject.transform.position = new Vector3 (-8f, -2.6f, 0f);
		gameObject.SetActive (false);
	}
}
