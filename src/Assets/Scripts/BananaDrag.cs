/*
 * Makes a fruit draggable so it can be fed to BananaObj. A hit counts only while BananaObj's
 * collider is enabled; it then hides the fruit, raises the shared GameManager eaten count, and
 * starts the target's animation and sound. It also turns off every fruit's collider until Alldone
 * runs three seconds later. Alldone restores the colliders, shows stars and slides the target
 * away, and OnComplete hides the stars a second after that.
 */
using UnityEngine;

public class BananaDrag : MonoBehaviour {
	
	public GameObject NextButton;
	public GameObject[] Allfruits;
	public GameObject StarParticles;
	public GameObject Character1;
	public GameObject BananaObj;
	
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	
	public bool IsDone;
	
	private bool isDragging;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnMouseDown() 
	{
		if(!IsDone)
		{
				ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		 		// Offset is the object's world position minus the pointer's world position, so
		 		// adding it back while dragging keeps the grab point under the pointer instead of
		 		// snapping the object's centre to it.
		 		Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, 0));
				// The ScaleTo component is off while the fruit is held and back on after release.
				gameObject.GetComponent<ScaleTo>().enabled = false;
		}
	}
	
	void OnMouseUp() 
	{
			if(!IsDone)
			{
				// A release without a hit sends the fruit back to its fixed start spot.
				gameObject.transform.position = new Vector3(1.01f , -3.62f , 0f);
				gameObject.GetComponent<ScaleTo>().enabled = true;
			}
	}
	
	void OnMouseDrag()
	{
		if(isDragging)
		{
			return;
		}
		Vector3 screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(screenPoint)+ Offset;
		
		transform.position = curPosition;
		
		if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(BananaObj.GetComponent<BoxCollider>().bounds) && BananaObj.GetComponent<BoxCollider>().enabled)
		{
			GameManager.Instance.FruitEatCount++;
			Debug.Log(GameManager.Instance.FruitEatCount);
			
			// The count is shared by every fruit through GameManager: the sixth hit takes it from
			// 5 to 6, shows NextButton and resets it to 0 for the next round.
			if(GameManager.Instance.FruitEatCount == 6)
			{
				NextButton.SetActive(true);
				GameManager.Instance.FruitEatCount=0;
			}
			
				gameObject.SetActive(false);
				// The fruit is placed at x 7 at once, since the time is 0.
				iTween.MoveTo(gameObject , iTween.Hash("x" , 7f , "time" , 0f , "easetype" , iTween.EaseType.linear));
			
			BananaObj.GetComponent<Animator>().enabled = true;
			BananaObj.GetComponent<AudioSource>().enabled = true;
			Character1.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
			
			// With all fruit colliders off, no other fruit can be picked or hit until Alldone
			// turns them back on.
			for(int i=0;i<Allfruits.Length;i++)
			{
				Allfruits[i].GetComponent<BoxCollider>().enabled=false;
			}
			Invoke("Alldone" , 3f);
		}
	}
	
	public void Alldone()
	{
		BananaObj.GetComponent<AudioSource>().enabled = false;
		for(int i=0;i<Allfruits.Length;i++)
			{
				Allfruits[i].GetComponent<BoxCollider>().enabled=true;
			}
		StarParticles.SetActive(true);
		Character1.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
					
		// The target slides to x -7 over half a second, and the stars are hidden one second after
		// this call.
		iTween.MoveTo(BananaObj , iTween.Hash("x" , -7f , "time" , .5f , "easetype" , iTween.EaseType.linear ));
		
		Invoke("OnComplete" , 1f);
	}
	
	public void OnComplete()
	{
	StarParticles.SetActive(false);
	}
}
