/*
 * Dragging the soap over SoapEffect children raises each child's alpha until it is opaque, counts
 * it once at full alpha, and grows the progress bar. At 37 counted children, onComplete plays the
 * star particle and sets iscollide, after which press, release and drag do nothing; it also
 * enables Shower and its collider. Without isBaby, the soap returns to its rest point, the shower
 * button is prompted, and the soap is destroyed after 0.2 s. With isBaby, the soap stays on screen
 * at sorting order 20 and the shower moves to its baby rest point.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]	// to add a BoxCollider component, if it does not exists, in run time

public class DragSoap : MonoBehaviour 
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject SoapEffect;
	public GameObject EyeBlinking;
	public GameObject Shower;
	public GameObject StarParticle;
	public GameObject SoapButton;
	public GameObject ShowerButton;
	public GameObject Pbar;
	private bool iscollide;
	int count;
	public bool isBaby;
	void OnMouseDown()
	{
		if(iscollide==false)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			gameObject.GetComponent<ScaleTo>().enabled=false;
			SoapButton.GetComponent<ScaleTo>().enabled=false;
			SoapButton.transform.localScale=new Vector3(1f,1f,1);
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			Pbar.SetActive(true);
		}
	}
	void OnMouseUp()
	{
		if(iscollide==false)
		{
			gameObject.GetComponent<ScaleTo>().enabled=true;
			gameObject.GetComponent<AudioSource>().enabled=false;
			SoapButton.GetComponent<ScaleTo>().enabled=true;
			if(!isBaby)
			{
				iTween.MoveTo(gameObject,new Vector3(-2.15f,-4.19f,0f),0.2f);
				gameObject.GetComponent<MeshRenderer>().enabled=false;
			}
			else
			{
				iTween.MoveTo(gameObject,new Vector3(-2.37f,-0.06f,0f),0.2f);
			}
		}
		
		
	}
	void OnMouseDrag()
	{
		if(iscollide==true)
		{
			return;
		}
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		for(int i=0;i<SoapEffect.transform.childCount;i++)
		{
			// Children already at full alpha are skipped, so the count below goes up only once per
			// child.
			if(SoapEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a<1)
			{
				// Overlap is tested with the soap's own BoxCollider, which RequireComponent adds
				// if it is missing.
				if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(SoapEffect.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
				{
					if(!isBaby)
					{
						// In the non-baby variant, lathering stops the eye-blink animation and
						// shows its mesh.
						EyeBlinking.GetComponent<Animator>().enabled=false;
						EyeBlinking.GetComponent<MeshRenderer>().enabled=true;
					}
					gameObject.GetComponent<AudioSource>().enabled=true;
					// The color is rebuilt as white with the new alpha, which replaces any tint on
					// the child. A child at alpha 0 needs 34 overlapping frames: 33 steps reach
					// about 0.99, and the 34th passes 1.
					SoapEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color=new Color(1,1,1,SoapEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a+0.03f);
					if(SoapEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a>=1f)
					{
						count=count+1;
						// 37 counted children add up to about 0.999 before the bar is reset to 0.
						Pbar.transform.GetChild(0).transform.localScale=new Vector3(1,Pbar.transform.GetChild(0).transform.localScale.y+0.027f,1);
					}
				}
			}
		}
		// Checked once per drag frame; because onComplete sets iscollide, the early return above
		// keeps completion from running twice.
		if(count==37)
		{
			Pbar.transform.GetChild(0).transform.localScale=new Vector3(1,0,1);
			Pbar.SetActive(false);
			onComplete();
		}
			
	}
	public void DetsroyObject()
	{
		SoapButton.GetComponent<ScaleTo>().enabled=false;
		SoapButton.transform.localScale=new Vector3(1f,1f,1);
		Destroy(gameObject);
	}
	void onComplete()
	{
		gameObject.GetComponent<AudioSource>().enabled=false;
		StarParticle.SetActive(false);
		StarParticle.SetActive(true);
		iscollide=true;
		Shower.SetActive(true);
		Shower.GetComponent<BoxCollider>().enabled=true;
		gameObject.GetComponent<ScaleTo>().enabled=true;
		if(!isBaby)
		{
			iTween.MoveTo(gameObject,new Vector3(-2.15f,-4.19f,0f),0.2f);
			ShowerButton.GetComponent<ScaleTo>().enabled=true;
			gameObject.GetComponent<AudioSource>().enabled=false;
			gameObject.GetComponent<MeshRenderer>().enabled=false;
			Invoke("DetsroyObject",0.2f);
		}
		else
		{
			// The baby soap stays visible, so its sorting order is raised to 20. The shower moves
			// to (2.93, -3.81, 0), the same rest point DragShower uses for its baby variant.
			gameObject.GetComponent<tk2dSprite>().SortingOrder=20;
			iTween.MoveTo(Shower,new Vector3(2.93f,-3.81f,0f),0.2f);
			iTween.MoveTo(gameObject,new Vector3(-2.37f,-0.06f,0f),0.2f);
		}
	}
	
}
