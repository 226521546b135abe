/*
 * Handles a hold-to-spray step with no one-time lock. Every press swaps the spray for
 * SprayAfterPick and shows SprayBar. Each drag frame in which SprayAfterPick overlaps SprayEffect
 * raises the effect's alpha and the bar's fill. When alpha reaches 1, onComplete clears the tool
 * and slides Injection in.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]

public class DragSpray : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject SprayEffect;
	public GameObject SprayAfterPick;
	public GameObject Injection;
	public GameObject Pointer;
	public GameObject StarParticle;
	public GameObject SprayBar;
	void OnMouseDown()
	{
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
		gameObject.GetComponent<ScaleTo> ().enabled = false;		
		gameObject.GetComponent<MeshRenderer>().enabled=false;
		SprayAfterPick.SetActive (true);
		SprayBar.SetActive (true);
		Pointer.transform.position = SprayEffect.transform.position;
		Pointer.SetActive (true);
	}

	void OnMouseUp()
	{
		gameObject.GetComponent<ScaleTo> ().enabled = true;
		iTween.MoveTo (gameObject, new Vector3 (0f, -3.94f, 0), 0.2f);
		gameObject.GetComponent<MeshRenderer>().enabled=true;
		SprayAfterPick.SetActive (false);
		Pointer.SetActive (false);
	}

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		
		// The overlap test uses SprayAfterPick's collider, not this object's own.
		if (SprayAfterPick.GetComponent<BoxCollider>().bounds.Intersects(SprayEffect.GetComponent<BoxCollider>().bounds))
		{
			Pointer.SetActive(false);
			// Each overlapping drag frame adds 0.01 to both, so starting from alpha 0 the spray
			// takes about 100 frames. Progress carries over across releases because nothing resets
			// it.
			if(SprayEffect.GetComponent<tk2dSprite>().color.a<1){
				SprayEffect .GetComponent<tk2dSprite>().color = new Color(1,1,1,SprayEffect.GetComponent<tk2dSprite>().color.a + 0.01f);
				SprayBar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1,(SprayBar.transform.GetChild(0).gameObject.transform.localScale.y + 0.01f),1);
			}
			else{
				SprayBar.SetActive(false);
				onComplete();
			}
		}
		else{
			// Pointer shows whenever the spray is off target.
			Pointer.SetActive(true);
		}
	}

	void onComplete()
	{
		Pointer.SetActive(false);
		gameObject.GetComponent<MeshRenderer>().enabled=true;
		SprayAfterPick.SetActive (false);
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		SprayAfterPick.GetComponent<AudioSource> ().enabled = false;
		iTween.MoveTo(gameObject,iTween.Hash("x",-8f,"time",0.5f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Injection,iTween.Hash("x",0f,"time",0.5f,"easetype",iTween.EaseType.linear));
		// Destroying this component ends all input handling for the spray, while its slide off
		// screen continues.
		Destroy (gameObject.GetComponent<DragSpray> ());
	}
}
