/*
 * Lets the player drag a thermometer onto ThermaMeterPoint; on overlap it snaps to a fixed spot,
 * enables its sounds and grows ThermoBar's first child to full height over 5 seconds. When that
 * tween ends, iTween calls onComplete on this object, which hides the thermometer and bar, sets
 * GameManager.Instance.Stetho, and slides Stetho and StethoScreen in. Pressing scales and tilts
 * the thermometer and shows the target point. Releasing before a hit reverses the scale and tilt
 * and returns it to its rest position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ThermaMeterScript : MonoBehaviour
{
    public GameObject StarParticles, ThermaMeterPoint, ThermaMeter, ThermoBar, Stetho, StethoScreen;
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
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // While held it tilts to 80 degrees on z; OnMouseUp turns it back to 90.
            iTween.RotateTo(gameObject, iTween.Hash("z", 80f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ThermaMeterPoint.SetActive(true);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }
    void OnMouseUp()
    {
        // The target point is hidden on every release, including after the hit.
        ThermaMeterPoint.SetActive(false);
        if (!IsDone)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 90f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(0, -4f, 0);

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
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(ThermaMeterPoint.GetComponent<BoxCollider>().bounds))
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(0.85f, 1.35f, 0);
            // A time of 0 applies the 0.7 scale at once, undoing the 1.0 press scale before the
            // bar starts filling.
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0f, "easetype", iTween.EaseType.linear));
            ThermoBar.GetComponent<AudioSource>().enabled = true;
            // The oncomplete and oncompletetarget entries make iTween call a method named
            // onComplete on this GameObject when the 5-second fill ends, so that method must keep
            // this exact name.
            iTween.ScaleTo(ThermoBar.transform.GetChild(0).gameObject, iTween.Hash("y", 1f, "time", 5f, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete", "oncompletetarget", gameObject));          
        }
    }
    public void onComplete()
    {
        ThermoBar.GetComponent<AudioSource>().enabled = false;
        StarParticles.SetActive(true);
        // Deactivating the thermometer here stops all further mouse events on it, which ends the
        // interaction.
        gameObject.SetActive(false);
        ThermoBar.SetActive(false);
        GameManager.Instance.Stetho = true;
        Stetho.SetActive(true);
        StethoScreen.SetActive(true);
        iTween.MoveTo(Stetho, iTween.Hash( "x", 0.89f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(StethoScreen, iTween.Hash("x", 2.34f, "time", 0.7f, "easetype", iTween.EaseType.linear));

    }
}
