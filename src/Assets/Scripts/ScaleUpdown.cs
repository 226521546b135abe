using UnityEngine;

public class ScaleUpdown : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Scales x and y toward 0.8 and back every 0.5 s, without end.
		iTween.ScaleTo(gameObject, iTween.Hash("x",0.8f, "y",0.8, "time",0.5f, "easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
