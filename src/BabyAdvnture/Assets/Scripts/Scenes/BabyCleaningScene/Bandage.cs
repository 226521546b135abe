/*
 * Lets the player drag a bandage onto a marker. A press shows the marker and tilts and shrinks the
 * bandage, a drag moves it with the cursor, and a release before it reaches the marker returns it
 * to its rest spot. Overlapping the marker locks it in place, slides in Cylinder and flashes
 * StarParticles.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class Bandage : MonoBehaviour
	{
		public GameObject StarParticles;
		public GameObject OxiMask;
		public GameObject Cylinder;
		public GameObject BandagePointer;

		private Vector3 ScreenPoint;
		private Vector3 Offset;

		/// <summary>
		/// Set on success, after which press and release do nothing.
		/// </summary>
		private bool IsDone;
		/// <summary>
		/// Set together with IsDone so every later drag returns before moving anything.
		/// </summary>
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
				BandagePointer.SetActive (true);

				iTween.RotateTo (this.gameObject, iTween.Hash ("z", -10.27f, "time", 0.5f, "easetype", iTween.EaseType.linear));

				ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
				// Offset is added back in OnMouseDrag, so the grab point stays under the cursor
				// instead of the bandage jumping to it.
				Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));

				// ScaleTo is off while held so it cannot override the fixed 0.4 scale, and release
				// turns it back on.
				gameObject.GetComponent<ScaleTo> ().enabled = false;

				gameObject.transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);	

			}
		}


		void OnMouseUp ()
		{
			if (!IsDone) {
				BandagePointer.SetActive (false);
				iTween.RotateTo (this.gameObject, iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				gameObject.transform.position = new Vector3 (0f, -3.63f, 0);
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

			// Succeeds only while the marker is active, which the press ensured, and its collider
			// is enabled.
			if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (BandagePointer.GetComponent<BoxCollider> ().bounds) && BandagePointer.GetComponent<BoxCollider> ().enabled) {
				BandagePointer.SetActive (false);
				gameObject.transform.position = new Vector3 (-0.24f, -0.32f, 0f);
				IsDone = true;
				isDragging = true;
				Cylinder.SetActive (true);
				iTween.MoveTo (Cylinder, iTween.Hash ("x", 0,"time",0.5f,"easetype",iTween.EaseType.linear));

				StarParticles.SetActive (true);
				// AllDone runs one second later and hides the stars.
				Invoke ("AllDone", 1);
			}

		}

		public void AllDone ()
		{
			StarParticles.SetActive (false);
		}
	}
}
