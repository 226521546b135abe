/*
 * Runs the injection step. Pressing tilts the syringe and shows Pointer over DetEffect, and
 * dragging follows the cursor. When InjectionCollider hits Pointer, input locks and the syringe
 * eases into place. That tween's completion calls injectPatient, which plays sound, pushes Pullar,
 * empties Filler and starts the DetEffect fade in Update. A timer then calls MoveOut, whose own
 * tween ends in onComplete, which brings Mask in. isSkincutting changes the rest pose, the face
 * swap and the Mask target, so the script serves two steps.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]

public class DragInjection : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject InjectionCollider;
	public GameObject Pullar;
	public GameObject Filler;
	public GameObject Pointer;
	public GameObject DetEffect;
	public GameObject Mask;
	public GameObject HappyFace;
	public GameObject SadFace;
	public GameObject StarParticle;
	private bool isDrag;
	private bool isFill;
	private bool iscollide;
	public bool isSkincutting;

	void OnMouseDown()
	{
		if (!iscollide) {
			// isDrag is cleared on each press, but only iscollide gates the press, so after a hit
			// no press gets this far.
			isDrag=false;
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
			gameObject.GetComponent<ScaleTo> ().enabled = false;
			gameObject.transform.localScale = new Vector3 (1, 1, 1);
			iTween.RotateTo (gameObject,new Vector3 (0, 0, 43.63f), 0.2f);
			Pointer.transform.position = DetEffect.transform.position;
			Pointer.SetActive (true);
		}
	}

	void OnMouseUp()
	{
		if (!iscollide) {
			Pointer.SetActive (false);
			if (isSkincutting) {
				iTween.MoveTo (gameObject, iTween.Hash ("x", 2.56f, "y", -3.48f, "time", 0.3f));
				gameObject.transform.localRotation = Quaternion.Euler (0, 0, 23.1f);
			} else {
				iTween.MoveTo (gameObject, iTween.Hash ("x", 0f, "y", -4.14f, "time", 0.3f));
				iTween.RotateTo (gameObject, new Vector3 (0, 0, 90), 0.2f);
			}
			gameObject.GetComponent<ScaleTo> ().enabled = true;
		}
	}

	public void injectPatient()
	{
		gameObject.GetComponent<AudioSource>().enabled=true;
		isFill = true;
		if (!isSkincutting) {
			HappyFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (false);
			SadFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
		}
			// Both offsets are relative to Pullar's current position, and the move lasts 1 s, like
			// the Filler scale.
			iTween.MoveTo (Pullar, iTween.Hash ("x", Pullar.transform.position.x - 0.73f,"y",Pullar.transform.position.y-0.48,"time", 1f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (Filler, iTween.Hash ("y", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		// 1.1 s lets the 1 s plunger and filler tweens finish before the syringe leaves.
		Invoke ("MoveOut", 1.1f);
	}

	public void MoveOut()
	{
		if (!isSkincutting) {
			HappyFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
			SadFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (false);
		}
		// onComplete runs only when this slide ends, through iTween's oncomplete callback, which
		// names the method by string.
		iTween.MoveTo (gameObject, iTween.Hash ("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onComplete"));
	}

	void OnMouseDrag()
	{
		if (isDrag) {
			return;
		}
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		
		// The hit test uses the bounds of the InjectionCollider child, not this object's own
		// collider.
		if (InjectionCollider.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{
			iscollide=true;
			isDrag = true;
			Pointer.SetActive(false);
			iTween.RotateTo(gameObject, iTween.Hash("z",124f,"time",1,"easetype",iTween.EaseType.linear));
			// injectPatient runs only when this 1 s move finishes, through the named oncomplete
			// callback.
			iTween.MoveTo(gameObject,iTween.Hash("x",Pointer.transform.position.x + 1.21f,"y",Pointer.transform.position.y + 0.8f,"time",1,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","injectPatient"));
		}
	}
	
	// Update is called once per frame
	void Update (){
		if (isFill) {
			// Alpha drops 0.02 per frame, so starting from 1 the fade takes about 50 frames.
			// isFill then clears and Update stops changing the sprite.
			if (DetEffect.GetComponent<tk2dSprite> ().color.a > 0) {
				DetEffect.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, DetEffect.GetComponent<tk2dSprite> ().color.a - 0.02f);
			} else {
				isFill = false;
			}
		}
	}

	void onComplete()
	{
		DetEffect.SetActive (false);
		Mask.SetActive (true);
		if (!isSkincutting) {
			iTween.MoveTo (Mask, iTween.Hash ("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		} else {
			iTween.MoveTo (Mask, iTween.Hash ("x", 2.23f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		// Destroying the component rather than the object leaves the syringe at x -8 with no mouse
		// handling.
		Destroy (gameObject.GetComponent<DragInjection> ());
	}
}
