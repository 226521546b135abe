/*
 * Drags scissors and, when their ScissorCollider overlaps a child of Hairs, starts that hair
 * falling to y -7 over one second. When the fall ends, the tween calls RemoveHairs, which hides
 * the hair and counts it. After the second counted hair, onComplete plays the star particle,
 * slides the scissors off to x -8 and destroys them, and slides EarCleaner in to x 0. isCollide,
 * set in onComplete, stops OnMouseUp from pulling the scissors back to their rest point.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]	// to add a BoxCollider component, if it does not exists, in run time!

public class DragScissor : MonoBehaviour 
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Hairs;
	public GameObject EarCleaner;
	public GameObject ScissorCollider;
	public GameObject StarParticle;
	bool isCollide;
	int count;
	void OnMouseDown()
	{
   		// Picked-up scissors turn to z 0, and a normal release turns them back to z 328.
   		iTween.RotateTo(gameObject,iTween.Hash("z", 0f, "time", 0.2f));
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		gameObject.GetComponent<ScaleTo>().enabled=false;
		gameObject.GetComponent<Animator>().enabled=true;
		gameObject.GetComponent<AudioSource>().enabled=true;
	}
	void OnMouseUp()
	{
		if(isCollide==false)
		{
			iTween.RotateTo(gameObject,iTween.Hash("z",328f,"time",0.2f));
			iTween.MoveTo(gameObject,new Vector3(0f,-4.28f,0f),0.2f);
			ScissorCollider.GetComponent<MeshRenderer>().enabled=false;
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			gameObject.GetComponent<ScaleTo>().enabled=true;
			gameObject.GetComponent<Animator>().enabled=false;
			gameObject.GetComponent<AudioSource>().enabled=false;


		}
	}
	
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		for(int i=0;i<Hairs.transform.childCount;i++)
		{
			if(ScissorCollider.GetComponent<BoxCollider>().bounds.Intersects(Hairs.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
			{
				// oncompletetarget and oncompleteparams make iTween call RemoveHairs on this
				// object, passing the hair, once the one-second linear fall ends.
				iTween.MoveTo(Hairs.transform.GetChild(i).gameObject,iTween.Hash("y",-7f,"time",1f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncompleteparams",Hairs.transform.GetChild(i).gameObject,"oncomplete","RemoveHairs"));
			}
		}
	}
	
	public void RemoveHairs(GameObject Hair)
	{
		Hair.SetActive(false);	
		count=count+1;
		// Completion runs when the count goes from 1 to 2.
		if(count==2)
		{
			onComplete();
		}
	}
	public void DetsroyObject()
	{
		Destroy(gameObject);
	}
	void onComplete()
	{
		gameObject.GetComponent<AudioSource>().enabled=false;
		StarParticle.SetActive(false);
		StarParticle.SetActive(true);
		isCollide=true;
		// DetsroyObject is the slide's oncomplete, so destruction waits for the 0.5 s move to x
		// -8.
		iTween.MoveTo(gameObject,iTween.Hash("x",-8f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","DetsroyObject"));
		iTween.MoveTo(EarCleaner,iTween.Hash("x",0f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
}
