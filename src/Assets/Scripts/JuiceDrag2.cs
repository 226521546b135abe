using UnityEngine;

/// <summary>
/// Both callbacks are empty, so adding this component changes no behaviour.
/// </summary>
public class JuiceDrag2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
