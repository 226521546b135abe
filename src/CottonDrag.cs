/*
 * Lets the player drag a cotton object over a dust sprite until a progress bar fills. OnMouseDown
 * tilts it and records the grab offset. OnMouseDrag makes it follow the cursor and, while it
 * overlaps DustEffect's collider, fades the dust and grows the bar. OnMouseUp snaps it back to its
 * rest position. Once the bar fills, IsDone and isDragging lock out all three handlers, the cotton
 * slides off, and onDone opens SuitPanel and Baloons.
 */
using UnityEngine;
using AssemblyCSharp;
namespace AssemblyCSharp
{
public class CottonDrag : MonoBehaviour
{
	

		public GameObject StarParticles;
		public GameObject SuitPanel;
		public GameObject Tray;
		public GameObject Pbar;
		public GameObject pointer;
		public GameObject DustEffect;
		public GameObject Baloons;
		 
		private Vector3 ScreenPoint;
		private Vector3 Offset;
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
			Pbar.SetActive (true);
			
			iTween.RotateTo (this.gameObject, iTween.Hash ("z", -10.27f,"time",0.5f,"easetype",iTween.EaseType.linear));
			
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			// The offset between the object and the cursor's world point stops the object jumping
			// onto the cursor when the drag starts.
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));

				gameObject.GetComponent<ScaleTo> ().enabled = false;

				gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);	
		
			pointer.SetActive (true);

			}
		}

		void OnMouseUp ()
		{
		if (!IsDone) {
			Pbar.SetActive (false);
			gameObject.GetComponent<AudioSource>().enabled=false;
			iTween.RotateTo (this.gameObject, iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			// Hard-coded rest position; the completion slide in OnMouseDrag also starts from it.
			gameObject.transform.position = new Vector3 (0f, -3.45f, 0);
			pointer.SetActive (false);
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

			if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (DustEffect.GetComponent<BoxCollider> ().bounds) && DustEffect.GetComponent<BoxCollider> ().enabled) {
			gameObject.GetComponent<AudioSource>().enabled=true;
				pointer.SetActive (false);
				// Each drag frame that overlaps the dust lowers its alpha by 0.01 and raises the
				// bar's y scale by 0.01, so the two move in step; red, green and blue are reset to
				// white.
				DustEffect.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, DustEffect.GetComponent<tk2dSprite> ().color.a - 0.01f);
				Pbar.transform.GetChild (0).transform.localScale = new Vector3 (1f, Pbar.transform.GetChild (0).transform.localScale.y + 0.01f, 1f);
				// Adding 0.01 again makes the floor reach 1 once the scale is around 0.99: a scale
				// of 0.99 plus 0.01 gives 1.0 and completes, while 0.5 plus 0.01 floors to 0.
				if (Mathf.FloorToInt (Pbar.transform.GetChild (0).transform.localScale.y + 0.01f) == 1) {
					IsDone = true;
					// From here every later OnMouseDrag returns at once, and IsDone makes
					// OnMouseDown and OnMouseUp do nothing.
					isDragging = true;
					gameObject.transform.position = new Vector3 (0f, -3.45f, 0);
					iTween.MoveTo (gameObject, iTween.Hash ("x", -5, "time", 0.5f, "easetype", iTween.EaseType.linear,"oncomplete","onDone","oncompletetarget",this.gameObject));
					Pbar.SetActive (false);
					pointer.SetActive (false);
					StarParticles.SetActive (true);
				gameObject.GetComponent<AudioSource>().enabled=false;
					Invoke ("AllDone", 1);
				}
			}

		}
		public void  onDone (){
		gameObject.SetActive (false);
			SuitPanel.SetActive (true);
			Baloons.SetActive (true);
		}

		public void AllDone ()
		{
			StarParticles.SetActive (false);
		}

	}

}
