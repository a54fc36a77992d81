/*
 * Moves the store's top bar to y 0 or up to y 5 through static methods. It uses the object
 * registered in Start and the ease type copied from the inspector each frame.
 */
using UnityEngine;

public class TweenStoreTop : MonoBehaviour {

	static GameObject goStoreTop;

	static iTween.EaseType staticTween;
	public iTween.EaseType transition;

	public static void MoveTopOnScreen ()
	{
		iTween.MoveTo (goStoreTop, iTween.Hash ("y", 0f, "time", 1f, "easetype", staticTween));
	}
	
	public static void MoveTopOffScreen ()
	{
		iTween.MoveTo (goStoreTop, iTween.Hash ("y", 5f, "time", 1f, "easetype", staticTween));
	}

	void Start ()
	{
		goStoreTop = gameObject;
	}

	void Update ()
	{
		staticTween = transition;
	}
}
