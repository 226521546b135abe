/*
 * Lets the player drag this object onto the Pointer target, then plays a timed finishing sequence.
 * Between mouse-down and mouse-up, ScaleTo is off and the object follows the cursor; releasing
 * early sends it back to its rest spot. Once its first child's collider overlaps the Pointer's,
 * isCollide locks out all further mouse input. Animation and sound then start, SortObject runs
 * after 4 s, and onComplete runs after 7 s to slide the scene pieces away.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class DragSkinCutter : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Pointer;
	public GameObject SkinToHold;
	public GameObject SkinLayer;
	public GameObject Hook;
	public GameObject Suction;
	public GameObject StarParticles;
	/// <summary>
	/// Set on the first overlap with the Pointer and never cleared here, so every mouse handler
	/// then ignores input.
	/// </summary>
	bool isCollide;

	void OnMouseDown()
	{
		if(!isCollide)
		{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// Distance from the cursor's world point (z 0) to the object, added back while dragging so
		// the object keeps the grab point instead of jumping to the cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

        gameObject.GetComponent<ScaleTo>().enabled = false;
		gameObject.transform.localRotation=Quaternion.Euler(0f, 0f, 0f);
		Pointer.transform.position=new Vector3(1.37f, -0.68f, 0f);
		Pointer.SetActive(true);
		}
	}
	void OnMouseUp()
	{
		if(!isCollide)
		{
		gameObject.transform.localRotation=Quaternion.Euler(0f, 0f, 45f);
		// Early release: an iTween takes 0.2 s to return the object to its rest position.
		iTween.MoveTo(gameObject, new Vector3(0,-4.28f,0f), 0.2f);
		gameObject.GetComponent<ScaleTo>().enabled = true;
		Pointer.SetActive(false);
		}
	}
	void OnMouseDrag()
	{
		if(isCollide)
		{
			return;
		}
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
		// Needs a child at index 0 with a BoxCollider; that child, not the root, is tested against
		// the Pointer.
		if(gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(	Pointer.GetComponent<BoxCollider>().bounds))
		{
			Pointer.SetActive(false);
			isCollide = true;
			gameObject.GetComponent<Animator>().enabled = true;
			gameObject.GetComponent<AudioSource>().enabled = true;
			// Invoke looks methods up by name, so these strings must match the method names; both
			// delays count from the moment of overlap.
			Invoke("SortObject", 4f);
			Invoke("onComplete", 7f);
		}
	}
	
	public void SortObject()
	{
		gameObject.GetComponent<tk2dSprite>().SortingOrder=14;
	}
	void onComplete()
	{
	gameObject.GetComponent<AudioSource>().enabled = false;
	StarParticles.SetActive(false);
	// Turning the object off and then on enables it again even if it was already active.
	StarParticles.SetActive(true);
	// Only x is tweened, so y and z stay where they are.
	iTween.MoveTo(SkinLayer, iTween.Hash("x", 9f, "time", 1f, "easetype", iTween.EaseType.linear));
	iTween.MoveTo(Hook, iTween.Hash("x", 9f, "time", 1f, "easetype", iTween.EaseType.linear));
	iTween.MoveTo(SkinToHold, iTween.Hash("x", 9f, "time", 1f, "easetype", iTween.EaseType.linear));
	iTween.MoveTo(Suction, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
	gameObject.GetComponent<Animator>().enabled = false;
	iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
	}
}
