/*
 * Grows the first child's x scale to 1 over three seconds, then deactivates this whole object.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        iTween.ScaleTo(base.gameObject.transform.GetChild(0).gameObject, iTween.Hash(new object[]
            {
                "x",1,
                "time",3f,
                "easetype",iTween.EaseType.linear,
                "oncompletetarget",base.gameObject,
                "oncomplete","SetLoadingFalse"
            }));
	}

    /// <summary>
    /// Called by name from the tween's oncomplete, so renaming it breaks that callback.
    /// </summary>
    public void SetLoadingFalse()
    {
        base.gameObject.SetActive(false);
    }
}
