/*
 * Coordinates the menu screen transitions through static methods that other code calls without
 * holding a reference. Each instance registers its own GameObject as the rider, menu or store
 * panel according to its tag in Start. Awake finds the two background parents by name. Showing the
 * rider or store pans both background layers to x -18.2, and showing the menu pans them back to 0,
 * linearly over one second.
 */
using UnityEngine;

public class TweenMenus : MonoBehaviour {

	static GameObject goRider, goMenu, goStore;
	static iTween.EaseType staticTween;
	public iTween.EaseType transition;
	static GameObject goMenuBgParent, goMenuBgLightparent;

	void Awake ()
	{
		goMenuBgParent = GameObject.Find ("_parentBg");
		goMenuBgLightparent = GameObject.Find ("MenuBGLightning");
	}

	void Start ()
	{
		if (gameObject.tag == Literals.TAG_RIDER) {
			goRider = gameObject;
		}

		if (gameObject.tag == Literals.TAG_MENU) {
			goMenu = gameObject;
		}

		if (gameObject.tag == Literals.TAG_STORE) {
			goStore = gameObject;
		}
	}

	void Update ()
	{
		// Copies the inspector ease type into the static every frame so the static methods use it.
		// With several instances, the one updated last in a frame sets the value.
		staticTween = transition;
	}

	public static void MoveMenuOnScreen ()
	{
		iTween.MoveTo (goMenuBgParent, iTween.Hash ("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (goMenuBgLightparent, iTween.Hash ("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (goMenu, iTween.Hash ("y", -20f, "time", 1f, "easetype", staticTween));
	}
	
	public static void MoveMenuOutOfScreen ()
	{
		iTween.MoveTo (goMenu, iTween.Hash ("y", -40f, "time", 1f, "easetype", staticTween));
	}
	
	public static void MoveRiderOnScreen ()
	{
		iTween.MoveTo (goMenuBgParent, iTween.Hash ("x", -18.2f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (goMenuBgLightparent, iTween.Hash ("x", -18.2f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (goRider, iTween.Hash ("y", 0f, "time", 1.5f, "easetype", staticTween));
	}
	
	public static void MoveRiderOutOfScreen ()
	{
		iTween.MoveTo (goRider, iTween.Hash ("y", -20f, "time", 1f, "easetype", staticTween));
	}
	
	public static void MoveStoreOnScreen ()
	{
		iTween.MoveTo (goMenuBgParent, iTween.Hash ("x", -18.2f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (goMenuBgLightparent, iTween.Hash ("x", -18.2f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (goStore, iTween.Hash ("x", 0f, "time", 1f, "easetype", staticTween));
		// The store's top bar moves in step with the store panel and is moved away again in
		// MoveStoreOutOfScreen.
		TweenStoreTop.MoveTopOnScreen ();
	}

	public static void MoveStoreOutOfScreen ()
	{
		iTween.MoveTo (goStore, iTween.Hash ("x", -40f, "time", 1f, "easetype", staticTween));
		TweenStoreTop.MoveTopOffScreen ();
	}
}
