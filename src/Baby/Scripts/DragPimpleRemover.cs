/*
 * Drags a tool sprite and, when its pimpleCollider overlaps an active child of pimples, snaps the
 * tool onto that pimple. It then plays the tool's sound and animation for one second, hides the
 * pimple and returns the tool to its rest point. OnMouseDown stores the grab offset that
 * OnMouseDrag uses. isDrag stops dragging after a hit until the next press, and iscollide makes
 * press and release do nothing while the removal runs. The fifth removal calls onComplete, which
 * passes control to the bowl and scrub button and destroys the tool.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(BoxCollider))]	// to add a BoxCollider component, if it does not exists, in run time

public class DragPimpleRemover : MonoBehaviour 
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject pimples;
	public GameObject pimpleCollider;
	public GameObject Bowl;
	public GameObject StarParticle;
	public GameObject PimpButton;
	public GameObject ScrubButton;
	int count;
	private bool isDrag;
	private bool iscollide;
	
	void OnMouseDown()
	{
		if(iscollide==false)
		{
			isDrag=false;
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// Offset between the object and the mouse's world point, so the object keeps the spot
			// where it was grabbed instead of jumping its pivot to the cursor.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			gameObject.GetComponent<ScaleTo>().enabled=false;
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			gameObject.transform.localScale = new Vector3(1f,1f,1f);
			PimpButton.GetComponent<ScaleTo>().enabled=false;
			PimpButton.transform.localScale=new Vector3(1f,1f,1f);
		}
	}
	void OnMouseUp()
	{
		if(iscollide==false)
		{
			gameObject.GetComponent<ScaleTo>().enabled=true;
			// Release with no pimple hit tweens the tool back to (0.14, -4.01, 0) over 0.2 s and
			// hides its mesh again.
			iTween.MoveTo(gameObject,new Vector3(0.14f,-4.01f,0f),0.2f);
			iTween.RotateTo(gameObject,new Vector3(0f,0,0),0.2f);
			gameObject.GetComponent<MeshRenderer>().enabled=false;
			PimpButton.GetComponent<ScaleTo>().enabled=true;
		}
	}
	void OnMouseDrag()
	{
		if(isDrag==true)
		{
			return;
		}
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		// Inactive children are skipped, so pimples that OpenDrag has already hidden are not hit
		// again.
		for(int i=0;i<pimples.transform.childCount;i++)
		{
			if(pimples.transform.GetChild(i).gameObject.activeSelf)
			{
				if(pimpleCollider.GetComponent<BoxCollider>().bounds.Intersects(pimples.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
				{
					// isDrag ends this drag at once, and iscollide keeps OnMouseUp from tweening
					// the tool away while it sits on the pimple.
					isDrag=true;
					iscollide=true;
					gameObject.GetComponent<AudioSource>().enabled=true;
					gameObject.GetComponent<Animator>().enabled=true;
					iTween.MoveTo(gameObject,pimples.transform.GetChild(i).transform.position,0.2f);
					count=count+1;
					// Started by name with the pimple as its argument; after one second it hides
					// the pimple and restores the tool.
					StartCoroutine("OpenDrag",pimples.transform.GetChild(i).gameObject);
				}
			}
		}
	}
	IEnumerator OpenDrag(GameObject Pimple)
	{
		yield return new WaitForSeconds(1f);
		gameObject.GetComponent<AudioSource>().enabled=false;
		Pimple.SetActive(false);
		gameObject.GetComponent<Animator>().enabled=false;
		iTween.RotateTo(gameObject,new Vector3(0f,0,0),0.2f);
		gameObject.GetComponent<ScaleTo>().enabled=true;
		iTween.MoveTo(gameObject,new Vector3(0.14f,-4.01f,0f),0.2f);
		gameObject.GetComponent<MeshRenderer>().enabled=false;
		PimpButton.GetComponent<ScaleTo>().enabled=true;
		iscollide=false;
		// With count starting at 0, the fifth removal triggers completion.
		if(count==5)
		{
			onComplete();
		}
	}
	public void DetsroyObject()
	{
		Destroy(gameObject);
	}
	void onComplete()
	{
		// Turning the particle object off and then on restarts it even when it is still active
		// from an earlier run.
		StarParticle.SetActive(false);
		StarParticle.SetActive(true);
		Bowl.SetActive(true);
		ScrubButton.GetComponent<ScaleTo>().enabled=true;
		PimpButton.GetComponent<ScaleTo>().enabled=false;
		PimpButton.transform.localScale=new Vector3(1f,1f,1f);
		Bowl.GetComponent<BoxCollider>().enabled=true;
		gameObject.GetComponent<ScaleTo>().enabled=true;
		iTween.MoveTo(gameObject,new Vector3(0.14f,-4.01f,0f),0.2f);
		iTween.RotateTo(gameObject,new Vector3(0f,0,0),0.2f);
		gameObject.GetComponent<MeshRenderer>().enabled=false;
		// The delay matches the 0.2 s return tween, so the tool is destroyed only after it has
		// moved back.
		Invoke("DetsroyObject",0.2f);
	}
}
