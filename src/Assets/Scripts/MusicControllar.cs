/*
 * Keeps one music object across scene loads. On Awake it destroys the game object of every other
 * MusicControllar and marks its own as not destroyed on load.
 */
using UnityEngine;

public class MusicControllar : MonoBehaviour {

	public  static MusicControllar Instance;
	MusicControllar[] controllers;

	void Awake()
	{
		controllers = FindObjectsOfType<MusicControllar>();
		for (int i = 0; i < controllers.Length; i++) {
			if(controllers[i]!=this)
			{
				Destroy(controllers[i].gameObject);
			}
		}
		DontDestroyOnLoad(gameObject);
		
	}
	void InstantiateController()
	{
		if(Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		if(this != Instance)
		{
			Destroy(Instance.gameObject);
		}
	}
}
