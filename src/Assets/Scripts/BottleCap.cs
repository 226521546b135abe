/*
 * When the cap is clicked, it hides itself and disables its own collider, then switches on the
 * picker's collider and ScaleTo and its own sound, handing the interaction over to the picker.
 */
using UnityEngine;

public class BottleCap : MonoBehaviour {
	public GameObject Picker;
	private Vector3 screenPoint;
	private Vector3 offset;


    void OnMouseDown()
	{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		Picker.GetComponent<BoxCollider> ().enabled = true;
		GetComponent<AudioSource> ().enabled = true;
		Picker.GetComponent<ScaleTo> ().enabled = true;
		GetComponent<MeshRenderer> ().enabled = false;
		GetComponent<BoxCollider> ().enabled = false;
	}
}
