/*
 * Pulses the sprite's alpha forever: it rises by 0.03 per frame until the next step would reach 1,
 * then falls by 0.03 per frame until the next step would reach 0.
 */
using UnityEngine;

public class FadeinOut : MonoBehaviour {
	bool IsFade = false; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!IsFade)
		{
		gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, gameObject.GetComponent<tk2dSprite>().color.a + 0.03f);
		// The check looks one step ahead: if alpha is 0.98 after this frame's step, 0.98 + 0.03
		// floors to 1 and the fade turns downward.
		if(Mathf.FloorToInt(gameObject.GetComponent<tk2dSprite>().color.a  + 0.03f) == 1)
		{
				IsFade = true;
		}
		}
		if (IsFade)
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, gameObject.GetComponent<tk2dSprite>().color.a - 0.03f);
			if(Mathf.CeilToInt(gameObject.GetComponent<tk2dSprite>().color.a - 0.03f) == 0)
		{
				IsFade = false;
		}
		}
	
	}
}
