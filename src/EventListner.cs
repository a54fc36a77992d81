/*
 * Routes taps, keys and menu, store and rider navigation to handlers. On a press, a raycast from
 * the main camera finds a collider tagged as a button and reads its method name, and CallEvent
 * starts the private coroutine with that name, so each handler is an IEnumerator. Awake reads the
 * music preference, signs in to Play Games, caches the tween components and sets gameState from
 * the loaded scene. gameState then decides whether the store list scrolls and whether a tap is
 * dispatched at once or only after release. Pause and quit dialogs are created on demand, and
 * flags stop duplicates.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;


public class EventListner : MonoBehaviour
{

	TweenMenuButtons tweenMenuButtons;
	TweenShareButtons tweenShareButtons;
	TweenRiders tweenRiders;
	TweenStoreItems tweenStoreItems;

	public GameObject goQuit;
	public GameObject goPause;

	/// <summary>
	/// True means sound is on; the "Music" preference stores the inverse, where 0 means on and 1
	/// means off.
	/// </summary>
	bool isMusicPlaying;
	public Sprite spriteMusicOff;
	public Sprite spriteMusicOn;
	public SoundManager soundMananger;

	GameObject goStoreItem;

	private enum GameState
	{	
		NONE,
		MENU,
		STORE,
		RIDER,
		HELP,
		STORY,
		GAMEPLAY
	}
	
	MyPlayer player;
	/// <summary>
	/// lastPoint is the y where the current drag started on the scroll collider, and
	/// differenceScroll is the drag's offset from that point.
	/// </summary>
	float lastPoint;
	float differenceScroll;
	GameState gameState;
	/// <summary>
	/// moveTo is the y the store list eases toward after release; scrollPos is the last applied y,
	/// which CheckScrolling reads.
	/// </summary>
	float moveTo;
	float scrollPos;
	public LayerMask scrollLayer;
	public GameObject camStore;
	/// <summary>
	/// These flags stop repeated Escape presses from creating a second dialog.
	/// </summary>
	bool isQuitOnScreen;
	GameObject goQuitInstance;
	bool isPauseOnScreen;
	GameObject goPauseInstance;

	private IEnumerator Play()
	{
		// The yield only makes this a coroutine that CallEvent can start by name.
		Application.LoadLevel(Literals.SCENE_LOADING);		
		yield return null;
	}

	private IEnumerator Leaderboard()
	{
		print("leaderboard");
		// Repeats Awake's sign-in before opening the leaderboard UI; the callback only logs the
		// result.
		PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log("success is " + success);
        });

		PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");

		yield return null;
	}

	private IEnumerator Resume()
	{
		// Hides the dialog created by Pause or by Escape and clears the shared static paused flag.
		goPauseInstance.GetComponent<TweenPause>().Hide();
		isPauseOnScreen = false;
		Literals.boolPaused = false;

		yield return null;
	}

	private IEnumerator Pause()
	{
		// The dialog opens only in the gameplay scene and only once, at the same fixed position
		// the Escape path in UserInput uses.
		if(Application.loadedLevelName == Literals.SCENE_GAMEPLAY && !isPauseOnScreen)
		{
			goPauseInstance = Instantiate(goPause, new Vector3(0, 20, -8), goPause.transform.rotation) as GameObject;
			isPauseOnScreen = true;
			Literals.boolPaused = true;
		}
		yield return null;
	}

	private IEnumerator SkipStory()
	{
		Application.LoadLevel(Literals.SCENE_MENU);
		yield return null;
	}

	private IEnumerator Help()
	{
		yield return null;
	}

	private IEnumerator Music()
	{
		SetMusic(0);
		yield return null;
	}

	/// <summary>
	/// who 0 is a button press that flips the state and saves it; who 1 applies the loaded state
	/// without saving. Both switch the main camera's AudioListener along with the SoundManager, and
	/// they swap the sprite only if an object named "9ButtonMusic" exists.
	/// </summary>
	private void SetMusic(int who)
	{
		GameObject goMusic = GameObject.Find("9ButtonMusic");
		switch(who)
		{
		case 0: //button click
			
			if(isMusicPlaying) //check if music is playing
			{
				soundMananger.Off();
				Camera.main.GetComponent<AudioListener>().enabled = false;
				// A stored 1 means muted; Awake reads a missing key as 0, so sound starts on.
				PlayerPrefs.SetInt("Music", 1);
				isMusicPlaying = false;
				if(goMusic != null)
				{
					goMusic.GetComponent<SpriteRenderer>().sprite = spriteMusicOff;
				}

			}
			else
			{
				soundMananger.On();
				Camera.main.GetComponent<AudioListener>().enabled = true;
				PlayerPrefs.SetInt("Music", 0);
				isMusicPlaying = true;

				if(goMusic != null)
				{
					goMusic.GetComponent<SpriteRenderer>().sprite = spriteMusicOn;
				}
			}
			break;
			
		case 1: //game load
			if(isMusicPlaying) //check if music is playing, dont change music
			{
				soundMananger.On();
				Camera.main.GetComponent<AudioListener>().enabled = true;
				
				if(goMusic != null)
				{
					goMusic.GetComponent<SpriteRenderer>().sprite = spriteMusicOn;
				}
			}
			else
			{
				soundMananger.Off();
				Camera.main.GetComponent<AudioListener>().enabled = false;
				if(goMusic != null)
				{
					goMusic.GetComponent<SpriteRenderer>().sprite = spriteMusicOff;
				}
			}
			break;	
		}
	}

	private IEnumerator Story()
	{
		Application.LoadLevel(Literals.SCENE_STORY);		
		yield return null;
	}

	private IEnumerator Map()
	{
		Application.LoadLevel(Literals.SCENE_MAP);		
		yield return null;
	}

	private IEnumerator UpMenu()
	{
		tweenMenuButtons.MoveUp();
		yield return null;
	}

	private IEnumerator DownMenu()
	{
		tweenMenuButtons.MoveDown();
		yield return null;
	}

	private IEnumerator Share()
	{
		tweenShareButtons.Move();
		yield return null;
	}

	private IEnumerator Restart()
	{
		// Reloads the current scene by its own name.
		Application.LoadLevel(Application.loadedLevelName);
		yield return null;
	}

	private IEnumerator MenuScene()
	{
		Application.LoadLevel(Literals.SCENE_MENU);
		yield return null;
	}

	private IEnumerator Yes()
	{
		Application.Quit();
		yield return null;
	}

	private IEnumerator No()
	{
		// Clearing the flag lets Escape open the quit dialog again.
		goQuitInstance.GetComponent<TweenQuit>().Hide();
		isQuitOnScreen = false;
		yield return null;
	}

	private IEnumerator MapBack()
	{
		Application.LoadLevel(Literals.SCENE_MENU);
		yield return null;
	}

	private IEnumerator FBShare()
	{
		yield return null;
	}

	private IEnumerator Storeback()
	{
		// Back works in two levels: if the item list is showing, it returns to the menu; otherwise
		// one of the store item handlers moved the list off, and back first restores it.
		if(tweenStoreItems.isOnScreen)
		{
			TweenMenus.MoveStoreOutOfScreen();
			TweenMenus.MoveMenuOnScreen();
			gameState = GameState.MENU;
		}
		else
		{
			tweenStoreItems.MoveOnScreen();
		}
		yield return null;
	}

	private IEnumerator Store()
	{
		TweenMenus.MoveMenuOutOfScreen();
		TweenMenus.MoveStoreOnScreen();
		gameState = GameState.STORE;
		yield return null;
	}

	private IEnumerator StoreMana()
	{
		// The store handlers pass indices 0 to 4 in this order: mana, health, protection, eye,
		// time.
		tweenStoreItems.MoveOffScreen(0);
		yield return null;
	}

	private IEnumerator StoreHealth()
	{
		tweenStoreItems.MoveOffScreen(1);
		yield return null;
	}

	private IEnumerator StoreProtection()
	{
		tweenStoreItems.MoveOffScreen(2);
		yield return null;
	}

	private IEnumerator StoreEye()
	{
		tweenStoreItems.MoveOffScreen(3);
		yield return null;
	}

	private IEnumerator StoreTime()
	{
		tweenStoreItems.MoveOffScreen(4);
		yield return null;
	}

	private IEnumerator Rider()
	{
		TweenMenus.MoveMenuOutOfScreen();
		TweenMenus.MoveRiderOnScreen();
		gameState = GameState.RIDER;
		yield return null;
	}

	private IEnumerator Riderback()
	{
		TweenMenus.MoveRiderOutOfScreen();
		TweenMenus.MoveMenuOnScreen();
		gameState = GameState.MENU;
		yield return null;
	}

	private IEnumerator RightRider()
	{
		tweenRiders.MoveRight();
		yield return null;
	}

	private IEnumerator LeftRider()
	{
		tweenRiders.MoveLeft();
		yield return null;
	}

	private IEnumerator EquipRider()
	{
		// Returns to the menu only when GetRiderToEquip reports true.
		if(tweenRiders.GetRiderToEquip())
		{
			StartCoroutine(Riderback());
		}
		yield return null;
	}

	private IEnumerator Twitter()
	{
		// Each social link opens only when the network is reachable; otherwise a toast shows
		// TEXT_INTERNET_PROBLEM.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("https://twitter.com/melvavel");
		}
		else
		{
			EtceteraAndroid.showToast(Literals.TEXT_INTERNET_PROBLEM, true);
		}
		yield return null;
	}

	private IEnumerator Facebook()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("https://www.facebook.com/melvavel");
		}
		else
		{
			EtceteraAndroid.showToast(Literals.TEXT_INTERNET_PROBLEM, true);
		}
		yield return null;
	}

	private IEnumerator GooglePlus()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("https://plus.google.com/000000000000000000000/about");
		}
		else
		{
			EtceteraAndroid.showToast(Literals.TEXT_INTERNET_PROBLEM, true);
		}
		yield return null;
	}

	private IEnumerator Dash()
	{
		player.Dash();
		yield return null;
	}

	private IEnumerator Jump()
	{
		player.Jump();
		yield return null;
	}

	/// <summary>
	/// Runs each frame while the store is open on the menu scene. The list's y is clamped to 0..7;
	/// during a drag larger than 0.1 it moves by part of the drag offset and records a target.
	/// After release it eases toward that target, which is clamped to the same range. At 60 fps,
	/// Time.deltaTime*5 is about 0.083, so each frame covers about 8% of the remaining distance.
	/// </summary>
	private void Scroll()
	{	
		ScrollInput();
		Vector3 pos = goStoreItem.transform.position;

		if(pos.y < 0)
		{
			pos.y = 0;
		}

		if(pos.y > 7)
		{
			pos.y = 7;
		}

		if(Mathf.Abs(differenceScroll) > 0.1f)
		{
			// With differenceScroll 2 at 60 fps, y advances about 0.05*2 = 0.1 per frame, and
			// moveTo becomes the new y plus 2, so the list keeps coasting after release.
			pos.y = Mathf.Lerp(pos.y, pos.y + differenceScroll, Time.deltaTime * 3);
			moveTo = pos.y + differenceScroll;
		}
		else
		{
			if(moveTo < 0)
			{
				moveTo = 0;
			}

			if(moveTo > 7)
			{
				moveTo = 7;
			}

			pos.y = Mathf.Lerp(pos.y, moveTo, Time.deltaTime * 5);
		}

		scrollPos = pos.y;

		goStoreItem.transform.position = pos;
	}

	private void Update()
	{
		UserInput();
		KeyBoardInput();

		// Scrolling happens only in the store state of the menu scene.
		if(gameState == GameState.STORE && Application.loadedLevelName == Literals.SCENE_MENU)
		{
			Scroll();
		}
	}

	private void KeyBoardInput()
	{
		// Keyboard controls for jump and dash; player is set only in the gameplay scene, so other
		// scenes skip them.
		if(player == null) return;
		if(Input.GetKeyDown(KeyCode.Space))
		{
			player.Jump();
		}

		if(Input.GetKeyDown(KeyCode.LeftControl))
		{
			player.Dash();
		}
	}

	private void Awake()
	{
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) =>
		{
			Debug.Log("success is " + success);
		});

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		tweenMenuButtons = FindObjectOfType<TweenMenuButtons>();
		tweenShareButtons = FindObjectOfType<TweenShareButtons>();
		tweenRiders = FindObjectOfType<TweenRiders>();
		tweenStoreItems = FindObjectOfType<TweenStoreItems>();

		if(PlayerPrefs.GetInt("Music", 0) == 0)
		{
			isMusicPlaying = true;
		}
		else
		{
			isMusicPlaying = false;
		}

		// Applies the loaded preference without writing it back.
		SetMusic(1);

		//initial game state
		if(Application.loadedLevelName == Literals.SCENE_MENU)
		{
			gameState = GameState.MENU;
			goStoreItem = GameObject.FindGameObjectWithTag(Literals.TAG_STORE_ITEM);
		}

		if(Application.loadedLevelName == Literals.SCENE_GAMEPLAY)
		{
			gameState = GameState.GAMEPLAY;
			// Requires an object tagged Player with a MyPlayer component in the gameplay scene.
			player = GameObject.FindGameObjectWithTag(Literals.TAG_PLAYER).GetComponent<MyPlayer>();
		}
	}

	public void CallEvent(string methodName)
	{
		// StartCoroutine with a string looks up a coroutine on this component by exact name, so a
		// button's methodName must match one of these IEnumerator handlers, including case.
		StartCoroutine(methodName);
	}

	private void ScrollInput()
	{
		if (Input.GetMouseButton(0))
        {
			// Only drags that hit the scroll layer through the store camera count.
			Ray ray = camStore.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast (ray, out hit, Mathf.Infinity, scrollLayer))
			{
				differenceScroll = hit.point.y - lastPoint;
			}
        }

		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = camStore.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast (ray, out hit, Mathf.Infinity, scrollLayer))
			{
				lastPoint = hit.point.y;

				if(differenceScroll == lastPoint)
				{
					differenceScroll = 0;
				}
			}
		}

		// Release ends the drag and checks whether the press was really a tap.
		if(Input.GetMouseButtonUp(0))
		{
			lastPoint = 0;
			differenceScroll = 0;
			StartCoroutine(CheckScrolling());
		}
	}

	/// <summary>
	/// Compares scrollPos now with its value 0.05 s later. If the list moved less than 0.1, the
	/// release counts as a tap and is dispatched. Store buttons are pressed this way, because
	/// UserInput does not dispatch presses in the store state.
	/// </summary>
	private IEnumerator CheckScrolling() //For same input when scrolling is too small
	{
		float pos1 = scrollPos;
		yield return new WaitForSeconds(0.05f);

		if(Mathf.Abs(pos1 - scrollPos) < 0.1f)
		{
			SameInputFxn();
		}
	}

	private void UserInput()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Application.loadedLevelName == Literals.SCENE_MENU && !isQuitOnScreen)
			{
				goQuitInstance = Instantiate(goQuit, new Vector3(0, 20, -8), goQuit.transform.rotation) as GameObject;
				isQuitOnScreen = true;
			}
			else if(Application.loadedLevelName == Literals.SCENE_GAMEPLAY && !isPauseOnScreen)
			{
				goPauseInstance = Instantiate(goPause, new Vector3(0, 20, -8), goPause.transform.rotation) as GameObject;
				isPauseOnScreen = true;
				Literals.boolPaused = true;
			}
		}
		
		// Any button under the press changes texture in every state, even when dispatch below is
		// deferred.
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.tag == Literals.TAG_BUTTON)
				{
					hit.collider.GetComponent<Button>().ChangeTexture();
				}
			}
		}

		// In the menu's store state, dispatch waits for CheckScrolling, so dragging the list does
		// not press buttons.
		if(Input.GetMouseButtonDown(0))
		{
			if(Application.loadedLevelName == Literals.SCENE_MENU)
			{
				if(gameState == GameState.STORE)
				{
					return;
				}
			}
			SameInputFxn();
		}
	}

	private void SameInputFxn()
	{
		// Uses the mouse position at call time, which is the release point when called from
		// CheckScrolling. Hits that are not buttons are ignored, and an empty method name only
		// logs.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if(Physics.Raycast(ray, out hit))
		{
			if(hit.collider.tag == Literals.TAG_BUTTON)
			{
				string methodName = hit.collider.GetComponent<Button>().methodName;
				
				print(methodName);
				
				if(methodName != string.Empty)
				{
					CallEvent(methodName);
				}
				else
				{
					Debug.Log("Please assign methodname to button!");
				}
			}
		}
	}
}
