// Stand-in for the 2D Toolkit sprite library (tk2dSprite, tk2dButton, tk2dSpriteAnimator): only the
// members the game calls. Not 2D Toolkit's code; no art, each sprite is a blank placeholder.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public int SortingOrder;
}

/// <summary>A click on its object while it is enabled sends its message, with its value where one
/// is given, to its target object.</summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	public object value;

	void Update()
	{
		if (Engine.clicked == gameObject && targetObject != null) targetObject.SendMessage(messageName, value);
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }

	public void Play()
	{
		Playing = true;
	}
}
