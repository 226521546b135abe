/*
 * Runs a drag-to-target step. Pressing the tool shows Pointer on a spot of BpMachine, and dragging
 * moves the tool with the cursor. When the tool's collider overlaps Pointer, the tool hides,
 * BpMachine appears and Machine slides up. ShowAnim, called from outside, counts a display up in
 * bursts. When enough bursts are done, RemoveMachine clears the scene and onComplete brings
 * NextTool in. isDrag and iscollide stay set after the hit, so later presses and drags do nothing.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]

public class DragBpMachine : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject BpMachine;
	public GameObject NextTool;
	public GameObject Injection;
	public GameObject Pointer;
	public GameObject Machine;
	public GameObject StarParticle;
	private bool isDrag;
	private bool iscollide;
	private int count = 0;
	private int num = 0;
	private int finalnum = 15;

	void OnMouseDown()
	{
		if (!iscollide) {
			if (GameManager.Instance.characterID==1) {
				// Only character IDs 1 and 2 move BpMachine; any other ID keeps its scene
				// position.
				BpMachine.transform.position = new Vector3 (1.16f,-2.1845f);	
			} else if(GameManager.Instance.characterID==2){
				BpMachine.transform.position = new Vector3 (1.2f,-2.1845f);	
				BpMachine.transform.GetChild(1).transform.localRotation = Quaternion.Euler(0,0,23.73f);
			}
			gameObject.GetComponent<ScaleTo> ().enabled = false;		
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			// offset keeps the grab point under the cursor, so the tool does not jump to centre on
			// the mouse.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
			Pointer.transform.position = BpMachine.transform.GetChild (1).transform.position;
			Pointer.SetActive (true);
		}
	}

	void OnMouseUp()
	{
		if (!iscollide) {
			gameObject.GetComponent<ScaleTo> ().enabled = true;
			iTween.MoveTo(gameObject, new Vector3(0,-4.14f,0), 0.3f);
			Pointer.SetActive (false);
		}
	}

	void OnMouseDrag()
	{
		if (isDrag) {
			return;
		}
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;

		if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{
			isDrag=true;
			iscollide=true;
			Pointer.transform.position = BpMachine.transform.GetChild (0).transform.position;
			iTween.MoveTo(Machine, iTween.Hash("y",-3.88f,"time",0.5f,"easetype",iTween.EaseType.linear));
			BpMachine.SetActive(true);
			gameObject.GetComponent<MeshRenderer>().enabled=false;
		}
	}

	/// <summary>
	/// Each call shows num and then increments it. It calls itself again every 0.05 s until num
	/// reaches finalnum, then stops with count raised and the target 15 higher, and a new outside
	/// call starts the next run. Example: the first run shows 0 to 14 and ends with num 15, count 1
	/// and finalnum 30. After eight runs count is 8, so the next call shows 120 and schedules
	/// RemoveMachine.
	/// </summary>
	public void ShowAnim()
	{
		Machine.GetComponent<AudioSource> ().enabled = true;
		Machine.transform.GetChild (0).gameObject.SetActive (true);
		Machine.transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = num.ToString ();
		num++;
		// count is checked before num, so once eight runs are done the next call ends the sequence
		// whatever num is.
		if(count==8)
		{
			Invoke ("RemoveMachine", 0.5f);
		}
		else if(num>= finalnum)
		{
			count = count + 1;
			finalnum = finalnum + 15;
			Machine.GetComponent<AudioSource> ().enabled = false;
		}
		else
		{
			Invoke ("ShowAnim", 0.05f);
		}
	}

	public void RemoveMachine()
	{
		iTween.MoveTo(Machine, iTween.Hash("y",-10f,"time",0.5f,"easetype",iTween.EaseType.linear));
		Machine.GetComponent<AudioSource> ().enabled = false;
		Pointer.SetActive (false);
		gameObject.GetComponent<MeshRenderer>().enabled=true;
		BpMachine.SetActive(false);
		onComplete ();
	}

	void onComplete()
	{
		// Turning StarParticle off before turning it on makes it activate again even if it is
		// still active from an earlier step.
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		iTween.MoveTo(gameObject, iTween.Hash("x",-8f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(NextTool, iTween.Hash("x",0f,"time",0.5f,"easetype",iTween.EaseType.linear));
		// Destroying only this component lets the tool finish its slide while ending all mouse
		// handling on it.
		Destroy (gameObject.GetComponent<DragBpMachine> ());
	}
}
