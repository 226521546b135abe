/*
 * Makes a scrubbing tool that follows the pointer and fades a dirt sprite while its tip collider
 * (child 0) overlaps the dirt's collider, filling a progress bar as it goes. Pressing shows the
 * tool and the bar and stops the current tool button's ScaleTo; releasing sends the tool back to
 * its rest position. Once the dirt's alpha is used up, isCollide latches true, which blocks all
 * three mouse handlers, and onComplete passes control to the next tool.
 */
using UnityEngine;


[RequireComponent(typeof(BoxCollider))]
public class DragDirtRemover : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Dirt,NextTool,StarParticle,NexToolBtn,CurToolBtn,Pbar;
	
	private bool isCollide;
	
	
	void OnMouseDown()
	{
		if(isCollide==false)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// The offset between the object and the pointer's world point keeps the grab point
			// fixed, so the tool does not jump to the pointer when dragging starts.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			CurToolBtn.GetComponent<ScaleTo>().enabled  =false;
			CurToolBtn.transform.localScale = new Vector3(1f,1f,1f);
			Pbar.SetActive(true);
		}
	}
	
	void OnMouseUp()
	{
		if(isCollide==false)
		{
			iTween.MoveTo(gameObject,new Vector3(-1.31f,-4.03f,0f),.2f);
			gameObject.transform.localRotation = Quaternion.Euler(0f,0f,0f);
			CurToolBtn.GetComponent<ScaleTo>().enabled  =true;
			gameObject.GetComponent<MeshRenderer>().enabled = false;
			gameObject.GetComponent<AudioSource>().enabled = false;
		}
	}
	
	void OnMouseDrag()
	{
		if (isCollide == true)
		{
		    return;
		}	
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position=curPosition;
		if(gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(Dirt.GetComponent<BoxCollider>().bounds))
		{
			// Each drag frame with overlap removes 0.01 alpha and adds 0.01 to the bar's y scale.
			// Starting from alpha 1 and bar height 0, about 100 such frames clear the dirt and
			// bring the bar to about 1.
			if(Dirt.GetComponent<tk2dSprite>().color.a>0f)
			{
				gameObject.GetComponent<AudioSource>().enabled = true;
				Dirt.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,Dirt.GetComponent<tk2dSprite>().color.a-.01f);
				Pbar.transform.GetChild(0).transform.localScale = new Vector3(1f,Pbar.transform.GetChild(0).transform.localScale.y+.01f,1f);
			}
			else
			{
				// This branch runs once alpha is no longer above zero. The bar is reset to zero
				// height before it is hidden.
				Pbar.transform.GetChild(0).transform.localScale = new Vector3(1f,0,1f);
				Pbar.SetActive(false);
				gameObject.GetComponent<AudioSource>().enabled = false;
				// The latch is set before onComplete runs, so later mouse events on this tool do
				// nothing.
				isCollide = true;
				onComplete();
			}
		}	
	}
	
	void onComplete()
	{
		// Turning the particle object off and then on again restarts it, even if it was already
		// active.
		StarParticle.SetActive(false);
		StarParticle.SetActive(true);
		iTween.MoveTo(gameObject,new Vector3(-1.31f,-4.03f,0f),.2f);
		gameObject.transform.localRotation = Quaternion.Euler(0f,0f,0f);
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		CurToolBtn.GetComponent<ScaleTo>().enabled  =false;
		CurToolBtn.transform.localScale = new Vector3(1f,1f,1f);
		NexToolBtn.GetComponent<ScaleTo>().enabled = true;
		NextTool.SetActive(true);
		NextTool.GetComponent<BoxCollider>().enabled = true;
		// Deactivating the tool stops its mouse callbacks, and the next tool's collider takes over
		// input.
		gameObject.SetActive(false);
	}
}
