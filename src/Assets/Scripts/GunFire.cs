/*
 * Lets the player drag the gun sideways and fires on release by passing its position to the
 * MiniGame found at start. The grab offset is kept, so the gun does not jump to the pointer.
 */
using UnityEngine;

public class GunFire : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private MiniGame objScript;

    // Use this for initialization
    void Start()
    {
        objScript = FindObjectOfType(typeof(MiniGame)) as MiniGame;
    }

    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint
            (new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseUp()
    {
        objScript.firePressed(gameObject.transform.position);
    }
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // Only x follows the pointer, clamped to ±2.61; y is kept and z is forced to 0.
        transform.position = new Vector3(Mathf.Clamp(curPosition.x, -2.61f, 2.61f)
            , gameObject.transform.position.y, 0f);
    }
}
