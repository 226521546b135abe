/*
 * Lets the player drag a tool that is hidden until pressed, with Pointer placed at a fixed spot.
 * If the tool is released before its first child's collider meets Pointer, it tweens back to its
 * rest spot and hides again. Contact sets isCollide, which blocks the mouse handlers, and starts a
 * timed chain through Invoke. The first child of Drops falls, then MoveToSecond fades it and
 * slides the tool, then SecondDrop drops the second child. Finally onComplete fades that child,
 * hands over to NextTool and its button, and deactivates this object.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class DragLotion : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Pointer;
	public GameObject NextTool;
	public GameObject Drops;
	public GameObject StarParticle;
	public GameObject NexToolBtn;
	public GameObject CurToolBtn;
	bool isCollide;
	
	void OnMouseDown()
	{
		if(!isCollide)
		{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		gameObject.GetComponent<MeshRenderer>().enabled = true;
		CurToolBtn.GetComponent<ScaleTo>().enabled = false;
		CurToolBtn.transform.localScale= new Vector3(1f, 1f, 1f);
		Pointer.transform.position=new Vector3(0.91f, 0, 0);
		Pointer.SetActive(true);
		}
	}
	void OnMouseUp()
	{
		if(!isCollide)
		{
		iTween.MoveTo(gameObject, new Vector3(1.38f,-3.74f, 0f), 0.2f);
		CurToolBtn.GetComponent<ScaleTo>().enabled = true;
		gameObject.GetComponent<MeshRenderer>().enabled = false;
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
		if(gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{
			Pointer.SetActive(false);
			isCollide = true;
			gameObject.transform.localPosition = new Vector3(1.46f, 0.77f, 0);
			Drops.transform.GetChild(0).gameObject.SetActive(true);
			// The target y comes from the drop's current world y, so a drop at y 1.5 falls to y
			// -0.5 over one second.
			iTween.MoveTo(Drops.transform.GetChild(0).gameObject, iTween.Hash("y",Drops.transform.GetChild(0).transform.position.y -2, "time", 1f, "easetype", iTween.EaseType.linear));
			
			Invoke("MoveToSecond",1f);
		}
	}
	public void MoveToSecond()
	{
		Drops.transform.GetChild(0).GetComponent<FadeOut>().enabled = true;
			iTween.MoveTo(gameObject, iTween.Hash("x", -0.02f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			// SecondDrop starts one second after the tool's 0.5-second slide begins, so the slide
			// has finished by then.
			Invoke("SecondDrop", 1f);
	}
	public void SecondDrop()
	{
		Drops.transform.GetChild(1).gameObject.SetActive(true);
		iTween.MoveTo(Drops.transform.GetChild(1).gameObject, iTween.Hash("y",Drops.transform.GetChild(1).transform.position.y -2, "time", 1f, "easetype", iTween.EaseType.linear));
		Invoke("onComplete", 1f);
	}
	void onComplete()
	{
		Drops.transform.GetChild(1).GetComponent<FadeOut>().enabled = true;
		StarParticle.SetActive(false);
		StarParticle.SetActive(true);
		iTween.MoveTo(gameObject, new Vector3(1.38f,-3.74f, 0f), 0.2f);
		CurToolBtn.GetComponent<ScaleTo>().enabled = true;
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		CurToolBtn.GetComponent<ScaleTo>().enabled = false;
		CurToolBtn.transform.localScale= new Vector3(1f, 1f, 1f);
		NexToolBtn.GetComponent<ScaleTo>().enabled = true;
		NextTool.SetActive(true);
		// NextTool's collider is enabled only here, so the next tool starts getting mouse events
		// once this sequence ends.
		NextTool.GetComponent<BoxCollider>().enabled=true;
		// An inactive object gets no further mouse events, so this tool cannot be used again.
		gameObject.SetActive(false);
	}
}
