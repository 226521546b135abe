/*
 * Lets the player use a tool once for each child of Cucumber. count picks the child whose position
 * Pointer moves to on each press. When the tool's collider meets Pointer, that child is shown and
 * count advances. While children remain, the tool drops out of view and tweens back, and OpenDrag
 * clears isCollide so it can be pressed again. After the last child it enables NextTool and its
 * button, then destroys itself 0.2 seconds later.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class DragScrew : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Pointer;
	public GameObject Cucumber;
	public GameObject NextTool;
	public GameObject StarParticle;
	public GameObject NexToolBtn;
	public GameObject CurToolBtn;
	public GameObject Eye;
	bool isCollide;
	bool isDrag;
	/// <summary>
	/// This is the index of the next Cucumber child to reveal. After the last reveal, isCollide
	/// stays true, so OnMouseDown never indexes past the end.
	/// </summary>
	int count;
	
	void OnMouseDown()
	{
		if(!isCollide)
		{
		isDrag = false;
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		gameObject.GetComponent<MeshRenderer>().enabled = true;
		gameObject.transform.localScale= new Vector3(1.2f, 1.2f, 1.2f);
		Pointer.transform.position=Cucumber.transform.GetChild(count).transform.position;
		Pointer.SetActive(true);
		CurToolBtn.GetComponent<ScaleTo>().enabled = false;
		CurToolBtn.transform.localScale= new Vector3(1f, 1f, 1f);
		Eye.GetComponent<Animator>().enabled = false;
		Eye.GetComponent<MeshRenderer>().enabled = true;
		}
	}
	void OnMouseUp()
	{
		// isDrag stays true from a contact until the next accepted press, so a release right after
		// a hit does not start a second return tween.
		if(!isDrag)
		{
		iTween.MoveTo(gameObject, new Vector3(0f,-4.13f, 0f), 0.2f);
		gameObject.transform.localScale= new Vector3(1f, 1f, 1f);
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		Pointer.SetActive(false);
		CurToolBtn.GetComponent<ScaleTo>().enabled = true;
		}
	}
	void OnMouseDrag()
	{
		if(isDrag)
		{
			return;
		}
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
		
			if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
			{
				isCollide = true;
				isDrag = true;
				Pointer.SetActive(false);
				Cucumber.transform.GetChild(count).gameObject.SetActive(true);
				gameObject.transform.position = new Vector3(0f, -6f, 0f);
				gameObject.GetComponent<MeshRenderer>().enabled = false;
				count ++;
				// With three children, for example, the first two contacts take this branch, and
				// the third, where count becomes 3, takes the else branch.
				if(count<Cucumber.transform.childCount)
				{
					gameObject.transform.localRotation=Quaternion.Euler(0f, 0f, 0f);
					// iTween calls OpenDrag on this object when the half-second move ends, and
					// that makes the tool pressable again.
					iTween.MoveTo(gameObject, iTween.Hash("y", -4.13f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncompletetarget",	gameObject, "oncomplete", "OpenDrag"));
				}
				else
				{
				Debug.Log("hahahaha");
				StarParticle.SetActive(false);
				StarParticle.SetActive(true);
				NextTool.SetActive(true);
				NextTool.GetComponent<BoxCollider>().enabled=true;
				iTween.MoveTo(gameObject, new Vector3(0f,-4.13f, 0f), 0.2f);
				gameObject.transform.localScale= new Vector3(1f, 1f, 1f);
				gameObject.GetComponent<MeshRenderer>().enabled = false;
				Pointer.SetActive(false);
				CurToolBtn.GetComponent<ScaleTo>().enabled = false;
				CurToolBtn.transform.localScale= new Vector3(1f, 1f, 1f);
				NexToolBtn.GetComponent<ScaleTo>().enabled = true;
				Invoke("onComplete", 0.2f);
				}
			}
	}
	public void OpenDrag()
	{
		iTween.MoveTo(gameObject, new Vector3(0f,-4.13f, 0f), 0.2f);
		gameObject.transform.localScale= new Vector3(1f, 1f, 1f);
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		Pointer.SetActive(false);
		CurToolBtn.GetComponent<ScaleTo>().enabled = true;
		isCollide = false;
	}
	void onComplete()
	{
		Destroy(gameObject);
	}
}
