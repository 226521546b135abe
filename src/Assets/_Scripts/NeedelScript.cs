/*
 * Runs a drag-to-stitch sequence: the player drags this needle onto a target marker, and each hit
 * plays a one-second stitch tween. After the tween, onComplete swaps the visible stitch child and
 * puts the needle back at rest. The shared counter count picks the needle's start, the tween end
 * and the next marker spot for each of nine stitches, 0 to 8. WoundCount and stitchcount track
 * those stitches across three wound groups under WoundS. IsDone locks press and release while a
 * stitch plays, and the ninth stitch ends in onCompleteLast, which shows the bandage and hides the
 * needle.
 */
using UnityEngine;

public class NeedelScript : MonoBehaviour
{
	public GameObject StarParticles;
	public GameObject Bandage;
	public GameObject NeedelPoint;
	public GameObject WoundS;

	/// <summary>
	/// Index of the shown stitch child within the current wound group; reset to 0 when WoundCount
	/// advances and incremented after each stitch.
	/// </summary>
	private int stitchcount;
	/// <summary>
	/// 1-based wound group number; onComplete reads WoundS child WoundCount - 1. It becomes 2 at
	/// stitch 3 and 3 at stitch 6.
	/// </summary>
	private int WoundCount=1;
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	/// <summary>
	/// Stitches finished so far, 0 to 9; it selects the branch taken in OnMouseDrag.
	/// </summary>
	public int count;
	/// <summary>
	/// True from a hit until onComplete, so press and release do nothing while the stitch tween
	/// runs; releasing mid-stitch therefore does not snap the needle home.
	/// </summary>
	private bool IsDone;
	private bool isDragging;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnMouseDown()
	{
		if (!this.IsDone)
		{
			this.NeedelPoint.SetActive(true);
			this.WoundS.SetActive(true);
			this.IsDone = false;
			this.isDragging = false;
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",0.6f,
					"y",0.6f,
					"time",0.2f,
					"easetype",iTween.EaseType.linear
				}));
			this.ScreenPoint = Camera.main.WorldToScreenPoint(base.gameObject.transform.position);
			// Offset from the cursor's world point to the needle, added back in OnMouseDrag so the
			// needle keeps its grab point instead of jumping to the cursor.
			this.Offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
			base.gameObject.GetComponent<ScaleTo>().enabled = false;
		}
	}

	private void OnMouseUp()
	{
		if (!this.IsDone)
		{
			this.NeedelPoint.SetActive(false);
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",0.7f,
					"y",0.7f,
					"time",0.2f,
					"easetype",iTween.EaseType.linear
				}));
			iTween.RotateTo(base.gameObject, iTween.Hash(new object[]
				{
					"z",50f,
					"time",0.2f,
					"easetype",iTween.EaseType.linear
				}));
			// A release without a hit snaps the needle back to (0, -4.35) at a 50 degree tilt, the
			// same rest pose onComplete restores.
			base.gameObject.transform.position = new Vector3(0f, -4.35f, 0f);
			base.gameObject.GetComponent<ScaleTo>().enabled = true;
		}
	}

	private void OnMouseDrag()
	{
		// Set on a hit and cleared only by the next OnMouseDown, so drag frames after a hit leave
		// the tween alone.
		if (this.isDragging)
		{
			return;
		}
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + this.Offset;
		base.transform.position = curPosition;
		// A hit needs both box colliders to overlap and the marker's collider to be enabled; the
		// needle must carry a BoxCollider and an AudioSource.
		if (base.gameObject.GetComponent<BoxCollider>().bounds.Intersects(this.NeedelPoint.GetComponent<BoxCollider>().bounds) && this.NeedelPoint.GetComponent<BoxCollider>().enabled)
		{
			base.gameObject.GetComponent<AudioSource>().enabled = true;
			iTween.RotateTo(base.gameObject, iTween.Hash(new object[]
				{
					"z",90f,
					"time",0.2f,
					"easetype",iTween.EaseType.linear
				}));
			this.IsDone = true;
			this.isDragging = true;
			// Each branch places the needle at a fixed start, tweens its local x over one second
			// and moves the marker to the next stitch. Most steps lower the marker by 0.3; counts
			// 2 and 5 set a fixed point instead, the first stitch of the next group.
			if (this.count == 0)
			{
				this.NeedelPoint.transform.position = new Vector3(this.NeedelPoint.transform.position.x, this.NeedelPoint.transform.position.y - 0.3f, 0f);
				this.NeedelPoint.SetActive(false);
				base.gameObject.transform.position = new Vector3(1.77f, 2.33f, 0f);
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
					{
						"x",0.13f,
						"time",1f,
						"easetype",iTween.EaseType.linear,
						"islocal",true,
						"oncomplete","onComplete",
						"oncompletetarget",base.gameObject
					}));
			}
			if (this.count == 1)
			{
				this.NeedelPoint.transform.position = new Vector3(this.NeedelPoint.transform.position.x, this.NeedelPoint.transform.position.y - 0.3f, 0f);
				this.NeedelPoint.SetActive(false);
				base.gameObject.transform.position = new Vector3(1.77f, 2.07f, 0f);
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
					{
						"x",-0.21f,
						"time",1f,
						"easetype",iTween.EaseType.linear,
						"islocal",true,
						"oncomplete","onComplete",
						"oncompletetarget",base.gameObject
					}));
			}
			if (this.count == 2)
			{
				this.NeedelPoint.transform.position = new Vector3(-0.86f, 1.11f, 0f);
				this.NeedelPoint.SetActive(false);
				base.gameObject.transform.position = new Vector3(1.95f, 1.75f, 0f);
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
					{
						"x",-0.21f,
						"time",1f,
						"easetype",iTween.EaseType.linear,
						"islocal",true,
						"oncomplete","onComplete",
						"oncompletetarget",base.gameObject
					}));
			}

			if (this.count == 3)
			{
				// Advancing the group here, before onComplete runs, makes onComplete work on
				// WoundS child 1 from stitch index 0: hide 0, show 1.
				WoundCount++;
				stitchcount=0;

				this.NeedelPoint.transform.position = new Vector3(this.NeedelPoint.transform.position.x, this.NeedelPoint.transform.position.y - 0.3f, 0f);
				this.NeedelPoint.SetActive(false);
				base.gameObject.transform.position = new Vector3(0.24f, 1.01f, 0f);
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
					{
						"x",-1.08f,
						"time",1f,
						"easetype",iTween.EaseType.linear,
						"islocal",true,
						"oncomplete","onComplete",
						"oncompletetarget",base.gameObject
					}));
			}
			if (this.count == 4)
			{
				this.NeedelPoint.transform.position = new Vector3(this.NeedelPoint.transform.position.x, this.NeedelPoint.transform.position.y - 0.3f, 0f);
				this.NeedelPoint.SetActive(false);
				base.gameObject.transform.position = new Vector3(0.27f, 0.8f, 0f);
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
					{
						"x",-1.8f,
						"time",1f,
						"easetype",iTween.EaseType.linear,
						"islocal",true,
						"oncomplete","onComplete",
						"oncompletetarget",base.gameObject
					}));
			}
			if (this.count == 5)
			{
				this.NeedelPoint.SetActive(false);

				this.NeedelPoint.transform.position = new Vector3(1.53f, 0.53f, 0f);

				base.gameObject.transform.position = new Vector3(0.27f, 0.46f, 0f);
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
					{
						"x",-1.8f,
						"time",1f,
						"easetype",iTween.EaseType.linear,
						"islocal",true,
						"oncomplete","onComplete",
						"oncompletetarget",base.gameObject
					}));
			}
			if (this.count == 6)
			{
				WoundCount++;
				stitchcount=0;
				this.NeedelPoint.SetActive(false);
				base.gameObject.transform.position = new Vector3(2.52f, 0.46f, 0f);
				this.NeedelPoint.transform.position = new Vector3(this.NeedelPoint.transform.position.x, this.NeedelPoint.transform.position.y - 0.3f, 0f);
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
					{
						"x",0.77f,
						"time",1f,
						"easetype",iTween.EaseType.linear,
						"islocal",true,
						"oncomplete","onComplete",
						"oncompletetarget",base.gameObject
					}));
			}
			if (this.count == 7)
			{
				base.gameObject.transform.position = new Vector3(2.52f, 0.18f, 0f);
				this.NeedelPoint.SetActive(false);
				this.NeedelPoint.transform.position = new Vector3(this.NeedelPoint.transform.position.x, this.NeedelPoint.transform.position.y - 0.3f, 0f);
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
					{
						"x",0.77f,
						"time",1f,
						"easetype",iTween.EaseType.linear,
						"islocal",true,
						"oncomplete","onComplete",
						"oncompletetarget",base.gameObject
					}));
			}
			// The last stitch ends in onCompleteLast rather than onComplete, so the needle never
			// returns to rest.
			if (this.count == 8)
			{
				base.gameObject.transform.position = new Vector3(2.52f, -0.12f, 0f);
				this.NeedelPoint.SetActive(false);
				this.NeedelPoint.transform.position = new Vector3(this.NeedelPoint.transform.position.x, this.NeedelPoint.transform.position.y - 0.3f, 0f);
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
					{
						"x",0.77f,
						"time",1f,
						"easetype",iTween.EaseType.linear,
						"islocal",true,
						"oncomplete","onCompleteLast",
						"oncompletetarget",base.gameObject
					}));
			}
		
        }
	

	}

	/// <summary>
	/// Hides the stitch child at stitchcount and shows the next one in the current group, then
	/// restores the rest pose and clears IsDone so the next press is accepted. Trace: counts 0 to 2
	/// in group 1 move stitchcount from 0 to 3, so each group needs at least four stitch children,
	/// indices 0 to 3, or GetChild fails.
	/// </summary>
	public void onComplete()
	{
		base.gameObject.GetComponent<AudioSource>().enabled = false;

		if (WoundCount == 1) {
			WoundS.transform.GetChild (0).transform.GetChild (stitchcount).gameObject.SetActive (false);
		}
		if (WoundCount == 2) {
			WoundS.transform.GetChild (1).transform.GetChild (stitchcount).gameObject.SetActive (false);
		}
		if (WoundCount == 3) {
			WoundS.transform.GetChild (2).transform.GetChild (stitchcount).gameObject.SetActive (false);
		}
		stitchcount++;
		count++;
		if (WoundCount == 1) {
			WoundS.transform.GetChild (0).transform.GetChild (stitchcount).gameObject.SetActive (true);
		}
		if (WoundCount == 2) {
			WoundS.transform.GetChild (1).transform.GetChild (stitchcount).gameObject.SetActive (true);
		}
		if (WoundCount == 3) {
			WoundS.transform.GetChild (2).transform.GetChild (stitchcount).gameObject.SetActive (true);
		}

		iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",0.7f,
				"y",0.7f,
				"time",0.2f,
				"easetype",iTween.EaseType.linear
			}));
		iTween.RotateTo(base.gameObject, iTween.Hash(new object[]
			{
				"z",50f,
				"time",0.2f,
				"easetype",iTween.EaseType.linear
			}));
		base.gameObject.transform.position = new Vector3(0f, -4.35f, 0f);
		this.IsDone = false;
		base.gameObject.GetComponent<ScaleTo>().enabled = true;
	}
	/// <summary>
	/// Finishes stitch 8 in group 3 (stitchcount 2 to 3), then ends the sequence.
	/// </summary>
	public void onCompleteLast()
	{
		base.gameObject.GetComponent<AudioSource>().enabled = false;
		WoundS.transform.GetChild (2).transform.GetChild (stitchcount).gameObject.SetActive (false);
		count++;
		stitchcount ++;
		WoundS.transform.GetChild (2).transform.GetChild (stitchcount).gameObject.SetActive (true);
		// Turning the particles off first makes the next line a fresh activation even if they were
		// already active.
		this.StarParticles.SetActive(false);
		this.StarParticles.SetActive(true);
		// Deactivating the needle's own object stops all its mouse handlers from running again.
		base.gameObject.SetActive(false);
		this.Bandage.SetActive(true);
		iTween.MoveTo(this.Bandage, iTween.Hash(new object[]
			{
				"x",0f,
				"time",0.7f,
				"easetype",iTween.EaseType.linear
			}));
	}
}
