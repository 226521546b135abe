/*
 * Lets the player drag a tool that picks up two pieces of dirt, one at a time, and drops each onto
 * a tray. While dragging, an empty tool whose pinCollider touches an active Dirt child hides that
 * child and switches to PinWithMud. A loaded tool touching Tray shows the matching DirtOnTray
 * child and switches back to PinAfterPick. count tracks pickups, and after the second drop
 * onComplete locks input and clears the tray. It then slides the tool and tray away while Soap
 * slides in. The tray slides into view on each press and back out on release.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragEcleaner : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject Soap;
    public GameObject pinCollider;
    public GameObject Dirt;
    public GameObject DirtOnTray;
    public GameObject PinAfterPick;
    public GameObject PinWithMud;
    public GameObject Tray;
    public GameObject StarParticle;


    bool iscollide;

    int count = 0;


    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
        gameObject.GetComponent<ScaleTo>().enabled = false;
        // An active PinWithMud means dirt is being carried. Otherwise the plain mesh is swapped
        // for PinAfterPick while the tool is held.
        if (PinWithMud.activeSelf == false)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            PinAfterPick.SetActive(true);
        }

        iTween.MoveTo(Tray, iTween.Hash("x", -2.51f, "time", .5f, "easetype", iTween.EaseType.linear));
    }
    void OnMouseUp()
    {

        if (!iscollide)
        {
            // The rest position depends on whether dirt is still carried when the pointer is
            // released.
            if (PinWithMud.activeSelf == false)
            {
                gameObject.GetComponent<MeshRenderer>().enabled = true;
                PinAfterPick.SetActive(false);
                iTween.MoveTo(gameObject, new Vector3(0, -3.9f, 0), .2f);
            }
            else
            {
                iTween.MoveTo(gameObject, new Vector3(-.5f, -3.5f, 0), .2f);
            }

            gameObject.GetComponent<ScaleTo>().enabled = true;
            iTween.MoveTo(Tray, iTween.Hash("x", -5f, "time", .5f, "easetype", iTween.EaseType.linear));
        }
    }
    void OnMouseDrag()
    {
        if (iscollide)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        //check if it's collide with pin

        for (int i = 0; i < 2; i++)
        {
            if (PinWithMud.activeSelf == false && Dirt.transform.GetChild(i).gameObject.activeSelf == true)
            {

                if (pinCollider.GetComponent<BoxCollider>().bounds.Intersects(Dirt.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                {
                    Dirt.transform.GetChild(i).gameObject.SetActive(false);
                    gameObject.GetComponent<AudioSource>().enabled = true;
                    PinAfterPick.SetActive(false);
                    PinWithMud.SetActive(true);
                    count++;

                }
            }
            else if (pinCollider.GetComponent<BoxCollider>().bounds.Intersects(Tray.GetComponent<BoxCollider>().bounds))
            {
                // count is already incremented at pickup, so the first drop shows DirtOnTray child
                // 0 and the second shows child 1.
                if (count <= 2)
                    DirtOnTray.transform.GetChild(count - 1).gameObject.SetActive(true);
                gameObject.GetComponent<AudioSource>().enabled = false;
                PinWithMud.SetActive(false);
                PinAfterPick.SetActive(true);
                // A count of 2 at a drop ends the step, and the return skips the rest of the loop.
                if (count == 2)
                {

                    onComplete();
                    return;
                }
            }
        }
    }
    public void DetsroyObject()
    {
        Destroy(gameObject);
    }

    void onComplete()
    {
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        iscollide = true;
        for (int i = 0; i < 5; i++)
        {
            Tray.transform.GetChild(i).gameObject.SetActive(false);
        }

        // The oncomplete callback destroys the tool only after its half-second slide off screen
        // finishes.
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", .5f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "DetsroyObject"));
        iTween.MoveTo(Tray, iTween.Hash("x", -8f, "time", .5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Soap, iTween.Hash("x", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
    }

}
