/*
 * Sets the sprite's alpha to 1 at start, then lowers it by 0.007 each frame until it is no longer
 * above zero, which takes about 143 frames.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		GetComponent<tk2dSprite>().color = new Color(GetComponent<tk2dSprite>().color.r,GetComponent<tk2dSprite>().color.g,GetComponent<tk2dSprite>().color.b,1f);
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GetComponent<tk2dSprite>().color.a > 0f) {
				GetComponent<tk2dSprite>().color = new Color(GetComponent<tk2dSprite>().color.r,GetComponent<tk2dSprite>().color.g,GetComponent<tk2dSprite>().color.b,GetComponent<tk2dSprite>().color.a-0.007f);
		}
	}
}
