/*
 * Runs the mask step: clicking this object hides it and shows two children of OxiScreen. Three
 * seconds later the current character's happy state appears and the screen and mask slide away.
 * OnMask schedules AfterMask. AfterMask in turn schedules DestroyObject to run once its one-second
 * slides end.
 */
using UnityEngine;


[RequireComponent(typeof(BoxCollider))]
public class OxiScript : MonoBehaviour
{
    public GameObject OxiScreen;
    public GameObject OxiMask;
    public GameObject Baloons;
    public GameObject NextButton;
    public GameObject HappyFace;
    public GameObject Characters;
    public GameObject SadFace;
    public GameObject Steam;
    Vector3 screenPoint;
    public GameObject StarParticles;

    Vector3 offset;



    void Start()
    {

    }
    void Update()
    {

    }


    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
        OnMask();


    }
    public void OnMask()
    {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        // Disabling the collider stops further OnMouseDown calls, so clicks cannot schedule
        // AfterMask again.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        OxiScreen.transform.GetChild(2).gameObject.SetActive(true);
        OxiScreen.transform.GetChild(0).gameObject.SetActive(true);
        Invoke("AfterMask", 3f);
    }
    public void DestroyObject()
    {
        Destroy(OxiMask);
        Destroy(OxiScreen);
    }
    public void AfterMask()
    {
        // characterID indexes the children of Characters, HappyFace and SadFace alike, so all
        // three must list the characters in the same order.
        Characters.transform.GetChild(GameManager.Instance.characterID).transform.GetChild(0).GetComponent<Animator>().enabled = true;
        HappyFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(true);
        SadFace.transform.GetChild(GameManager.Instance.characterID).gameObject.SetActive(false);
        Baloons.SetActive(true);
        Steam.SetActive(false);
        StarParticles.SetActive(false);
        StarParticles.SetActive(true);
        OxiScreen.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(NextButton, iTween.Hash("x", 2.55f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(OxiScreen, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(OxiMask, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
        // One second matches the slide time above, so both objects are off screen before they are
        // destroyed.
        Invoke("DestroyObject", 1f);

    }
}
