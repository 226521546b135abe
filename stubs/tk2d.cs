// Replacement for the 2D Toolkit (tk2d) components the scripts use: a sprite's colour, scale and
// sorting order, a text mesh's text, and a button that is only switched on and off.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	/// <summary>
	/// This is a plain field. The real tk2d setter also repaints the mesh.
	/// </summary>
	public Color color = new Color(1f, 1f, 1f, 1f);
	public Vector3 scale = new Vector3(1f, 1f, 1f);
	public int SortingOrder;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dButton : MonoBehaviour { }
