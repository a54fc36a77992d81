// The host's scenes: what the Unity editor's scene files held, built in code. Each gets the objects
// the scripts look up or are handed, with their inspector values; art and sound are blank
// placeholders.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		// Each builder is keyed by scene name, and Load looks the name up with the dictionary
		// indexer, so loading a name never registered here throws KeyNotFoundException.
		Engine.Register(Literals.SCENE_STORY, Story);
		Engine.Register(Literals.SCENE_LOADING, Loading);
		Engine.Register(Literals.SCENE_MENU, Menu);
		Engine.Register(Literals.SCENE_MAP, Map);
		Engine.Register(Literals.SCENE_GAMEPLAY, Gameplay);
	}

	/// <summary>
	/// An object at a world position, under a parent.
	/// </summary>
	static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged", float z = 0)
	{
		GameObject go = new GameObject(name) { tag = tag };
		// Position is set before parenting, and the parent setter keeps the world position, so x,
		// y and z are world coordinates even under a parent. For example, a child made at y 0.5
		// under a parent at y 0 gets local y 0.5.
		go.transform.position = new Vector3(x, y, z);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Art(string name, float x, float y, GameObject parent = null, float z = 0, float alpha = 1)
	{
		GameObject go = Make(name, x, y, parent, "Untagged", z);
		// An alpha below 1 starts the art faded; Story3 builds its background and villain at 0.
		go.AddComponent<SpriteRenderer>().material.color.a = alpha;
		return go;
	}

	static GameObject Hidden(GameObject go)
	{
		// During a build, SetActive only clears the flag, and Load wakes only active objects.
		// Awake and OnEnable of a hidden object therefore wait until it is activated.
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// A collider tagged Button whose tap starts the EventListner coroutine named method.
	/// </summary>
	static GameObject Tappable(string name, string method, float x, float y, GameObject parent = null, float z = -1)
	{
		// The default z of -1 puts buttons in front of art at z 0, so a raycast along +z from the
		// camera reaches the button first. The pressed texture is named after the button.
		GameObject go = Art(name, x, y, parent, z);
		go.tag = Literals.TAG_BUTTON;
		go.AddComponent<BoxCollider>();
		go.AddComponent<Button>().methodName = method;
		go.GetComponent<Button>().texturePressed = new Texture { name = name + "Pressed" };
		return go;
	}

	static TextMesh Text(string name, float x, float y, GameObject parent = null)
	{
		return Make(name, x, y, parent).AddComponent<TextMesh>();
	}

	static AudioSource Music(string name, GameObject parent = null)
	{
		AudioSource source = Make(name, 0, 0, parent).AddComponent<AudioSource>();
		source.clip = new AudioClip { name = name };
		return source;
	}

	static GameObject MainCamera()
	{
		// Camera.main finds a camera only by this tag, and only while it is active and enabled.
		GameObject cam = Make("Main Camera", 0, 0, null, "MainCamera", -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		return cam;
	}

	/// <summary>
	/// The EventListner with its SoundManager, as every scene has them.
	/// </summary>
	static EventListner Listener(Action<SoundManager> music)
	{
		GameObject go = Make("EventListner", 0, 0, null, Literals.TAG_EVENTLISTNER);
		EventListner listener = go.AddComponent<EventListner>();
		listener.soundMananger = Make("SoundManager", 0, 0).AddComponent<SoundManager>();
		// The callback runs on the new SoundManager before the sprites are set, so each scene
		// fills in its own music fields.
		music(listener.soundMananger);
		listener.spriteMusicOn = new Sprite { name = "MusicOn" };
		listener.spriteMusicOff = new Sprite { name = "MusicOff" };
		return listener;
	}

	static void Story()
	{
		MainCamera();
		Listener(s => s.asStory = Music("StoryMusic"));
		Tappable("SkipStory", "SkipStory", 7.5f, -4.3f);
		TweenStories stories = Make("Stories", 0, 0).AddComponent<TweenStories>();
		stories.goTint = Art("Tint", 0, 0, null, -5);
		stories.waitTimer1 = 4;
		stories.waitTimer2 = 8;
		stories.waitTimer3 = 3;
		stories.goStoriesText = new GameObject[5];
		// All five captions are created first. The loop below then hides captions 2 to 5 and gives
		// them text, leaving the first active with no text set here.
		for (int i = 0; i < 5; i++)
			stories.goStoriesText[i] = Make("Caption" + (i + 1), 0, -4).AddComponent<TextMesh>().gameObject;
		for (int i = 1; i < 5; i++)
		{
			stories.goStoriesText[i].SetActive(false);
			stories.goStoriesText[i].GetComponent<TextMesh>().text = "Caption " + (i + 1);
		}

		GameObject story1 = Make("Story1", 0, 0);
		TweenStory1 tween1 = story1.AddComponent<TweenStory1>();
		tween1.goParts = new GameObject[5];
		for (int i = 0; i < 5; i++)
			tween1.goParts[i] = Art("Story1Part" + (i + 1), i * 3 - 6, -10, story1);

		// Only the first story part starts active; the other three are hidden, so they are not
		// woken when the scene loads.
		GameObject story2 = Hidden(Make("Story2", 0, 0));
		TweenStory2 tween2 = story2.AddComponent<TweenStory2>();
		tween2.goYag = Art("Yag", -20, -2, story2);
		tween2.goWallIn = Art("WallIn", 0, -20, story2);
		tween2.goWallOut = Art("WallOut", 0, 0, story2);
		tween2.goWallIn.transform.localScale = tween2.goWallOut.transform.localScale = new Vector3(9.1f, 5.12f, 1);
		tween2.timerYag = tween2.timerWallIn = tween2.timerWallOut = tween2.waitTimer = 1;

		GameObject story3 = Hidden(Make("Story3", 0, 0));
		TweenStory3 tween3 = story3.AddComponent<TweenStory3>();
		tween3.goBg = Art("Story3Bg", 0, 0, story3, 0, 0);
		tween3.goEvil = Art("Evil", 0, 0, story3, -1, 0);
		tween3.goParti = Make("Particles", 0, 0, story3);

		GameObject story4 = Hidden(Make("Story4", 0, 0));
		TweenStory4 tween4 = story4.AddComponent<TweenStory4>();
		tween4.goBg = Art("Story4Bg", 0, 0, story4, 0, 0);
		tween4.goLand = Art("Land", 0, -20, story4, -1);
		tween4.goHorse = Art("Horse", -20, -2, story4, -2);
		stories.goStories = new[] { story1, story2, story3, story4 };
	}

	static void Loading()
	{
		MainCamera();
		Make("Loading", 0, 0).AddComponent<Loading>();
		SpriteAnim sheet = Art("LoadingSheet", 0, 0).AddComponent<SpriteAnim>();
		// 4 columns × 2 rows gives the 8 frames, played at 12 per second.
		sheet.columnSize = 4;
		sheet.rowSize = 2;
		sheet.totalFrames = 8;
		sheet.framesPerSecond = 12;
	}

	static void Map()
	{
		MainCamera();
		Listener(s => s.asMenu = Music("MenuMusic"));
		Tappable("MapBack", "MapBack", -7.5f, 4.3f);
	}
}
