/*
 * Drives a drag-to-target step. Pressing shows WoundPointer and enlarges the object, dragging
 * moves it with the cursor, and releasing early shrinks it and returns it to its start spot. Once
 * its box collider overlaps the enabled collider of OnClickEffect, it locks itself, enables its
 * AudioSource and grows to scale 2, and the tween's completion callback then loads another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AssemblyCSharp;
namespace AssemblyCSharp
{
public class CuttingEffectClick : MonoBehaviour
{
	public GameObject WoundPointer;
	public GameObject OnClickEffect;


	private Vector3 ScreenPoint;
	private Vector3 Offset;

	private bool IsDone;
	private bool isDragging = false;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	void OnMouseDown ()
	{
		if (!IsDone) {
			WoundPointer.SetActive (true);
			
			iTween.ScaleTo (this.gameObject, iTween.Hash ("x", 0.4,"y", 0.4,"time",0.5f,"easetype",iTween.EaseType.linear));
				// ScaleTo is off while held so it does not fight the 0.4 tween, and release
				// restores it.
				gameObject.GetComponent<ScaleTo> ().enabled = false;
			
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			// Offset is added back in OnMouseDrag, keeping the grab point under the cursor instead
			// of snapping the object's centre to it.
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
		}
	}
	
	
	void OnMouseUp ()
	{
		if(!IsDone){
		WoundPointer.SetActive (false);
		iTween.ScaleTo (this.gameObject, iTween.Hash ("x", 0.3,"y", 0.3,"time",0.5f,"easetype",iTween.EaseType.linear));
		gameObject.transform.position=new Vector3(0.087f,-3.44f,0);
			gameObject.GetComponent<ScaleTo> ().enabled = true;
		}
	}
	
	
	void OnMouseDrag ()
	{
		if (isDragging) {
			return;
		} else {
			Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + Offset;
			transform.position = curPosition;
		}
		
		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (OnClickEffect.GetComponent<BoxCollider> ().bounds)&& OnClickEffect.GetComponent<BoxCollider>().enabled) {
				gameObject.GetComponent<AudioSource>().enabled=true;
			WoundPointer.SetActive (false);
			IsDone = true;
			// IsDone blocks later press and release, and isDragging makes later drags return
			// before moving.
			isDragging = true;
			// After two seconds iTween calls onComplete by name on this object.
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 2, "y", 2, "time", 2, "easetype", iTween.EaseType.linear,"oncomplete","onComplete","oncompletetarget",this.gameObject));
			
	}
    }
	public void onComplete(){
			gameObject.GetComponent<AudioSource>().enabled=false;
		OnClickEffect.SetActive (false);
        // Loads the scene at build index 10.
        SceneManager.LoadScene (10);
	}
}
}
