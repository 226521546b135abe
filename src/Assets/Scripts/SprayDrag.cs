/*
 * Makes the spray draggable onto TubeEffect. Pressing it tilts it and shows child 0, and releasing
 * it early snaps it back. Reaching the target starts a 2 s spray before OnDone runs. OnDone opens
 * the tissue step by setting GameManager.Instance.Tissue and enabling the Tissue animator, then
 * sends the spray, tray and Scroller off screen. The tray tween's callback, onDone, hides the
 * spray.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SprayDrag : MonoBehaviour
{
    public GameObject Scroller, StarParticles, Tissue, Tray, TubeEffect;
    private Vector3 ScreenPoint, Offset;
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
            iTween.RotateTo(gameObject, iTween.Hash("z", -33.27f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            gameObject.GetComponent<ScaleTo>().enabled = false;
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Fixed rest point, matching the x that CheckUpMain.SprayFunc moves the spray to.
            gameObject.transform.position = new Vector3(-1.81f, -2.03f, 0);
            gameObject.GetComponent<ScaleTo>().enabled = true;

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
        // A hit needs overlapping box bounds and an enabled collider on TubeEffect; after it,
        // isDragging ends further drags.
        if ((gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubeEffect.GetComponent<BoxCollider>().bounds)) && TubeEffect.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(-1.01f, -1.7f, 0);
            // The AudioSource stays enabled for the 2 s until OnDone runs.
            Invoke("OnDone", 2f);
        }
    }
    public void OnDone()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        StarParticles.SetActive(true);
        Tissue.GetComponent<Animator>().enabled = true;
        GameManager.Instance.Tissue = true;
        gameObject.transform.position = new Vector3(-2.21f, -2.03f, 0);
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // iTween matches the callback name by exact case, so this calls the lowercase onDone, not
        // OnDone.
        iTween.MoveTo(Tray, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "onDone", "oncompletetarget", gameObject));
        iTween.MoveTo(Scroller, iTween.Hash("x", -7.85f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
    public void onDone()
    {
        // The stars shown by OnDone stay on until this tray callback, about 1 s later.
        StarParticles.SetActive(false);
        gameObject.transform.position = new Vector3(-8f, -2.6f, 0);
        gameObject.SetActive(false);
    }
}
