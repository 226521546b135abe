/*
 * Lets the player drag this object onto WeightMachine; releasing before contact snaps it back to
 * its start and shows the pointing hand again. On contact it locks at the machine, shows
 * Weightpoint and turns that object's first child to -67.4 degrees over two seconds. When the turn
 * ends, onDone shows the weight text and next button and hides Weightpoint.
 */
using UnityEngine;

public class WeightChecking : MonoBehaviour
{
	public GameObject PointingHand;
	public GameObject nextButton;

	public GameObject WeightText;
	public GameObject Weightpoint;
	public GameObject WeightMachine;
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	/// <summary>
	/// IsDone and isDragging are set together on contact and never cleared, so press, release and
	/// drag all stop after one weighing.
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
		if(!IsDone)
		{
			PointingHand.SetActive(false);
			this.ScreenPoint = Camera.main.WorldToScreenPoint(base.gameObject.transform.position);
			this.Offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		}
	}

	private void OnMouseUp()
	{
        if (!IsDone)
        {
            PointingHand.SetActive(true);
            base.gameObject.transform.position = new Vector3(-1.81f, -0.91f, 0f);

        }
	}

	private void OnMouseDrag()
	{
		if (this.isDragging)
		{
			return;
		}
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + this.Offset;
		base.transform.position = curPosition;
		// Contact needs overlapping box colliders and an enabled collider on the machine; the
		// check runs on every drag frame until it succeeds.
		if (base.gameObject.GetComponent<BoxCollider>().bounds.Intersects(this.WeightMachine.GetComponent<BoxCollider>().bounds) && this.WeightMachine.GetComponent<BoxCollider>().enabled)
		{
			base.gameObject.transform.position = new Vector3(1.42f, -0.54f, 0f);
			PointingHand.SetActive(false);
			this.IsDone = true;
			this.isDragging = true;
			this.Weightpoint.SetActive(true);
			iTween.RotateTo(this.Weightpoint.transform.GetChild(0).gameObject, iTween.Hash(new object[]
								{
									"z",-67.4f,
									"time",2f,
									"easetype",iTween.EaseType.linear,
									"oncomplete","onDone",
									"oncompletetarget",base.gameObject
								}));
		}
	}

	public void onDone()
	{
		nextButton.SetActive(true);
		WeightText.SetActive(true);
		Weightpoint.SetActive(false);
	}
}
