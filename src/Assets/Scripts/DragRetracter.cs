/*
 * Runs a two-stage retractor step tracked by count, which indexes the first two children of
 * openers. Each press places Pointer on the current opener, and dragging onto it shows that
 * opener. The first hit flips the sprite, and openDrag returns the tool to rest with count at 1.
 * The second hit hides the tool, spreads both openers, shows SkinOpening and calls onComplete
 * after 1 s. isInternal selects every angle, rest spot, spread direction and the final handover.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]

public class DragRetracter : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject pointer;
	public GameObject MyCamera;
	public GameObject SkinOpening;
	public GameObject openers;
	public GameObject StarParticles;
	public GameObject Next;
	public GameObject Baloons;
    private int count=0;
	public bool isInternal;
	private bool isDone;
	private bool isCollide;

	void OnMouseDown()
	{
		// isDone gates presses. openDrag clears it after the first hit, but it stays set after the
		// second, so any later press is ignored.
		if (!isDone) {
			// Clearing isCollide here turns dragging back on for the second stage, because the
			// first hit left it set.
			isCollide=false;
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
			pointer.transform.position = openers.transform.GetChild (count).transform.position;
			pointer.SetActive (true);
			gameObject.GetComponent<ScaleTo> ().enabled = false;
			if (!isInternal) {
			if (count == 0) {
					gameObject.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
			} else {
				gameObject.transform.localRotation = Quaternion.Euler (0f, 0f, 180f);
			}
			} else {
				gameObject.transform.localRotation = Quaternion.Euler (0f, 0f, -80f);
			}
			gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);

		}
	}
	
	void OnMouseUp()
	{
		// After a hit, isCollide stays true until the next press. A release after the first hit
		// therefore does not move the tool again, since openDrag already did.
		if (!isCollide) {
			pointer.SetActive (false);
			gameObject.GetComponent<ScaleTo> ().enabled = true;

			if (!isInternal) {
			gameObject.transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
			iTween.MoveTo (gameObject, new Vector3 (0, -3.75f, 0), 0.2f);
			} else {
				gameObject.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
				iTween.MoveTo (gameObject, new Vector3 (0, -3.99f, 0), 0.2f);
			}
		}

	}
	
	void OnMouseDrag()
	{
		if (isCollide) {
			return;
		}
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		
		if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(pointer.GetComponent<BoxCollider>().bounds))
		{
			isDone = true;
			isCollide = true;
			pointer.SetActive (false);
			openers.transform.GetChild(count).gameObject.SetActive(true);
            // count 0 is the first stage; any other value is the final stage, which works on
            // openers children 0 and 1.
            if(count==0)
			{
				if(!isInternal){
				gameObject.GetComponent<tk2dSprite>().scale = new Vector3(1,-1,1);
				} else {
					gameObject.GetComponent<tk2dSprite>().scale = new Vector3(-1,1,1);
				}
				openDrag();
			}
			else
			{
				gameObject.GetComponent<MeshRenderer>().enabled=false;
				if (!isInternal) {
				// In external mode each opener moves 0.8 along x in opposite directions. In
				// internal mode they move diagonally in opposite directions.
				iTween.MoveTo(openers.transform.GetChild (0).gameObject, iTween.Hash("x",(openers.transform.GetChild(0).transform.position.x)-0.8f,"time",0.75f,"easetype",iTween.EaseType.linear));
				iTween.MoveTo(openers.transform.GetChild (1).gameObject, iTween.Hash("x",(openers.transform.GetChild(1).transform.position.x)+0.8f,"time",0.75f,"easetype",iTween.EaseType.linear));
				} else {
					iTween.MoveTo(openers.transform.GetChild (0).gameObject, iTween.Hash("x",(openers.transform.GetChild(0).transform.position.x)+0.25f,"y",(openers.transform.GetChild(0).transform.position.y)-0.63f,"time",0.7f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(openers.transform.GetChild (1).gameObject, iTween.Hash("x",(openers.transform.GetChild(1).transform.position.x)-0.2f,"y",(openers.transform.GetChild(1).transform.position.y)+0.68f,"time",0.7f,"easetype",iTween.EaseType.linear));
				}
				SkinOpening.SetActive(true);
				Invoke("onComplete",1);
			}
		}
	}

	/// <summary>
	/// Called only after the first hit. It repeats the release rest pose because OnMouseUp skips it
	/// while isCollide is set.
	/// </summary>
	public void openDrag()
	{
		if (!isInternal) {
		gameObject.transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
		iTween.MoveTo (gameObject, new Vector3 (0, -3.75f, 0), 0.2f);
		} else {
			gameObject.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
			iTween.MoveTo (gameObject, new Vector3 (0, -3.99f, 0), 0.2f);
		}
		pointer.SetActive (false);
		gameObject.GetComponent<ScaleTo> ().enabled = true;
		isDone = false;
		count++;
	}

	void onComplete()
	{
		StarParticles.SetActive (false);
		StarParticles.SetActive (true);
		if (!isInternal) {
			iTween.MoveTo (Next, iTween.Hash ("x", 2.54f, "time", 0.75f, "easetype", iTween.EaseType.linear));
			Baloons.SetActive (true);
			// External mode destroys the whole tool object, not just this component.
			Destroy (gameObject);
		} else {
			// Internal mode leaves the hidden tool in place and pans MyCamera to x 0.
			iTween.MoveTo (MyCamera, iTween.Hash ("x", 0f , "time", 0.75f, "easetype", iTween.EaseType.linear));
		}
	}
}
