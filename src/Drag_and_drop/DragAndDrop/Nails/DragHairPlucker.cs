/*
 * Makes a plucking tool whose tip (child 0 collider) removes hair objects during a drag. Each
 * frame, every Hairs child whose collider is still enabled and overlaps the tip has its collider
 * disabled and drops to y = -10, and count goes up by one. The Animator and sound play only while
 * the tip overlaps the Hairs parent's own collider. When count equals the number of hair children,
 * isCollide latches and onComplete hands off to the next tool.
 */
using UnityEngine;


[RequireComponent(typeof(BoxCollider))]
public class DragHairPlucker : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Hairs,NextTool,NexToolBtn,CurToolBtn,StarParticles;
	
	private bool isCollide;
	private int count;
	
	void OnMouseDown()
	{
		if(isCollide==false)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			// The tool is tilted -40 degrees while held. Both release and completion reset the
			// rotation to zero.
			gameObject.transform.localRotation = Quaternion.Euler(0,0,-40f);
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			CurToolBtn.GetComponent<ScaleTo>().enabled = false;
			CurToolBtn.transform.localScale = new Vector3(1f,1f,1f);
		}
	}
	
	void OnMouseUp()
	{
		if(isCollide==false)
		{
			gameObject.GetComponent<Animator>().enabled = false;
			iTween.MoveTo(gameObject,new Vector3(-2.44f,-4.19f,0f),.2f);
			gameObject.transform.localRotation = Quaternion.Euler(0f,0f,0f);
			CurToolBtn.GetComponent<ScaleTo>().enabled = true;
			gameObject.GetComponent<MeshRenderer>().enabled=false;
			// Child 1's mesh is hidden on release, and the main mesh is hidden with it.
			gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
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
		
		for(int i=0;i<Hairs.transform.childCount;i++)
		{
			if(gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(Hairs.transform.GetChild(i).GetComponent<BoxCollider>().bounds)&&Hairs.transform.GetChild(i).GetComponent<BoxCollider>().enabled==true)	
			{
				// Disabling the collider removes the hair from later checks, so each hair adds to
				// count only once.
				Hairs.transform.GetChild(i).GetComponent<BoxCollider>().enabled=false;
				iTween.MoveTo(Hairs.transform.GetChild(i).gameObject,iTween.Hash("y",-10f,"time",.5f,"easetype",iTween.EaseType.linear));
				count++;
			}
		}
		
		if(gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(Hairs.GetComponent<BoxCollider>().bounds))
		{
			gameObject.GetComponent<Animator>().enabled = true;
			gameObject.GetComponent<AudioSource>().enabled = true;
		}
		else
		{
			// Outside the hair area, the animation and sound stop, and the main mesh is shown in
			// place of child 1.
			gameObject.GetComponent<Animator>().enabled = false;
			gameObject.GetComponent<AudioSource>().enabled = false;
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
		}
		
		// With 5 hair children, completion fires on the frame the fifth is plucked. With no
		// children, 0 equals 0, so it fires on the first drag frame.
		if(count==Hairs.transform.childCount)
		{
			isCollide=true;
			onComplete();
		}
	}
	
	void onComplete()
	{
		gameObject.GetComponent<AudioSource>().enabled = false;
		// Deactivating and then reactivating the particle object restarts the star effect.
		StarParticles.SetActive(false);
		StarParticles.SetActive(true);
		gameObject.GetComponent<Animator>().enabled = false;
		iTween.MoveTo(gameObject,new Vector3(-2.44f,-4.19f,0f),.2f);
		gameObject.transform.localRotation = Quaternion.Euler(0f,0f,0f);
		CurToolBtn.GetComponent<ScaleTo>().enabled = false;
		CurToolBtn.transform.localScale = new Vector3(1f,1f,1f);
		gameObject.GetComponent<MeshRenderer>().enabled=false;
		gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
		NexToolBtn.GetComponent<ScaleTo>().enabled = true;
		NextTool.SetActive(true);
		NextTool.GetComponent<BoxCollider>().enabled = true;
		// The plucker is deactivated after the next tool and its collider are enabled, so input
		// moves to that tool.
		gameObject.SetActive(false);
	}
}
