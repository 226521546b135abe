/*
 * Drives the stethoscope step: pressing shows child 0 and places a target point, dragging keeps
 * the object under the cursor, and releasing before contact tweens it back. When child 0's
 * collider meets the target, StethoMachine slides in and ScaleHeart pulses its first child with
 * sound. Five seconds later OnComplete plays stars, sends both objects off screen, sets
 * GameManager's Mask, brings in BPMachine, and onDone hides this object. IsDone stops press and
 * release handling and isDragging stops drag handling once contact happens.
 */
using UnityEngine;

public class StethoScript : MonoBehaviour
{

    public GameObject BPMachine;
    public GameObject StethoMachine;
    public GameObject StethoPoint;
    Vector3 ScreenPoint;
    Vector3 Offset;
    Vector3 mypos;
    public GameObject StarParticle;
    bool IsDone;

    bool isDragging;

    void Start()
    {

    }

    void Update()
    {
    }
    void OnMouseDown()
    {
        if (IsDone == false)
        {
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            mypos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Moves the object straight to the cursor's world x and y, with z forced to 0.
            gameObject.transform.position = new Vector3(mypos.x, mypos.y, 0);
            GetComponent<ScaleTo>().enabled = false;
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", .5f, "easetype", iTween.EaseType.linear));
            StethoPoint.SetActive(true);
            // The target is put back at the same fixed world spot on every press.
            StethoPoint.transform.position = new Vector3(0.58f, -.07f, 0);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            // Tilted 75 degrees while held; release restores the resting -46 degrees.
            gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 75f);



        }
    }


    void OnMouseUp()
    {
        if (IsDone == false)
        {
            GetComponent<ScaleTo>().enabled = true;
            StethoPoint.SetActive(false);
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, -46f);
            iTween.MoveTo(gameObject, new Vector3(0f, -4.06f, 0f), .2f);
        }

    }

    void OnMouseDrag()
    {
        if (isDragging)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        mypos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        gameObject.transform.position = new Vector3(mypos.x, mypos.y, 0);
        // Tests the collider on child 0, the piece shown while held, not on this object.
        if (gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(StethoPoint.GetComponent<BoxCollider>().bounds))
        {
            IsDone = true;
            isDragging = true;

            iTween.MoveTo(StethoMachine, iTween.Hash("x", 2.26f, "time", .8f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = StethoPoint.transform.position;
            StethoPoint.SetActive(false);
            // The 0.8 s delay matches the StethoMachine slide time, so pulsing starts once it
            // arrives.
            Invoke("ScaleHeart", .8f);

        }
    }
    public void ScaleHeart()
    {
        StethoMachine.transform.GetChild(0).gameObject.GetComponent<AudioSource>().enabled = true;
        // pingPong loops the child between its current scale and 0.8 every 0.5 s.
        iTween.ScaleTo(StethoMachine.transform.GetChild(0).gameObject, iTween.Hash("x", 0.8f, "y", .8f, "time", .5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        Invoke("OnComplete", 5f);

    }
    public void OnComplete()
    {
        StethoMachine.transform.GetChild(0).gameObject.GetComponent<AudioSource>().enabled = false;
        StarParticle.SetActive(false);
        // Turning the particle off and then on again restarts it even if it was already active.
        StarParticle.SetActive(true);
        iTween.MoveTo(StethoMachine, iTween.Hash("x", 5f, "time", .8f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", .8f, "easetype", iTween.EaseType.linear));
        // onDone runs 1 s later, after the 0.8 s exit tween has finished.
        Invoke("onDone", 1f);
        GameManager.Instance.Mask = true;
        iTween.MoveTo(BPMachine, iTween.Hash("x", 0f, "time", .8f, "easetype", iTween.EaseType.linear));
    }

    public void onDone()
    {
        // Parks the object at a fixed spot off to the left before deactivating it.
        gameObject.transform.position = new Vector3(-8, -2.6f, 0);
        gameObject.SetActive(false);
    }


}
