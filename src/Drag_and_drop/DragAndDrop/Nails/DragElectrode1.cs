/*
 * Makes an electrode that the user drags onto a Pointer target, where it snaps into place and
 * latches isDrag. If ElectrodeAfterPick2 sits exactly at (0.82, 0.89), iTween completion callbacks
 * run a fixed chain. The Machine slides in, then ShowXrayAnim runs, then ShowXrayPointer one
 * second later, then RemoveMachine, and finally onComplete. While isMachine is set, Update fades
 * the Background in. onComplete sweeps the machine and both electrodes to x = -8 and brings the
 * bottle, picker and cotton into view.
 */
using UnityEngine;


[RequireComponent(typeof(BoxCollider))]
public class DragElectrode1 : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Pointer,ElectrodeAfterPick2,Background,Machine,Xray,XrayPointer,Bottle,Picker,Cotton,ToolParticle;
	
	private bool isDrag,isMachine;
	
	
	void OnMouseDown()
	{
		if(isDrag==false)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			// The target is placed at a fixed spot each time a drag starts.
			Pointer.transform.position = new Vector3(-1.02f,0.6f,0f);
			GetComponent<ScaleTo>().enabled = false;
			Pointer.SetActive(true);
		}
	}
	
	void OnMouseUp()
	{
		if(isDrag==false)
		{
			iTween.MoveTo(gameObject,iTween.Hash("x",-0.9f,"y",-3.67f,"time",.3f));
			GetComponent<ScaleTo>().enabled = true;
			Pointer.SetActive(false);
		}
	}
	
	public void ShowXrayAnim()
	{
		Xray.SetActive(true);
		Invoke("ShowXrayPointer",1f);
	}
	
	public void ShowXrayPointer()
	{
		XrayPointer.SetActive(true);
		// The pulse runs between the current scale and 0.7 using a ping-pong loop. Its oncomplete
		// names RemoveMachine on this object, which continues the chain.
		iTween.ScaleTo(XrayPointer,iTween.Hash("x",.7f,"y",.7f,"time",.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"oncompleteTarget",gameObject,"oncomplete","RemoveMachine"));
	}
	
	public void RemoveMachine()
	{
		iTween.MoveTo(Machine,iTween.Hash("x",-0.3f,"time",2f,"easetype",iTween.EaseType.linear,"oncompleteTarget",gameObject,"oncomplete","onComplete"));
	}
	
	void OnMouseDrag()
	{
		if (isDrag == true)
		{
		    return;
		}	
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		transform.position=curPosition;
		// On any overlap, the electrode snaps to the target and isDrag latches, whether or not the
		// machine sequence starts.
		if(GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{
			gameObject.GetComponent<AudioSource>().enabled = true;
			Pointer.SetActive(false);
			gameObject.transform.position = Pointer.transform.position;
			// The machine sequence starts only when the other electrode's position matches both
			// coordinates exactly. Otherwise this electrode only snaps and stays finished.
			if(ElectrodeAfterPick2.transform.position.x==0.82f)
			{
				if(ElectrodeAfterPick2.transform.position.y==0.89f)
				{
					iTween.MoveTo(Machine,iTween.Hash("x",-.3f,"time",1f,"easetype",iTween.EaseType.linear,"oncompleteTarget",gameObject,"oncomplete","ShowXrayAnim"));
					isMachine = true;
				}
			}
			isDrag = true;
		}	
	}
	
	void Update()
	{
		// Alpha rises 0.01 per frame and stops once it reaches 1, so a fade from 0 takes about 100
		// frames.
		if(isMachine==true)
		{
			if(Background.GetComponent<tk2dSprite>().color.a<1f)
				Background.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,Background.GetComponent<tk2dSprite>().color.a+.01f);
		}
	}
	
	void onComplete()
	{
		ToolParticle.SetActive(false);
		ToolParticle.SetActive(true);
		// The Background is hidden here, so Update's fade no longer shows anything.
		Background.SetActive(false);
		iTween.MoveTo(Machine,iTween.Hash("x",-8f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(gameObject,iTween.Hash("x",-8f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(ElectrodeAfterPick2,iTween.Hash("x",-8f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Bottle,iTween.Hash("x",-2.09f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Picker,iTween.Hash("x",1.66f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Cotton,iTween.Hash("x",-0.33f,"time",1f,"easetype",iTween.EaseType.linear));
		// Only this script is destroyed, not the GameObject, so the move tweens started above
		// still run while this script's input and Update callbacks stop.
		Destroy (gameObject.GetComponent<DragElectrode1>());
	}
}
