/*
 * Runs the oxygen step on the first click. It plays audio and moves OxygenMask into place, and
 * four seconds later it slides the mask, cylinder and tray off to the left while bringing in the
 * injection items and starting the ECG screen. Objects checked for null are optional and skipped
 * when unassigned, but StarParticles, OxygenMask and OxygenCylender have no check and must be
 * assigned.
 */
using UnityEngine;
using AssemblyCSharp;

public class OXigenScript : MonoBehaviour
{

		public GameObject StarParticles;
		public GameObject Scroller;
		public GameObject EcgScreen;
		public GameObject Injection;
		public GameObject InjectionBottel;
		public GameObject Tray;
		public GameObject OxygenCylender;
		public GameObject OxygenMask;
		
		
		private Vector3 ScreenPoint;
		private Vector3 Offset;
		/// <summary>
		/// The y that the mask moves to.
		/// </summary>
		public float MovePos;
		private bool IsDone;
	
	
		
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
			// Halts any tween on this object so none overwrites the scale reset below.
			iTween.Stop (gameObject);
			
			
			
				
			
			gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
			iTween.MoveTo (OxygenMask, iTween.Hash ("x", 0.1f,"y",MovePos, "time", 1f, "easetype", iTween.EaseType.linear));
			
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));

Invoke ("OnDone", 4);
				// Set at once so clicks during the four-second wait do not queue another OnDone.
				IsDone=true;
			}
		}
		
		
		public	void OnDone ()
		{
		gameObject.GetComponent<AudioSource>().enabled=false;
			
			iTween.MoveTo (OxygenMask, iTween.Hash ("x", -5, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (OxygenCylender, iTween.Hash ("x", -5, "time", 0.5f, "easetype", iTween.EaseType.linear));
			if (Tray != null) {
				iTween.MoveTo (Tray, iTween.Hash ("x", -5, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}
			if (Injection != null) {
				Injection.SetActive (true);
				iTween.MoveTo (Injection, iTween.Hash ("x", -0.19, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}
            if (InjectionBottel != null)
            {
                InjectionBottel.SetActive(true);
                iTween.MoveTo(InjectionBottel, iTween.Hash("x",-2.27, "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
			if (EcgScreen != null) {
				EcgScreen.GetComponent<Animator> ().enabled = true;
				// Also records on the shared GameManager that the ECG screen has started.
				GameManager.Instance.EcgScreen = true;
			}
			if (Scroller != null) {
				iTween.MoveTo (Scroller, iTween.Hash ("x", -6.27, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}
			StarParticles.SetActive (true);
			// AllDone hides the stars one second later.
			Invoke ("AllDone", 1);
			
		}
		public void AllDone ()
		{
			StarParticles.SetActive (false);
		}
}
