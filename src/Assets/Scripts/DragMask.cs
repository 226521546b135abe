/*
 * Handles placing the mask. A press shows Pointer at a fixed spot above the tool, and dragging
 * follows the cursor. When MaskCollider overlaps Pointer, the mask snaps onto the face. The hit
 * freezes the character's animated first child on its mesh, swaps the happy face for the sad one,
 * turns Steam on, and through onComplete slides OxyMachine in. isDrag and iscollide stay set after
 * the hit, so the mask stays where it snapped.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]

public class DragMask : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject MaskCollider;
	public GameObject OxyMachine;
	public GameObject StarParticle;
	public GameObject Characters;
	public GameObject HappyFace;
	public GameObject SadFace;
	public GameObject Pointer;
	public GameObject Steam;
	private bool isDrag;
	private bool iscollide;

	private void OnMouseDown()
	{
		if (!iscollide) {
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
			Pointer.transform.position = new Vector3(0.02f, 2.11f, 0f);
			gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
			Pointer.SetActive (true);
			gameObject.GetComponent<ScaleTo> ().enabled = false;
		}
	}
	
	private void OnMouseUp()
	{
		if (!iscollide) {
			// The tool snaps back to its tray spot only while no hit has happened.
			iTween.MoveTo (gameObject, new Vector3 (-0.1751425f, -4.9f, 0f), 0.2f);
			gameObject.GetComponent<ScaleTo> ().enabled = true;
			Pointer.SetActive (false);
		}
	}
	
	private void OnMouseDrag()
	{
		if (isDrag) {
			return;
		}
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;
		
		if (MaskCollider.GetComponent<BoxCollider> ().bounds.Intersects (Pointer.GetComponent<BoxCollider> ().bounds)) {
			isDrag = true;
			iscollide=true;
			Pointer.SetActive(false);
			Debug.Log ("collide");
			// characterID selects the character child, and that child's first child must have both
			// an Animator and a MeshRenderer.
			Characters.transform.GetChild (GameManager.Instance.characterID).transform.GetChild(0).GetComponent<Animator>().enabled = false;
			Characters.transform.GetChild (GameManager.Instance.characterID).transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;


			HappyFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (false);
			SadFace.transform.GetChild (GameManager.Instance.characterID).gameObject.SetActive (true);
			// The mask snaps just below the Pointer spot set on press.
			gameObject.transform.position = new Vector3 (0.02f, 1.29f, 0f);
			gameObject.transform.localScale = new Vector3 (1f, 1f, 0f);
			Steam.SetActive (true);
			onComplete ();
		}
	}

	void onComplete()
	{
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		iTween.MoveTo (OxyMachine, iTween.Hash ("x", -1.76f, "time", 1f, "easetype", iTween.EaseType.linear));
	}
}
