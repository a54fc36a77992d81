/*
 * Springs the object up to y 0 on start. Hide springs it down to y -20 and destroys it once that
 * tween completes.
 */
using UnityEngine;

public class TweenQuit : MonoBehaviour {

	void Start ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("y", 0f, "time", 0.5f, "easetype", "spring"));
	}

	public void Hide ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("y", -20f, "time", 0.5f, "easetype", "spring", "oncomplete", "DestroyMe"));
	}

	void DestroyMe ()
	{
		Destroy (gameObject);
	}
}
