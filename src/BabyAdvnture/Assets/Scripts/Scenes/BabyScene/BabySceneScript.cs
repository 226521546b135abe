/*
 * Drives a dress-up scene. Start shows the baby matching GameManager.Instance.Character and, if
 * the mini-game flag is set, hides the surgery props and slides the bandage in. Suit0–Suit4 keep
 * one of BabySuit's children 0–4 active, store the pick in BabyNo and reveal next; NextButton then
 * swaps PanelSuit for PanelNip. Nip1–Nip5 keep one of children 5–9 active and reveal NextAfterNip,
 * which loads BabyBathScene. Every pick flashes StarParticles and schedules AllDone one second
 * later to hide them.
 */
using UnityEngine;
using AssemblyCSharp;
using UnityEngine.Assertions.Must;
public class BabySceneScript : MonoBehaviour
{
	public GameObject Baby1;
	public GameObject Baby2;
	public GameObject StarParticles;
	public GameObject Sizzer1;
	public GameObject Sizzer2;
	public GameObject Sizzer3;
	public GameObject Vein;
	public GameObject Bandage;
    public GameObject PanelNip;
    public GameObject PanelSuit;
    public GameObject next;
    public GameObject NextAfterNip;
    public GameObject baby;
    public GameObject BabySuit;
   
    public GameObject Loading;


	// Use this for initialization
	void Start ()
	{
		
		// Only Character values 0 and 1 are handled; any other value leaves both babies as the
		// scene placed them.
		if (GameManager.Instance.Character == 0) {
			Baby1.SetActive (true);
			Baby2.SetActive (false);
		}
		if (GameManager.Instance.Character == 1) {
			Baby2.SetActive (true);
			Baby1.SetActive (false);
		}


		// The flag is cleared below, so only the first load after it is set takes this path; any
		// later load runs the else branch.
		if (GameManager.Instance.MiniGameComp) {
            DMAD.Instance.LogEvent("Scene_12");
            // Loading is shown only when ShowInterstitial returns true for "12".
            if (DMAD.Instance.ShowInterstitial("12"))
            {
                Loading.SetActive(true);
            }
            Sizzer1.SetActive(false);
			Sizzer2.SetActive(false);
			Sizzer3.SetActive(false);
			Vein.SetActive(false);
			Bandage.SetActive(true);
			// iTween animates only the bandage's x, to 0 over half a second; y and z stay where
			// the scene placed it.
			iTween.MoveTo (Bandage, iTween.Hash ("x", 0,"time",0.5f,"easetype",iTween.EaseType.linear));
			GameManager.Instance.MiniGameComp = false;
		} else {
            DMAD.Instance.LogEvent("Scene_10");
            if (DMAD.Instance.ShowInterstitial("10"))
            {
                Loading.SetActive(true);
            }
        }

    }

    public void BackButton()
    {
        // Loads whichever scene sits one build index below this one, so it relies on build order.
        Application.LoadLevel(Application.loadedLevel-1);
    }

	
	// Update is called once per frame

	void Update ()
	{
		

	}


    public void NextButton()
    {
        PanelNip.SetActive(true);
        PanelSuit.SetActive(false);
         next.SetActive(false);
    }

		

    public void AllDone(){
		StarParticles.SetActive (false);
	}


	/// <summary>
	/// Clearing all five children first makes the choice exclusive: picking suit 0 after suit 3
	/// hides child 3 and shows child 0. BabySuit needs at least five children or GetChild throws.
	/// Suit1 to Suit4 differ only in the child index and the BabyNo value.
	/// </summary>
	public void Suit0(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1);
        // Records the chosen index, which matches the child shown below, in the shared
        // GameManager.
        GameManager.Instance.BabyNo = 0;
		for (int i = 0; i < 5; i++) {
           BabySuit.transform.GetChild(i).gameObject.SetActive(false); 
                  }
        BabySuit.transform.GetChild(0).gameObject.SetActive(true);
        // Hides the plain baby, Baby2 and the bandage so only the dressed child shows, then
        // reveals the next button.
        baby.SetActive(false);
        Baby2.SetActive(false);
        next.SetActive(true);
        Bandage.SetActive(false);


	}

	public void Suit1(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1);
        GameManager.Instance.BabyNo = 1;
		for (int i = 0; i < 5; i++) {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false); 
        }
        BabySuit.transform.GetChild(1).gameObject.SetActive(true);
        baby.SetActive(false);
        Baby2.SetActive(false);
        next.SetActive(true);
        Bandage.SetActive(false);
    }

	public void Suit2(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1);
        GameManager.Instance.BabyNo = 2;
		for (int i = 0; i < 5; i++) {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false); 
        }
        BabySuit.transform.GetChild(2).gameObject.SetActive(true);
        baby.SetActive(false);
        Baby2.SetActive(false);
        next.SetActive(true);
        Bandage.SetActive(false);
    }

	public void Suit3(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1);
        GameManager.Instance.BabyNo = 3;
		for (int i = 0; i < 5; i++) {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(3).gameObject.SetActive(true);
        baby.SetActive(false);
        Baby2.SetActive(false);
        next.SetActive(true);
        Bandage.SetActive(false);
    }

	public void Suit4(){
		StarParticles.SetActive (true);
		Invoke ("AllDone", 1);
        GameManager.Instance.BabyNo = 4;
		for (int i = 0; i < 5; i++) {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false); 
        }
        BabySuit.transform.GetChild(4).gameObject.SetActive(true);
        baby.SetActive(false);
        Baby2.SetActive(false);
        next.SetActive(true);
        Bandage.SetActive(false);
    }

    /// <summary>
    /// Works like the suit pickers on children 5–9, so a nip choice never disturbs the suit shown
    /// among 0–4; BabySuit needs at least ten children. Nip1 shows child 5 and Nip5 shows child 9,
    /// and none of these writes to GameManager.
    /// </summary>
    public void Nip1()
    {
        StarParticles.SetActive(true);
        Invoke("AllDone", 1);
        for (int i = 5; i < 10; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(5).gameObject.SetActive(true);
        NextAfterNip.SetActive(true);
       
    }

    public void Nip2()
    {
        StarParticles.SetActive(true);
        Invoke("AllDone", 1);
        for (int i = 5; i < 10; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(6).gameObject.SetActive(true);
        NextAfterNip.SetActive(true);
    }

    public void Nip3()
    {
        StarParticles.SetActive(true);
        Invoke("AllDone", 1);
        for (int i = 5; i < 10; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(7).gameObject.SetActive(true);
        NextAfterNip.SetActive(true);
    }

    public void Nip4()
    {
        StarParticles.SetActive(true);
        Invoke("AllDone", 1);
        for (int i = 5; i < 10; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(8).gameObject.SetActive(true);
        NextAfterNip.SetActive(true);
    }

    public void Nip5()
    {
        StarParticles.SetActive(true);
        Invoke("AllDone", 1);
        for (int i = 5; i < 10; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(9).gameObject.SetActive(true);
        NextAfterNip.SetActive(true);
    }
    /// <summary>
    /// Loads the bath scene by name, so that name must be in the build settings.
    /// </summary>
    public void NextAfterNipFunc(){
        Application.LoadLevel("BabyBathScene");
    }

}
