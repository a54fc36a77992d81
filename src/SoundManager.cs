/*
 * Turns the current scene's music sources on or off by comparing the loaded scene name with the
 * Literals scene constants. In gameplay, Update also disables asGame2 while Literals.boolPaused is
 * set, and re-enables it on resume only when the Music preference allows it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource asStory, asMenu, asGame1, asGame2, asGame3;

	public void Off ()
	{
		if (Application.loadedLevelName == Literals.SCENE_STORY) {
			asStory.enabled = false;
		}
		if (Application.loadedLevelName == Literals.SCENE_MENU) {
			asMenu.enabled = false;
		}
		if (Application.loadedLevelName == Literals.SCENE_GAMEPLAY) {
			asGame1.enabled = false;
			asGame2.enabled = false;
			asGame3.enabled = false;
		}
	}

	public void On ()
	{
		if (Application.loadedLevelName == Literals.SCENE_STORY) {
			asStory.enabled = true;
		}
		if (Application.loadedLevelName == Literals.SCENE_MENU) {
			asMenu.enabled = true;
		}
		if (Application.loadedLevelName == Literals.SCENE_GAMEPLAY) {
			asGame1.enabled = true;
			asGame2.enabled = true;
			asGame3.enabled = true;
		}
	}

	void Update ()
	{
		if (Application.loadedLevelName == Literals.SCENE_GAMEPLAY) {
			// Each branch acts only when the source's state differs from the wanted one, so it
			// does not toggle every frame.
			if (Literals.boolPaused && asGame2.enabled) {
				asGame2.enabled = false;
			} else if (!Literals.boolPaused && !asGame2.enabled) {
				// A Music value of 0, which is also the default when unset, means music on. Any
				// other value keeps the source disabled.
				int music = PlayerPrefs.GetInt ("Music", 0);
				if (music == 0) {
					asGame2.enabled = true;
				} else {
					asGame2.enabled = false;
				}
			}
		}
	}
}
