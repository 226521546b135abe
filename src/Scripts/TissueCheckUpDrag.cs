/*
 * Lets the player drag a tool over TubeEffect; on each drag frame with overlap, while TubeEffect's
 * collider is enabled, TubeEffect fades by 0.005 alpha and Pbar's first child grows by 0.005 in y.
 * When that bar reaches full height, the drag completes: particles and NextButton appear, and the
 * tool and Tray slide off to x = -8. Pressing swaps child 0 for child 1, shows Pbar and disables
 * the ScaleTo component. Releasing early reverses these and returns the tool to rest. The bar and
 * fade are not reset on release, so progress carries over to the next drag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class TissueCheckUpDrag : MonoBehaviour
{
    public GameObject BaloonParticles,NextButton,Tray,Pbar,TubeEffect;
    private Vector3 ScreenPoint, Offset;
    public bool IsDone;
    private bool isDragging;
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
            Pbar.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            // Only OnMouseUp re-enables ScaleTo, so it stays disabled after completion.
            gameObject.GetComponent<ScaleTo>().enabled = false;     
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            // This stops the scrubbing sound that OnMouseDrag enabled if the player lets go
            // partway.
            gameObject.GetComponent<AudioSource>().enabled = false;
            Pbar.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            gameObject.transform.position= new Vector3(-1.73f, -2.56f, 0);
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
        if ((gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubeEffect.GetComponent<BoxCollider>().bounds))&& TubeEffect.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            // RGB is forced to white each frame while alpha drops by 0.005 from its current value.
            TubeEffect.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, TubeEffect.GetComponent<tk2dSprite>().color.a - 0.005f);
            Pbar.transform.GetChild(0).transform.localScale = new Vector3 ( 1, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1);
            // The check passes once the bar's y scale reaches 0.995 or more. Starting from 0, that
            // takes about 199 overlapping drag frames, since Unity calls OnMouseDrag every frame
            // while the button is held.
            if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
            {
                gameObject.GetComponent<AudioSource>().enabled = false;
                isDragging = true;
                IsDone = true;
                BaloonParticles.SetActive(true);
                Pbar.SetActive(false);
                NextButton.SetActive(true);
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gameObject.transform.GetChild(1).gameObject.SetActive(false);
                // The tool snaps to a set spot before the MoveTo calls below slide it and the Tray
                // off to x = -8 together.
                gameObject.transform.position = new Vector3(-2.18f, -2.56f, 0);
                iTween.MoveTo(Tray, iTween.Hash("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
        }
    }
}
