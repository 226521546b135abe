/*
 * Makes the syringe draggable. Pressing it shows the target dot and tilts and shrinks it, and
 * releasing it early snaps it back. Dragging it onto the dot plays the injection. When that
 * animation ends, onComplete2 shows stars, sends the syringe and tray off screen and brings in the
 * cotton. The tray tween then calls onDone, which hides the syringe and sets
 * GameManager.ThermaMeter so the thermometer step can start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InjectionScript : MonoBehaviour
{
    public GameObject StarParticles, Cotton, InjectionDot, Tray;
    private Vector3 ScreenPoint, Offset;
    public GameObject Thermameter;
    public float Xpoint, Ypoint,DotXPoint,DotYPoint;
    /// <summary>
    /// IsDone stops the press and release handlers once the dot is hit; isDragging makes later drag
    /// events return at once.
    /// </summary>
    private bool IsDone, isDragging;
    void Start ()
    {
        
    }

    void Update ()
    {
        
    }

    void OnMouseDown()
    {
        if (!IsDone)
        {
            InjectionDot.SetActive(true);
            iTween.RotateTo(gameObject, iTween.Hash("z", 180f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            gameObject.GetComponent<ScaleTo>().enabled = false;
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            // Offset keeps the grab point under the cursor: the drag adds it back to the mouse's
            // world point, so the syringe does not jump.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            InjectionDot.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 100f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Back to the Inspector rest point. This runs only before a hit, so after a hit the
            // syringe stays at the dot.
            gameObject.transform.localPosition = new Vector3(Xpoint, Ypoint, 0);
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
        // A hit needs the two box bounds to overlap and the dot's collider to be enabled.
        if ((gameObject.GetComponent < BoxCollider>().bounds.Intersects(InjectionDot.GetComponent<BoxCollider>().bounds))&& InjectionDot.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            InjectionDot.SetActive(false);
            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(DotXPoint, DotYPoint, 0);
            InjectionDot.SetActive(false);            
            // Child 2 moves in local space while child 1 shrinks to zero height over the same 1.5
            // s; the scale tween's oncomplete calls onComplete2 on this object.
            iTween.MoveTo(gameObject.transform.GetChild(2).gameObject, iTween.Hash("x", 0.05f, "y", 0.6, "time", 1.5f, "easetype", iTween.EaseType.linear,"islocal",true));
            iTween.ScaleTo(gameObject.transform.GetChild(1).gameObject, iTween.Hash("y", 0d, "time", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete2", "oncompletetarget", gameObject));                   
        }     
    }
    public void onComplete2()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        StarParticles.SetActive(true);
        Invoke("AllDone", 1f);        
         iTween.ScaleTo(gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));
         iTween.RotateTo(gameObject, iTween.Hash("z", 100f, "time", 0.5f, "easetype", iTween.EaseType.linear));
         gameObject.transform.position = new Vector3(Xpoint, Ypoint, 0);
         iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // Only the tray tween calls onDone, so without a Tray the syringe stays active and
        // ThermaMeter is not set from here.
        if (Tray != null)
        {
            iTween.MoveTo(Tray, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "onDone", "oncompletetarget", gameObject));
        }
        if (Cotton != null)
        {
            Cotton.SetActive(true);
            iTween.MoveTo(Cotton, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
    }
    public void onDone()
    {
        if(Thermameter!=null)
        {
            Thermameter.GetComponent<Animator>().enabled = true;
        }
        gameObject.transform.position = new Vector3(-8f, -2.6f, 0);
        gameObject.SetActive(false);
        // This opens the guard in CheckUpMain.ThermaMeter.
        GameManager.Instance.ThermaMeter = true;
    }
    public void AllDone()
    {
        StarParticles.SetActive(false);
    }
}
