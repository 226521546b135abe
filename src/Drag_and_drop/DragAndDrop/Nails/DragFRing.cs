/*
 * Makes a ring that the user drags onto a hand target. While held, the ring mesh is hidden and
 * child 0 is shown in its place. On release before a hit, both are restored and the ring returns
 * to (0, -3.37). Touching the Pointer latches IsDrag, shows RingOnHand and plays the star
 * particle. It then starts a timed chain of Invoke calls: after 2 s the PopUp shrinks to zero over
 * 1 s, 2 s later WeddingPopUp appears, and 4 s after that Next slides in. That makes about 8 s
 * from the drop to Next.
 */
using UnityEngine;


[RequireComponent(typeof(BoxCollider))]
public class DragFRing : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject RingOnHand,Pointer,PopUp,Next,WeddingPopUp,StarParticle;
	
	private bool isCollide,IsDrag;
	
	void OnMouseDown()
	{
		if(IsDrag==false)
		{
			IsDrag = false;
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			GetComponent<ScaleTo>().enabled = false;
			gameObject.GetComponent<MeshRenderer>().enabled = false;
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			Pointer.SetActive(true);
		}
	}
	
	void OnMouseUp()
	{
		if(IsDrag==false)
		{
			GetComponent<ScaleTo>().enabled = true;
			iTween.MoveTo(gameObject,new Vector3(0f,-3.37f,0f),.2f);
			Pointer.SetActive(false);
			gameObject.GetComponent<MeshRenderer>().enabled = true;
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	void OnMouseDrag()
	{
		if (IsDrag == true)
		{
		    return;
		}	
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		transform.position=curPosition;
		if(GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{
			// Setting IsDrag makes all three mouse handlers ignore further input, so the chain is
			// started only once.
			IsDrag=true;
			isCollide=true;
			Pointer.SetActive(false);
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			RingOnHand.SetActive(true);
			// Toggling the particle object off and on restarts the star effect.
			StarParticle.SetActive(false);
			StarParticle.SetActive(true);
			Invoke("RemovePopUp",2f);
		}	
	}
	
	public void RemovePopUp()
	{
		iTween.ScaleTo(PopUp,iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.linear));
		Invoke("onComplete",2f);
	}
	
	void onComplete()
	{
		WeddingPopUp.SetActive(true);
		Invoke("ShowNext",4f);
	}
	
	public void ShowNext()
	{
		WeddingPopUp.SetActive(false);
		iTween.MoveTo(Next,iTween.Hash("x",2.44f,"time",1f,"easetype",iTween.EaseType.linear));
		// PopUp is destroyed only after its shrink tween and the wedding popup have finished.
		Destroy(PopUp);
	}
}
