/*
 * Lets the player drag a towel over ShowerEffect to wipe it. Each drag frame spent overlapping
 * lowers the sprite's alpha by 0.01 and adds 0.01 to the progress bar child's y scale, and
 * onComplete runs once the alpha is no longer above zero. isBaby picks between two variants, which
 * differ in what is shown while the towel is held and in its home position. onComplete sets
 * isCollide, which shuts out all later mouse handling and brings in PimpleRemover.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragTowel : MonoBehaviour 
{
	private Vector3 screenPoint;
	private Vector3 offset;					
	
	public GameObject ShowerEffect;
	public GameObject TowelAfterPick;
	public GameObject PimpleRemover;
	public GameObject StarParticle;
	public GameObject TowelButton;
	public GameObject PimpButton;
	public GameObject Pbar;
	public GameObject Baloons;
	
	/// <summary>
	/// Set only by onComplete and never cleared, so after the wipe the towel ignores every press,
	/// drag and release.
	/// </summary>
	private bool isCollide;
	private int count;
	
	public bool isBaby;
	
	void OnMouseDown()
	{
		 if(!isCollide)
		{
		  screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
	 	  offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, 0));
		  gameObject.GetComponent<ScaleTo>().enabled = false;
			
			// The baby variant hides the towel's own mesh and shows TowelAfterPick in its place
			// while held, while the other variant shows its mesh only while held.
			if(isBaby)
			{
				gameObject.GetComponent<MeshRenderer>().enabled = false;
				TowelAfterPick.SetActive(true);
			}
			else
			{
				gameObject.GetComponent<MeshRenderer>().enabled = true;
			}
		  TowelButton.GetComponent<ScaleTo>().enabled = false;
		  // TowelButton's scaling is stopped and its size reset to 1 while the towel is in use.
		  TowelButton.transform.localScale = new Vector3(1f,1f,1f);
		  Pbar.SetActive(true);
		}
	}
	
	void OnMouseUp()
	{
		if(!isCollide)
		{
		gameObject.GetComponent<ScaleTo>().enabled = true;

			if(!isBaby)
			{
				// The non-baby towel returns to (0.03, -4.35) and hides its mesh, and the baby
				// towel returns to (-2.4, -2.07) and shows it.
				iTween.MoveTo(gameObject , new Vector3(0.03f , -4.35f , 0f ) , 0.2f);
				gameObject.GetComponent<MeshRenderer>().enabled = false;
			}
			else
			{
				iTween.MoveTo(gameObject , new Vector3(-2.4f , -2.07f , 0f ) , 0.2f);
				gameObject.GetComponent<MeshRenderer>().enabled = true;
				
				TowelAfterPick.SetActive(false);
			}

			gameObject.GetComponent<AudioSource>().enabled = false;
			TowelButton.GetComponent<ScaleTo>().enabled = true;
		}
	}
	
	void OnMouseDrag()
	{
		if(isCollide)
		{
			return;
		}
		Vector3 screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(screenPoint)+ offset;
		
		transform.position = curPosition;
		
		// The audio plays only while the towel overlaps the shower, and the else branch silences
		// it as soon as they part.
		if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(ShowerEffect.GetComponent<BoxCollider>().bounds))
		{
			
			gameObject.GetComponent<AudioSource>().enabled=true;
			// Progress is counted per frame, not per second: from alpha 1, about 100 overlapping
			// drag frames finish the wipe, and the bar's y scale grows by about 1 over that time.
			if(ShowerEffect.GetComponent<tk2dSprite>().color.a > 0f)
			{
			ShowerEffect.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,ShowerEffect.GetComponent<tk2dSprite>().color.a - 0.01f);
			Pbar.transform.GetChild(0).transform.localScale = new Vector3(1f , Pbar.transform.GetChild(0).transform.localScale.y + 0.01f , 1f);
			}
			else
			{
				// At completion the bar is reset to zero height and hidden.
				Pbar.transform.GetChild(0).transform.localScale = new Vector3(1f,0f,1f);
				Pbar.SetActive(false);
				gameObject.GetComponent<AudioSource>().enabled=false;
				onComplete();
			}

		}
		else
		{
			gameObject.GetComponent<AudioSource>().enabled=false;
		}
	}
	
	public void DetsroyObject()
	{
		Destroy(gameObject);
	}
	
	void onComplete()
	{
		// Turning it off before turning it on makes the particle object activate again even if it
		// was already active.
		StarParticle.SetActive(false);
		StarParticle.SetActive(true);
		
		isCollide = true;
		PimpleRemover.SetActive(true);
		TowelButton.GetComponent<ScaleTo>().enabled = false;
		TowelButton.transform.localScale = new Vector3(1f,1f,1f);
		
		
		if(isBaby)
		{
			// The baby variant slides PimpleRemover to x 2.44 and shows the balloons, and the
			// towel stays in the scene.
			iTween.MoveTo(PimpleRemover , iTween.Hash("x" , 2.44f , "time" , .5f , "easetype" , iTween.EaseType.linear ));
			
			iTween.MoveTo(gameObject , new Vector3(-2.4f , -2.07f , 0f ) , 0.2f);
			gameObject.GetComponent<MeshRenderer>().enabled = true;
			TowelAfterPick.SetActive(false);
			
			Baloons.SetActive(true);
		}
		else
		{
			PimpButton.GetComponent<ScaleTo>().enabled = true;
			
			
			gameObject.GetComponent<ScaleTo>().enabled = true;
			gameObject.GetComponent<MeshRenderer>().enabled = false;
			
			
			iTween.MoveTo(gameObject , new Vector3(0.03f , -4.35f , 0f ) , 0.2f);
			PimpleRemover.GetComponent<BoxCollider>().enabled = true;
			
			// The delay matches the 0.2 second move home, so the towel is removed after it
			// arrives.
			Invoke("DetsroyObject" , 0.2f);
		}

		gameObject.GetComponent<AudioSource>().enabled = false;
	}
}
