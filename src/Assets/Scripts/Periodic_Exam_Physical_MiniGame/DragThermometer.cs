/*
 * Lets the player drag a thermometer onto a pointer target; on contact it locks beside the
 * pointer, counts a reading from 0 to 100 on a child text mesh, then swaps the character's sad
 * face for a happy one and slides the stethoscope in. Releasing before contact tweens it back to
 * its rest spot. Press and release switch between the resting mesh and child 2 plus the pointer,
 * and the contact in OnMouseDrag sets both flags that end that handling.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragThermometer : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;

    public GameObject Pointer;
    public GameObject StethoScop;
    public GameObject StarParticle;
    public GameObject SadFace;
    public GameObject HappyFace;

    bool isDrag;
    bool iscollide;
    int count=0;

    void OnMouseDown()
    {
        if (!iscollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Gap between the object and the cursor's world point, added back during dragging so
            // the object keeps its grab position instead of jumping.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            gameObject.transform.GetChild(2).gameObject.SetActive(true);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            Pointer.SetActive(true);
            gameObject.GetComponent<ScaleTo>().enabled = false;
        }
    }
    void OnMouseUp()
    {
        // After contact iscollide stays true, so a release no longer sends the thermometer back to
        // (0, -4.19).
        if (!iscollide)
        {
            gameObject.transform.GetChild(2).gameObject.SetActive(false);
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            iTween.MoveTo(gameObject, new Vector3(0, -4.19f, 0), .2f);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            Pointer.SetActive(false);
        }
    }
    void OnMouseDrag()
    {
        // Set on first contact, so later drag events stop moving the locked thermometer.
        if (isDrag)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        //check if it's collide with pointer
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isDrag=true;
            iscollide=true;
            Pointer.SetActive(false);
            // characterID picks the current character's child under SadFace and HappyFace; the sad
            // face shows while the reading runs.
            SadFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(true);
            HappyFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(false);
            // Snaps to a fixed offset left of and below the pointer.
            gameObject.transform.position = new Vector3(Pointer.transform.position.x - 1.05f, Pointer.transform.position.y - .37f, 0);
            ShowAnim();
          
        }
    }
    /// <summary>
    /// Reschedules itself with Invoke, showing count before incrementing it, so the text runs 0, 1,
    /// … 100.
    /// </summary>
    public void ShowAnim()
    {
        //animText
        gameObject.GetComponent<AudioSource>().enabled = true;
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        gameObject.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = (count).ToString();
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        count++;
        // After "100" is shown count becomes 101: 101 ticks at 0.05 s, about 5 s, then onComplete
        // after another 0.5 s.
        if (count == 101)
        {
            Invoke("onComplete", .5f);

        }
        else
        {
            Invoke("ShowAnim",.05f);
        }
       
    
  }

    void onComplete()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        StarParticle.SetActive(true);
        SadFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(false);
        HappyFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(StethoScop, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        // Removes only this component, so the object still tweens left but its mouse events are no
        // longer handled.
        Destroy(gameObject.GetComponent<DragThermometer>());

    }
}
