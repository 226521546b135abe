/*
 * Shrinks a clicked germ to zero scale over half a second while its sound plays, then hides it.
 * After hiding, it checks the other germs under Germs. Once eight in a row are found inactive, the
 * germ audio is switched off, star particles appear and the hook slides to x = 0.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class GermSmashing : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	public GameObject Germs;
	public GameObject Hook;
	public GameObject StarParticle;
	public GameObject GermSound;
	private int count;

	private void OnMouseDown()
	{
		this.screenPoint = Camera.main.WorldToScreenPoint(base.gameObject.transform.position);
		this.offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));

		iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",0f,
				"y",0f,
				"time",0.5f,
				"easetype",iTween.EaseType.linear,
				"oncompletetarget",base.gameObject,
				"oncomplete","RemoveGerm"
			}));
		base.GetComponent<AudioSource>().Play();
	}
	 
	public void RemoveGerm()
	{
		base.gameObject.SetActive(false);

		// The loop stops at the first active germ and resets count to 0. Otherwise count grows by
		// one for each inactive child, so eight hidden children give 8.
		for (int i = 0; i < this.Germs.transform.childCount; i++)
		{
			if (this.Germs.transform.GetChild(i).gameObject.activeSelf)
			{
				this.count = 0;
				break;
			}
			else
			{
				this.count++;
			}
		}
		if (this.count == 8)
		{
			this.GermSound.GetComponent<AudioSource>().enabled = false;
			this.StarParticle.SetActive(true);
			iTween.MoveTo(this.Hook, iTween.Hash(new object[]
				{
					"x",0f,
					"time",0.5f,
					"easetype",iTween.EaseType.linear
				}));
		}
	}
}
