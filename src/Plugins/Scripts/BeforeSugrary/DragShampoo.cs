/*
 * Lets the player drag a shampoo bottle. On every drag frame, its first child's collider is tested
 * against each child of ShampooEffect. Each touched child whose renderer is off gets it switched
 * on and is counted. After four reveals, IsDrag blocks the handlers, and onComplete restarts the
 * stars, hands the highlight to NextButton, enables NextTool's collider and returns the bottle.
 * Releasing earlier also returns the bottle, but the revealed areas are kept.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class DragShampoo : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject ShampooEffect;
	public GameObject NextButton;
	public GameObject NextTool;
	public GameObject CurrentButton;
	public GameObject StarParticle;
	int count;
	bool isCollide;
	bool IsDrag;
	
	void OnMouseDown()
	{
		if(!IsDrag)
		{
			IsDrag = false;
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		CurrentButton.GetComponent<ScaleTo>().enabled = false;
		CurrentButton.transform.localScale=new Vector3(1f, 1f, 1f);
		}
	}
	void OnMouseUp()
	{
		if(!IsDrag)
		{
		CurrentButton.GetComponent<ScaleTo>().enabled = true;
		iTween.MoveTo(gameObject, new Vector3(-2.35f,2.07f, 0f), 0.2f);
		}
	}
	void OnMouseDrag()
	{
		if(IsDrag)
		{
			return;
		}
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
		for(int i=0; i<ShampooEffect.transform.childCount;i++)
		{
		if(gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(ShampooEffect.transform.GetChild(i).GetComponent<BoxCollider>().bounds)&&
			!ShampooEffect.transform.GetChild(i).GetComponent<MeshRenderer>().enabled)
			{
			ShampooEffect.transform.GetChild(i).GetComponent<MeshRenderer>().enabled=true;
			count ++;
			}
		}
		// Completion compares count with 4, not with ShampooEffect's child count.
		if(count == 4)
		{
			IsDrag = true;
			isCollide = true;
			onComplete();
		}
	}
	void onComplete()
	{
		// This raises the bottle's sorting order, so it draws above sprites with lower orders once
		// the task is done.
		GetComponent<tk2dSprite>().SortingOrder = 20;
		StarParticle.SetActive(false);
		StarParticle.SetActive(true);
		CurrentButton.GetComponent<ScaleTo>().enabled = false;
		NextButton.GetComponent<ScaleTo>().enabled = true;
		CurrentButton.transform.localScale=new Vector3(1f, 1f, 1f);
		NextTool.GetComponent<BoxCollider>().enabled = true;
		iTween.MoveTo(gameObject, new Vector3(-2.35f,2.07f, 0f), 0.2f);
	}
}
