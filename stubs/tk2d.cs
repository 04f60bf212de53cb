// Stand-in for 2D Toolkit (tk2d), written from its callers: a sprite's colour, a text mesh's text,
// and a button that, tapped while enabled, sends its message to its target object with the
// button's own object as argument (the tap itself comes through Engine).
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
}
