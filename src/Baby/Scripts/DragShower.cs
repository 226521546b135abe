/*
 * Runs a shower tool through two phases chosen by isMask. In the wash phase, dragging
 * ShowerCollider over SoapEffect children shrinks them, fades FaceMud and FaceDirt, and builds up
 * Bubbles. After 37 cleared children, onComplete brings in the towel and later calls setShowerPos,
 * which sets isMask and deactivates the object. When the object is shown again, dragging over Mask
 * fades Mask and FaceLayers instead, and the end of that phase shows Baloons, slides Next in and
 * destroys the shower. isBaby switches the rest points and which buttons and layers are touched.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]	// to add a BoxCollider component, if it does not exists, in run time

public class DragShower : MonoBehaviour 
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject SoapEffect;
	public GameObject Bubbles;
	public GameObject Towel;
	public GameObject FaceMud;
	public GameObject FaceDirt;
	public GameObject FaceLayers;
	public GameObject ShowerParticle;
	public GameObject ShowerCollider;
	public GameObject EyeBlinking;
	public GameObject Mask;
	public GameObject Next;
	public GameObject Baloons;
	public GameObject StarParticle;
	public GameObject ShowerButton;
	public GameObject TowlButton;
	public GameObject Pbar;
	private bool isCollide;
	private bool isDrag;
	private bool isMask;
	public bool isBaby;
	int count;
	void OnMouseDown()
	{
		// setShowerPos clears isCollide, so a press is accepted again for the mask phase.
		if(isCollide==false)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			gameObject.GetComponent<ScaleTo>().enabled=false;
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			ShowerParticle.SetActive(true);
			gameObject.GetComponent<AudioSource>().enabled=true;
			if(!isBaby)
			{
				ShowerButton.GetComponent<ScaleTo>().enabled=false;
				ShowerButton.transform.localScale=new Vector3(1f,1f,1f);
			}
			else
			{
				FaceLayers.SetActive(false);
			}
			// Cleared on each accepted press because the wash phase's completion leaves isDrag
			// true; without this reset the mask phase could not be dragged.
			isDrag=false;
			Pbar.SetActive(true);
		}
	}
	void OnMouseUp()
	{
		// Guarded by isDrag rather than isCollide, so after either completion a release does not
		// tween the shower back.
		if(isDrag==false)
		{
			gameObject.GetComponent<ScaleTo>().enabled=true;
			if(!isBaby)
			{
				iTween.MoveTo(gameObject,new Vector3(-0.98f,-4.28f,0f),0.2f);
				ShowerButton.GetComponent<ScaleTo>().enabled=true;
				gameObject.GetComponent<MeshRenderer>().enabled=false;

			}
			else
			{
				// The baby variant rests at (2.93, -3.81, 0), the spot DragSoap moves the shower
				// to, and keeps its mesh visible.
				iTween.MoveTo(gameObject,new Vector3(2.93f,-3.81f,0f),0.2f);
			}
			ShowerParticle.SetActive(false);
			gameObject.GetComponent<AudioSource>().enabled=false;
		}
		
			
	}
	void OnMouseDrag()
	{
		if(isDrag==true)
		{
			return;
		}
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		if(isMask==false)
		{
			for(int i=0;i<SoapEffect.transform.childCount;i++)
			{
				// Children already shrunk to zero x scale are skipped, so each one is counted only
				// once.
				if(SoapEffect.transform.GetChild(i).transform.localScale.x>0)
				{
					if(ShowerCollider.GetComponent<BoxCollider>().bounds.Intersects(SoapEffect.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
					{
						// Each overlapping drag frame takes 0.03 off x and y. A child at x scale 1
						// is at about 0.01 after 33 frames and goes below zero on the 34th, when
						// it is deactivated and counted.
						SoapEffect.transform.GetChild(i).transform.localScale=new Vector3(SoapEffect.transform.GetChild(i).transform.localScale.x-0.03f,SoapEffect.transform.GetChild(i).transform.localScale.y-0.03f,1);
						// Fading and bubble growth run only while FaceMud still has alpha; the
						// baby variant raises Bubbles alpha twice as fast per frame.
						if(FaceMud.GetComponent<tk2dSprite>().color.a>0)
						{
							if(isBaby)
							{
								if(Bubbles.GetComponent<tk2dSprite>().color.a<1)
								{
									Bubbles.GetComponent<tk2dSprite>().color=new Color(1,1,1,Bubbles.GetComponent<tk2dSprite>().color.a+0.002f);
								}
							}
							else
							{
								if(Bubbles.GetComponent<tk2dSprite>().color.a<1)
								{
									Bubbles.GetComponent<tk2dSprite>().color=new Color(1,1,1,Bubbles.GetComponent<tk2dSprite>().color.a+0.001f);
								}
							}
							FaceDirt.GetComponent<tk2dSprite>().color=new Color(1,1,1,FaceDirt.GetComponent<tk2dSprite>().color.a-0.001f);
							FaceMud.GetComponent<tk2dSprite>().color=new Color(1,1,1,FaceMud.GetComponent<tk2dSprite>().color.a-0.001f);
						}
						if(SoapEffect.transform.GetChild(i).transform.localScale.x<=0)
						{
							SoapEffect.transform.GetChild(i).gameObject.SetActive(false);
							count=count+1;
							// The bar's first child grows 0.027 in y for each cleared child, so 37
							// children bring it to about 0.999.
							Pbar.transform.GetChild(0).transform.localScale=new Vector3(1,Pbar.transform.GetChild(0).transform.localScale.y+0.027f,1);
						}
					}
				}
			}
			// Checked after the loop on every drag frame. The flags lock both dragging and
			// pressing before onComplete runs.
			if(count==37)
			{
				Pbar.transform.GetChild(0).transform.localScale=new Vector3(1,0,1);
				Pbar.SetActive(false);
				isDrag=true;
				isCollide=true;
				onComplete();
			}
		}
		else
		{
			if(ShowerCollider.GetComponent<BoxCollider>().bounds.Intersects(Mask.GetComponent<BoxCollider>().bounds))
			{
				// Each overlapping frame removes 0.01 alpha from Mask and FaceLayers and adds 0.01
				// to the bar. A Mask starting at alpha 1 therefore takes about 100 frames before
				// the else branch completes the phase.
				if(Mask.GetComponent<tk2dSprite>().color.a>0)
				{
					FaceLayers.GetComponent<tk2dSprite>().color=new Color(1,1,1,FaceLayers.GetComponent<tk2dSprite>().color.a-0.01f);
					Mask.GetComponent<tk2dSprite>().color=new Color(1,1,1,Mask.GetComponent<tk2dSprite>().color.a-0.01f);
					Pbar.transform.GetChild(0).transform.localScale=new Vector3(1,Pbar.transform.GetChild(0).transform.localScale.y+0.01f,1);
				}
				else
				{
					Pbar.transform.GetChild(0).transform.localScale=new Vector3(1,0,1);
					Pbar.SetActive(false);
					onComplete();
				}
			}
		}
	}
	public void setShowerPos()
	{
		gameObject.transform.position=new Vector3(-0.98f,-4.28f,0f);
		gameObject.GetComponent<ScaleTo>().enabled=true;
		ShowerParticle.SetActive(false);
		isMask=true;
		gameObject.GetComponent<AudioSource>().enabled=false;
		isCollide=false;
		gameObject.SetActive(false);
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
		if(isMask==false)
		{
			if(!isBaby)
			{
				EyeBlinking.GetComponent<Animator>().enabled=true;
			}
			Towel.SetActive(true);
			Towel.GetComponent<BoxCollider>().enabled=true;
			TowlButton.GetComponent<ScaleTo>().enabled=true;
			if(!isBaby)
			{
				iTween.MoveTo(gameObject,new Vector3(-0.98f,-4.28f,0f),0.2f);
				ShowerButton.GetComponent<ScaleTo>().enabled=false;
				ShowerButton.transform.localScale=new Vector3(1f,1f,1f);
				
			}
			else
			{
				iTween.MoveTo(gameObject,new Vector3(8f,-4.28f,0f),0.2f);
			}
			ShowerParticle.SetActive(false);
			gameObject.GetComponent<AudioSource>().enabled=false;
			gameObject.GetComponent<MeshRenderer>().enabled=false;
			// The 0.3 s delay lets the 0.2 s return tween finish before setShowerPos snaps the
			// position and deactivates the object.
			Invoke("setShowerPos",0.3f);
		}
		else
		{
			// The mask phase completes straight from OnMouseDrag without setting the locks there,
			// so they are set here.
			isDrag=true;
			isCollide=true;
			Baloons.SetActive(true);
			ShowerButton.GetComponent<ScaleTo>().enabled=false;
			ShowerButton.transform.localScale=new Vector3(1f,1f,1f);
			iTween.MoveTo(Next,iTween.Hash("x",2.4f,"time",0.5f,"easetype",iTween.EaseType.linear));
			gameObject.GetComponent<ScaleTo>().enabled=true;
			iTween.MoveTo(gameObject,new Vector3(-0.98f,-4.28f,0f),0.2f);
			ShowerParticle.SetActive(false);
			gameObject.GetComponent<AudioSource>().enabled=false;
			gameObject.GetComponent<MeshRenderer>().enabled=false;
			// Destroyed after 0.5 s, once both the shower's return tween and the slide of Next
			// have run.
			Invoke("DetsroyObject",0.5f);
		}
	}
}
