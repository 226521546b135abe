/*
 * Runs the check-up scene. On start it logs an event, may show Loading, slides the tool scroller
 * in and shows the patient child picked by GameManager.Instance.Character. Each public tool method
 * is a UI entry point guarded by its own GameManager flag. When the flag allows it, the method
 * freezes that tool's icon under Tools, slides the tray in and tweens the tool's objects into
 * place, then flips the flag so a repeat call does nothing. Drag scripts re-open flags as steps
 * finish: InjectionScript sets ThermaMeter and SprayDrag sets Tissue, which chains the tools into
 * an order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CheckUpMain : MonoBehaviour
{
    public GameObject Tissue, ToolsScroller, Spray, Tube, Screen, EcgPoint1, EcgPoint2, EcgScreen, OxiCelender, OxiMask, StethoMachine, Stetho, Thermameter, ThermoBar, Tray, Injection, Character, Tools, Loading;
    /// <summary>
    /// Set in Start for the second character; Nextbutton reads it to send the player to level 7
    /// instead of level 3.
    /// </summary>
    public bool IsSeconde;
	void Start ()
    {
        // The name is built before Start resets Character, so index 0 logs Scene_2_1_3 and index 1
        // logs Scene_2_2_3.
        DMAD.Instance.LogEvent("Scene_2_" + (GameManager.Instance.Character + 1) + "_3");
        if (DMAD.Instance.ShowInterstitial("5"))
        {
            Loading.SetActive(true);
        }
        iTween.MoveTo(ToolsScroller, iTween.Hash("x", -2.34f, "time", 1f, "easetype", iTween.EaseType.linear));
        // Clearing the flag lets InjectionFunc run once per scene load, since it runs only while
        // the flag is false.
        GameManager.Instance.Injection = false;
        if (GameManager.Instance.Character == 0)
        {
            Character.transform.GetChild(0).gameObject.SetActive(true);
        }
        // This is checked after the index-0 branch, so resetting Character to 0 below cannot also
        // trigger that branch in this call.
        if (GameManager.Instance.Character == 1)
        {
            Character.transform.GetChild(1).gameObject.SetActive(true);
            GameManager.Instance.Character = 0;
            GameManager.Instance.Injection = false;
            IsSeconde = true;
        }
	}
   
    public void BackButton()
    {
        SceneManager.LoadScene(1);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    public void Nextbutton()
    {
        // LoadScene switches scenes at the end of the frame, so the level fields set after it
        // still take effect before scene 1 starts.
        SceneManager.LoadScene(1);
		GameManager.Instance.level3 = true;
		GameManager.Instance.level = 3;
        // For the second character, level 7 overwrites level 3 as the current level, while level3
        // stays true.
        if (IsSeconde)
        {
            SceneManager.LoadScene(1);
            GameManager.Instance.level7 = true;
            GameManager.Instance.level = 7;
        }
    }
    public void MoveTray()
    {
        iTween.MoveTo(Tray, iTween.Hash("x", -1.78f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
    public void InjectionFunc()
    {
        // Unlike the other tools, this guard passes while the flag is false and then sets it true.
        if (!GameManager.Instance.Injection)
        {
            MoveTray();
            // Tools children are indexed per tool: 0 injection, 1 thermometer, 2 stethoscope, 3
            // mask, 4 ECG, 5 tube, 6 spray, 7 tissue. Disabling the Animator and forcing scale 1
            // stops the icon at its normal size.
            Tools.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 1, 1);
            iTween.MoveTo(Injection, iTween.Hash("x", -1.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Injection = true;
        }
    }
    public void ThermaMeter()
    {
        // InjectionScript.onDone sets ThermaMeter true, so the thermometer opens only after the
        // injection finishes.
        if (GameManager.Instance.ThermaMeter)
        {
            MoveTray();
            Tools.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(1).gameObject.transform.localScale = new Vector3(1, 1, 1);
            Thermameter.SetActive(true);
            iTween.MoveTo(Thermameter, iTween.Hash("x", -1.84f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ThermoBar.SetActive(true);
            iTween.MoveTo(ThermoBar, iTween.Hash("x", -2.713328f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.ThermaMeter = false;
        }
    }
    public void StethoFunc()
    {
        if (GameManager.Instance.Stetho)
        {
            MoveTray();
            Tools.transform.GetChild(2).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(2).gameObject.transform.localScale = new Vector3(1, 1, 1);
            Stetho.SetActive(true);
            iTween.MoveTo(Stetho, iTween.Hash("x", -1.75f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StethoMachine.SetActive(true);
            // The machine slides to positive x while the stethoscope goes to negative x, both over
            // 0.5 s.
            iTween.MoveTo(StethoMachine, iTween.Hash("x", 2.13f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Stetho = false;
        }
    }
    public void OxiMaskFunc()
    {
        if (GameManager.Instance.Mask)
        {
            Tools.transform.GetChild(3).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(3).gameObject.transform.localScale = new Vector3(1, 1, 1);
            MoveTray();
            OxiCelender.SetActive(true);
            iTween.MoveTo(OxiCelender, iTween.Hash("x", -1.73f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            OxiMask.SetActive(true);
            GameManager.Instance.Mask = false;
        }
    }
    public void EcgFunc()
    {
        if (GameManager.Instance.EcgScreen)
        {
            Tools.transform.GetChild(4).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(4).gameObject.transform.localScale = new Vector3(1, 1, 1);
            // Screen is only activated; the two points and EcgScreen are the objects that slide
            // in.
            Screen.SetActive(true);
            MoveTray();
            EcgPoint1.SetActive(true);
            iTween.MoveTo(EcgPoint1, iTween.Hash("x", -1.31f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            EcgPoint2.SetActive(true);
            iTween.MoveTo(EcgPoint2, iTween.Hash("x", -2.17f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            EcgScreen.SetActive(true);
            iTween.MoveTo(EcgScreen, iTween.Hash("x", -2.34f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.EcgScreen = false;
        }
    }
    public void TubeFunc()
    {
        if (GameManager.Instance.Tube)
        {
            Tools.transform.GetChild(5).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(5).gameObject.transform.localScale = new Vector3(1, 1, 1);
            MoveTray();
            Tube.SetActive(true);
            iTween.MoveTo(Tube, iTween.Hash("x", -1.78f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Tube = false;
        }
    }
    public void SprayFunc()
    {
        // The spray stops at x -1.81, the same x that SprayDrag.OnMouseUp snaps it back to.
        if (GameManager.Instance.Spray)
        {
            Tools.transform.GetChild(6).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(6).gameObject.transform.localScale = new Vector3(1, 1, 1);
            MoveTray();
            Spray.SetActive(true);
            iTween.MoveTo(Spray, iTween.Hash("x", -1.81f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Spray = false;
        }
    }
    public void TissueFunc()
    {
        // SprayDrag.OnDone sets Tissue true, so this step opens only after the spray is used.
        if(GameManager.Instance.Tissue)
        {
            Tools.transform.GetChild(7).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(7).gameObject.transform.localScale = new Vector3(1, 1, 1);
            MoveTray();
            Tissue.SetActive(true);
            iTween.MoveTo(Tissue, iTween.Hash("x", -1.73f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Tissue = false;
        }
    }
	   
}
