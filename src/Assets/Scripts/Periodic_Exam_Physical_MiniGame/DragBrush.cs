/*
 * Lets the player drag a brush until a face mask fades in, then hands over to the shower step.
 * OnMouseDown stores the grab offset and shows Brush. OnMouseDrag follows the pointer and raises
 * the mask's alpha while Brush's collider overlaps the mask. OnMouseUp returns the object to its
 * rest point. When the alpha reaches 1, onComplete sets iscollide, which makes all three mouse
 * handlers do nothing.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBrush : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject FaceMask;
    public GameObject Brush;
    public GameObject Shower;
    public GameObject StarParticle;
    public GameObject ScrubButton;
    public GameObject ShowerButton;

    bool iscollide;

    int count = 0;


    void OnMouseDown()
    {
        if (!iscollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Grab offset from the pointer's world point at z 0. Adding it back while dragging
            // keeps the grabbed spot under the pointer instead of snapping the object to it.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            gameObject.GetComponent<ScaleTo>().enabled = false;
            Brush.SetActive(true);
            ScrubButton.GetComponent<ScaleTo>().enabled = false;
            ScrubButton.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    void OnMouseUp()
    {
        if (!iscollide)
        {
            Brush.SetActive(false);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            iTween.MoveTo(gameObject, new Vector3(2.26f, -4.09f, 0), .2f);
            gameObject.GetComponent<AudioSource>().enabled = false;
            ScrubButton.GetComponent<ScaleTo>().enabled = true;
        }
    }
    void OnMouseDrag()
    {
        if (iscollide)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        //check if it's collide with face mask
        if (Brush.GetComponent<BoxCollider>().bounds.Intersects(FaceMask.GetComponent<BoxCollider>().bounds))
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            if (FaceMask.GetComponent<tk2dSprite>().color.a < 1)
            {
                // Each overlapping drag frame adds 0.01 alpha and forces RGB to white, so going
                // from alpha 0 to 1 takes about 100 overlapping frames.
                FaceMask.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, FaceMask.GetComponent<tk2dSprite>().color.a + .01f);
            }

            else
            {
                onComplete();
            }

        }
        else
            gameObject.GetComponent<AudioSource>().enabled = false;

    }
    public void DetsroyObject()
    {
        Destroy(gameObject);
    }

    void onComplete()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        // Deactivating first makes the next line a fresh enable, even if the particle object was
        // already active.
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        iscollide = true;
        ScrubButton.GetComponent<ScaleTo>().enabled = false;
        ScrubButton.transform.localScale = new Vector3(1f, 1f, 1f);
        ShowerButton.GetComponent<ScaleTo>().enabled = true;
        Shower.SetActive(true);
        Brush.SetActive(false);
        gameObject.GetComponent<ScaleTo>().enabled = true;
        iTween.MoveTo(gameObject, new Vector3(2.26f, -4.09f, 0), .2f);
        gameObject.GetComponent<AudioSource>().enabled = false;
        // The delay equals the 0.2 second MoveTo above, so the object settles at its rest point
        // before it is destroyed.
        Invoke("DetsroyObject", .2f);

    }

}
