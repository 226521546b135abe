/*
 * Lets a fruit be dragged toward the character's lip. Released short of it, the fruit snaps back
 * to (Xval, Yval) and resumes its ScaleTo pulse. When its collider overlaps the enabled lip
 * collider during a drag, it adds one to GameManager's eaten count, plays its sound and disables
 * every fruit's collider. Three seconds later, Alldone restores the colliders, slides the fruit
 * off to the left and shows star particles for one second.
 */
using UnityEngine;

public class JuiceDrag : MonoBehaviour
{
	public GameObject NextButton;
	public GameObject[] Allfruits;
    public GameObject StarParticles;
    public GameObject Character1;
    public GameObject Lip;
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public float Xval;
	public float Yval;
	private bool IsDone=false;

	private bool isDragging = false;
	
	
	void OnMouseDown()
	{
		if(!IsDone)
	{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		gameObject.GetComponent<ScaleTo>().enabled = false;
		gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
	    }
    }
	
	void OnMouseUp()
	{
		if(!IsDone)
	{
		gameObject.transform.position = new Vector3(Xval, Yval, 0f);
		gameObject.GetComponent<ScaleTo>().enabled = true;
	}
	}
	
	void OnMouseDrag()
	{
		// Once the fruit is eaten, later drag events are ignored, so it is counted only once.
		if(isDragging)
		{
			return;
		}
		
		
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;

        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Lip.GetComponent<BoxCollider>().bounds) && Lip.GetComponent<BoxCollider>().enabled)
        {
			GameManager.Instance.FruitEatCount++;
			Debug.Log (GameManager.Instance.FruitEatCount);
			// The sixth eaten fruit shows the next button and resets the shared count to 0.
			if(GameManager.Instance.FruitEatCount == 6)
			{
				NextButton.SetActive (true);
			GameManager.Instance.FruitEatCount = 0;
			}
			gameObject.transform.position = new Vector3 (-0.74003f, 0.8366f, 0f);
			GetComponent<AudioSource> ().enabled = true;
			for (int i = 0; i < Allfruits.Length; i++) {
				Allfruits [i].GetComponent<BoxCollider> ().enabled = false;
			}
			// IsDone stops OnMouseDown and OnMouseUp from rescaling the eaten fruit or snapping it
			// back.
			Invoke ("Alldone", 3f);
			IsDone = true;
			isDragging = true;
			
		}
	}
	public void Alldone()
	{
		GetComponent<AudioSource> ().enabled = false;
		for(int i=0;i<Allfruits.Length;i++)
		{
			Allfruits[i].GetComponent<BoxCollider>().enabled = true;
		}
		iTween.MoveTo(gameObject, iTween.Hash("x",-7.00f, "time",0.50f, "easetype",iTween.EaseType.linear));
		StarParticles.SetActive (true);
		Invoke ("OnComplete", 1f);
	}
	public void OnComplete()
	{
		StarParticles.SetActive (false);
	}
	
}
