/*
 * Lets the player drag a fruit with the mouse and feed it to CherryObj. If the fruit is released
 * without a match, it snaps back to a fixed spot. While it is dragged, an overlap of its box
 * collider with CherryObj's enabled collider counts one eaten fruit in GameManager and hides the
 * fruit. The same overlap plays the target's animation, sound and the character's child animator,
 * and turns off every fruit's collider. Three seconds later Alldone undoes those locks, slides
 * CherryObj away and shows star particles for one second.
 */
using UnityEngine;

public class CherryDrag : MonoBehaviour
{
    public GameObject NextButton;
    public GameObject[] Allfruits;
    public GameObject StarParticles;
    public GameObject Character1;
    public GameObject CherryObj;

    private Vector3 screenPoint;
    private Vector3 offset;
    public bool IsDone;

    private bool isDragging = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        if(!IsDone) {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset is the object's position minus the mouse's world point at depth 0;
            // OnMouseDrag adds it back so the grabbed spot stays under the cursor instead of the
            // object jumping to it.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            // ScaleTo stays off while the fruit is held and is turned back on in OnMouseUp.
            gameObject.GetComponent<ScaleTo>().enabled = false;
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            // An unmatched release returns the fruit to the fixed world point (-0.79, -3.67, 0);
            // once IsDone is set, both press and release do nothing.
            gameObject.transform.position = new Vector3(-0.79f, -3.67f, 0f);
            gameObject.GetComponent<ScaleTo>().enabled = true;
        }
    }

    void OnMouseDrag()
    {
        if (isDragging)
        {
            return;
        }

        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        // A drop needs both an overlap of the two bounding boxes and an enabled collider on
        // CherryObj.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(CherryObj.GetComponent<BoxCollider>().bounds) && CherryObj.GetComponent<BoxCollider>().enabled)
        {
            // The tally lives in GameManager, so every fruit adds to one shared count; if five
            // were eaten earlier, this one makes 6, which shows NextButton and resets the count to
            // 0.
            GameManager.Instance.FruitEatCount++;
            Debug.Log(GameManager.Instance.FruitEatCount);
            if (GameManager.Instance.FruitEatCount == 6)
            {
                NextButton.SetActive(true);
                GameManager.Instance.FruitEatCount = 0;
            }
            gameObject.SetActive(false);
            // With time 0 the tween puts the hidden fruit at x = 7 at once.
            iTween.MoveTo(gameObject, iTween.Hash("x", 7f, "time", 0f, "easetype", iTween.EaseType.linear));
            CherryObj.GetComponent<Animator>().enabled = true;
            CherryObj.GetComponent<AudioSource>().enabled = true;
            Character1.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
            // Disabling every fruit's collider blocks other drops until Alldone re-enables them
            // three seconds later.
            for (int i = 0; i < Allfruits.Length; i++)
            {
                Allfruits[i].GetComponent<BoxCollider>().enabled = false;
            }
            Invoke("Alldone", 3f);

        }
    }
    public void Alldone()
    {
        CherryObj.GetComponent<AudioSource>().enabled = false;
        for (int i = 0; i < Allfruits.Length; i++)
        {
            Allfruits[i].GetComponent<BoxCollider>().enabled = true;
        }
        Character1.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
        // CherryObj slides to x = -7 over half a second.
        iTween.MoveTo(CherryObj, iTween.Hash("x", -7.00f, "time", 0.50f, "easetype", iTween.EaseType.linear));
        StarParticles.SetActive(true);
        Invoke("OnComplete", 1f);
    }
    public void OnComplete()
    {
        StarParticles.SetActive(false);
    }

}
