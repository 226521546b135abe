/*
 * Lets the player drag a picker that lifts three hairs, one at a time, and drops each onto a tray
 * that slides in on press and out on release. An empty picker whose pickerCollider touches an
 * active Hairs child hides that hair, hides its own mesh and shows PickerAfterPick. A loaded
 * picker touching Tray shows a HairsOnTray child and restores the mesh. After the third drop,
 * onComplete locks input and clears the tray. It then slides the picker and tray off while Scissor
 * slides in.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragPicker : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject Scissor;
    public GameObject pickerCollider;
    public GameObject Hairs;
    public GameObject HairsOnTray;
    public GameObject PickerAfterPick;
    public GameObject Tray;
    public GameObject StarParticle;


    bool isCollide;

    /// <summary>
    /// Starts at 2, so the three pickups take it to 3, 4 and 5, and the drops show HairsOnTray
    /// children 2, 3 and 4.
    /// </summary>
    int count=2;


    void OnMouseDown()
    {
        // The picker is held upright at z 0 and tilted back to 15 degrees on release.
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", .2f));
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
        gameObject.GetComponent<ScaleTo>().enabled = false;
        iTween.MoveTo(Tray, iTween.Hash("x", -2.51f, "time", .5f, "easetype", iTween.EaseType.linear));
    }
    void OnMouseUp()
    {
        if (!isCollide)
        {
            iTween.RotateTo(gameObject, iTween.Hash("z", 15f, "time", .2f));
            iTween.MoveTo(gameObject, new Vector3(0, -4.28f, 0), .2f);
            gameObject.GetComponent<ScaleTo>().enabled = true;
            iTween.MoveTo(Tray, iTween.Hash("x", -5f, "time", .5f, "easetype", iTween.EaseType.linear));
            gameObject.GetComponent<AudioSource>().enabled = false;
        }

    }
    void OnMouseDrag()
    {
        if (isCollide)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        //check if it's collide with hairs

       for (int i = 0; i < 3; i++)
        {
            // An active PickerAfterPick means a hair is being carried, which sends the check to
            // the tray branch instead.
            if (PickerAfterPick.activeSelf == false && Hairs.transform.GetChild(i).gameObject.activeSelf == true)
            {

                if (pickerCollider.GetComponent<BoxCollider>().bounds.Intersects(Hairs.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                {
                    gameObject.GetComponent<AudioSource>().enabled = true;
                    Hairs.transform.GetChild(i).gameObject.SetActive(false);
                    gameObject.GetComponent<MeshRenderer>().enabled = false;
                    PickerAfterPick.SetActive(true);
                    count++;

                }
            }
            else if (pickerCollider.GetComponent<BoxCollider>().bounds.Intersects(Tray.GetComponent<BoxCollider>().bounds))
            {
                HairsOnTray.transform.GetChild(count - 1).gameObject.SetActive(true);
                gameObject.GetComponent<MeshRenderer>().enabled = true;
                PickerAfterPick.SetActive(false);
                gameObject.GetComponent<AudioSource>().enabled = false;
                // A count of 5 means the third hair has just been dropped, and returning ends the
                // loop early.
                if (count==5)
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
        for (int i = 0; i < 5; i++)
        {
            Tray.transform.GetChild(i).gameObject.SetActive(false);
        }
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        isCollide = true;
        // DetsroyObject runs through iTween's oncomplete callback once the half-second slide ends.
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", .5f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "DetsroyObject"));
        iTween.MoveTo(Tray, iTween.Hash("x", -8f, "time", .5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Scissor, iTween.Hash("x", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
    }

}
