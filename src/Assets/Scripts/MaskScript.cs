/*
 * Lets the player drag this object onto the MaskDot marker; once their box colliders overlap, the
 * object locks at a fixed spot, stops the Eyeblink animator, and slides in Cotton, detolBottel and
 * Picker with star particles. Pressing shows the marker and scales the object up. Releasing before
 * a hit scales it back down and returns it to its rest position. IsDone and isDragging both latch
 * true on the hit, so later presses and drags have no effect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MaskScript : MonoBehaviour
{
    public GameObject Eyeblink;
    public GameObject StarParticles, MaskDot, Cotton, detolBottel, Picker;
    private Vector3 ScreenPoint;
    Vector3 Offset;
    private bool IsDone, isDragging;
    void Start()
    {

    }

    void Update()
    {

    }

    void OnMouseDown()
    {
        if (!IsDone)
        {
            MaskDot.SetActive(true);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset is the world-space gap between the object and the cursor; OnMouseDrag adds it
            // back so the object keeps its grip point instead of jumping under the cursor.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }
    void OnMouseUp()
    {
        MaskDot.SetActive(false);
        if (!IsDone)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // A release without a hit snaps the object back to its fixed rest position.
            gameObject.transform.position = new Vector3(-0.0028f, -6.7039f, 0);
        }
    }
    void OnMouseDrag()
    {
        if (isDragging)
        {
            return;
        }

        Vector3 v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 p = Camera.main.ScreenToWorldPoint(v3) + Offset;
        transform.position = p;
        // The hit test compares the world-space axis-aligned bounds of both BoxColliders, so
        // touching edges are enough.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(MaskDot.GetComponent<BoxCollider>().bounds))
        {
            Eyeblink.GetComponent<Animator>().enabled = false;
            IsDone = true;
            // Once isDragging is set, the early return above fires on every later drag frame, so
            // the snapped position set next is not overwritten while the button is still held.
            isDragging = true;
            gameObject.transform.position = new Vector3(0.05f, -1.83f, 0);
            MaskDot.SetActive(false);
            Cotton.SetActive(true);
            iTween.MoveTo(Cotton, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            detolBottel.SetActive(true);
            iTween.MoveTo(detolBottel, iTween.Hash("x", -2.2f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            Picker.SetActive(true);
            iTween.MoveTo(Picker, iTween.Hash("x", 2.21f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StarParticles.SetActive(true);
        }
    }
}
