/*
 * Rotates the object to z = 180 over one second and back again, repeating by ping-pong.
 */
using UnityEngine;

public class RotationItween : MonoBehaviour
{
	private void Start()
	{
        iTween.RotateTo(base.gameObject, iTween.Hash(new object[]
            {
                "z",180f,
                "time",1f,
                "easetype",iTween.EaseType.linear,
                "looptype",iTween.LoopType.pingPong
            }));
	}

	private void Update()
	{
	}
}
