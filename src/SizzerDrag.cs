/*
 * Drags a pair of scissors onto a vein collider and counts each hit in the shared
 * GameManager.Instance.SizzerCount. While held, child 1 replaces child 0, the sound plays and a
 * pointer appears at (pointx, pointy). Release restores the idle child and snaps back to (Xpos,
 * Ypos). Touching Vein parks the scissors at (TXpos, TYpos), turned to Rotation, and locks this
 * instance. The second hit arms CuttinSizzer; the third starts its Animator, and OnDone runs three
 * seconds later to clear the count and reveal the wound.
 */
using UnityEngine;
using AssemblyCSharp;
namespace AssemblyCSharp
{
public class SizzerDrag : MonoBehaviour
{

		public GameObject StarParticles;
		public GameObject pointer;
		public GameObject CuttinSizzer;
		public GameObject WoundMagnifier;
		public GameObject CuttingEffect;
		public GameObject Vein;
		public GameObject S1;
		public GameObject S2;

		private Vector3 ScreenPoint;
		private Vector3 Offset;
		
		/// <summary>
		/// Xpos and Ypos are the rest position used on release; TXpos, TYpos and the z angle
		/// Rotation are where the scissors stay after touching the vein.
		/// </summary>
		public float Xpos;
		public float Ypos;
		public float TXpos;
		public float TYpos;
		public float Rotation;
		
		/// <summary>
		/// World position the guide pointer moves to when these scissors are grabbed.
		/// </summary>
		public float pointx;
		public float pointy;
		 
		private bool IsDone;
		private bool isDragging = false;
		
		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
		void OnMouseDown ()
		{
			if (!IsDone) {
				gameObject.GetComponent<AudioSource>().enabled=true;
			gameObject.transform.GetChild (1).gameObject.SetActive (true);
			gameObject.transform.GetChild (0).gameObject.SetActive (false);
			
			iTween.RotateTo (this.gameObject, iTween.Hash ("z", -20f,"time",0.5f,"easetype",iTween.EaseType.linear));
			
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			pointer.transform.position = new Vector3 (pointx, pointy, 0f);
				gameObject.GetComponent<ScaleTo> ().enabled = false;
				
				gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);	
			
			pointer.SetActive (true);
			
			}
		}

		void OnMouseUp ()
		{
		if (!IsDone) {
			pointer.SetActive (false);
			gameObject.GetComponent<AudioSource>().enabled=false;
			gameObject.transform.GetChild (1).gameObject.SetActive (false);
			gameObject.transform.GetChild (0).gameObject.SetActive (true); 
			iTween.RotateTo (this.gameObject, iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				gameObject.transform.position = new Vector3 (Xpos, Ypos, 0);
				gameObject.GetComponent<ScaleTo> ().enabled = true;
			}
		}

		void OnMouseDrag ()
		{
			if (isDragging) {
				return;
			} else {
				Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f);
				Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + Offset;
				transform.position = curPosition;
			}

			// The collider's enabled flag is part of the test, so a disabled Vein BoxCollider
			// means no scissors register a hit.
			if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (Vein.GetComponent<BoxCollider> ().bounds)&&Vein.GetComponent<BoxCollider>().enabled) {
				gameObject.transform.GetChild (1).gameObject.SetActive (false);
				gameObject.transform.GetChild (0).gameObject.SetActive (true);
				IsDone = true;
				isDragging = true;
				pointer.SetActive (false);
				gameObject.transform.position = new Vector3 (TXpos, TYpos, 0);
				iTween.RotateTo (this.gameObject, iTween.Hash ("z", Rotation, "time", 0.5f, "easetype", iTween.EaseType.linear));
				// Every instance shares this count. Each instance adds to it once, because IsDone
				// and isDragging block all of its later drags.
				GameManager.Instance.SizzerCount = GameManager.Instance.SizzerCount + 1;
				Debug.Log (GameManager.Instance.SizzerCount);
				// With two hits counted, CuttinSizzer becomes scalable and clickable; a third hit
				// from any instance brings the count to 3.
				if (GameManager.Instance.SizzerCount == 2) {
					CuttinSizzer.GetComponent<ScaleTo>().enabled=true;
					CuttinSizzer.GetComponent<BoxCollider>().enabled=true;
					
				}
				
				if (GameManager.Instance.SizzerCount == 3 && CuttinSizzer != null) {
					CuttinSizzer.GetComponent<Animator>().enabled=true;
                    Invoke("OnDone",3);
		
    		}
		
		}
		
}

		public void OnDone(){
			// Resetting to zero lets the sequence start again from the first hit.
			GameManager.Instance.SizzerCount=0;
			gameObject.SetActive(false);
			S1.SetActive(false);
			S2.SetActive(false);	
			CuttingEffect.SetActive (true);
			iTween.MoveTo (Vein, iTween.Hash ("x", 5, "time", 0.5f, "easetype", iTween.EaseType.linear));
			WoundMagnifier.SetActive (true);
			iTween.MoveTo (WoundMagnifier, iTween.Hash ("x", 0.087f, "time", 1f, "easetype", iTween.EaseType.linear));
			StarParticles.SetActive (true);
			Invoke ("AllDone", 2);
		}
		public void AllDone ()
		{
			StarParticles.SetActive (false);
		}

	}
}
