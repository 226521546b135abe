/*
 * Lets the player drag a ring. Pressing swaps the mesh for its first child and shows Pointer. If
 * released early, the mesh is restored and the ring tweens back to a rest spot. When its own
 * collider meets Pointer's, IsDrag blocks the handlers, RingOnHand appears and the stars restart.
 * Two seconds later RemovePopUp shrinks PopUp to zero, and after two more seconds onComplete grows
 * GirlRingPopUp and destroys PopUp.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class DragMRing : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject RingOnHand;
	public GameObject Pointer;
	public GameObject PopUp;
	public GameObject GirlRingPopUp;
	public GameObject StarParticle;
	bool isCollide;
	bool IsDrag;
	
	void OnMouseDown()
	{
		if(!IsDrag)
		{
			IsDrag = false;
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		gameObject.GetComponent<ScaleTo>().enabled = false;
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		gameObject.transform.GetChild(0).gameObject.SetActive(true);
		Pointer.SetActive(true);
		}
	}
	void OnMouseUp()
	{
		if(!IsDrag)
		{
		gameObject.GetComponent<ScaleTo>().enabled = true;
		iTween.MoveTo(gameObject, new Vector3(0f,-3.37f, 0f), 0.2f);
		Pointer.SetActive(false);
		gameObject.GetComponent<MeshRenderer>().enabled = true;
		gameObject.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	void OnMouseDrag()
	{
		if(IsDrag)
		{
			return;
		}
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
		
			// Unlike the other drag tools, this test uses the collider on the object itself, not
			// on its first child.
			if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
			{
			IsDrag = true;
				isCollide = true;
				Pointer.SetActive(false);
				gameObject.transform.GetChild(0).gameObject.SetActive(false);
				RingOnHand.SetActive(true);
				StarParticle.SetActive(false);
				StarParticle.SetActive(true);
				Invoke("RemovePopUp", 2f);
			}
	}
	public void RemovePopUp()
	{
		iTween.ScaleTo(PopUp, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		// The two-second delay outlasts the one-second shrink, so PopUp is destroyed only after it
		// reaches zero scale.
		Invoke("onComplete", 2f);
	}
	void onComplete()
	{
		iTween.ScaleTo(GirlRingPopUp, iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
		Destroy(PopUp);
	}
}
