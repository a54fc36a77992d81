/*
 * Holds static scene names, tags, object names, scroll speeds and two shared flags used across
 * scripts; EventListner takes its scene names and tags from here and sets boolPaused.
 */
using UnityEngine;

public class Literals 
{
	/// <summary>
	/// Static fields keep their values across scene loads, and nothing in this class resets them.
	/// </summary>
	public static bool boolGameOver;
	public static bool boolPaused;

	#region SceneName
	/// <summary>
	/// These must match scene names in the build for Application.LoadLevel to find them.
	/// </summary>
	public static string SCENE_MENU = "Menu";
	public static string SCENE_STORY = "Story";
	public static string SCENE_MAP = "Map";
	public static string SCENE_GAMEPLAY = "Gameplay";
	public static string SCENE_LOADING = "Loading";
	#endregion
	#region Tags
	/// <summary>
	/// Each tag must exist in the project's tag list for FindGameObjectWithTag and the tag
	/// comparisons to match.
	/// </summary>
	public static string TAG_PLAYER = "Player";
	public static string TAG_BUTTON = "Button";
	public static string TAG_EVENTLISTNER = "EventListner";
	public static string TAG_RIDER = "Rider";
	public static string TAG_MENU = "Menu";
	public static string TAG_STORE = "Store";
	public static string TAG_STORE_CAMERA = "StoreCamera";
	public static string TAG_STORE_ITEM = "StoreItem";
	public static string TAG_STORE_SCROLL = "StoreScrollCollider";
	public static string TAG_SPEEDMANAGER = "SpeedManager";
	public static string TAG_GROUND = "Ground";
	public static string TAG_OBSTACLE = "Obstacle";
	public static string TAG_CREATURE = "Creature";
	#endregion
	#region NAMES
	public static string NAME_BUTTON_PARENT = "_parentButton";
	public static string NAME_SHADER_DRATEVEX_DIFFUSE = "Dratevex/Diffuse";
	public static string NAME_SHADER_DRATEVEX_TRANSPARENT_DIFFUSE = "Dratevex/TransparentDiffuse";
	public static string NAME_BUTTON_LEFT_RIDER = "10ButtonLeftRider";
	public static string NAME_BUTTON_RIGHT_RIDER = "11ButtonRightRider";
	/// <summary>
	/// Unity adds "(Clone)" to the names of instantiated objects, so these names match spawned
	/// instances rather than the prefabs.
	/// </summary>
	public static string NAME_OBSTACLE_CRACK = "Crack(Clone)";
	public static string NAME_OBSTACLE_EVILPLANT = "Evil Plant(Clone)";
	public static string NAME_OBSTACLE_STONEWOOD = "Stone Wood(Clone)";
	public static string NAME_OBSTACLE_STONESAND = "Stone Sand(Clone)";
	public static string NAME_OBSTACLE_SWORDSMAN = "Swordsman(Clone)";
	public static string NAME_OBSTACLE_LAVA = "Obs On Ground 5 Lava(Clone)";
	#endregion
	#region DIR
	public static string DIR_BUTTONS = "Assets/__GameStuff/_Materials/Resources/_Buttons/";
	#endregion
	#region TEXT
	public static string TEXT_INTERNET_PROBLEM = "Internet connectivity problem!";
	#endregion
	#region SPEED
	/// <summary>
	/// Nine of these speeds share a suffix with a scroll layer name below; CREATURE and MODIFIER
	/// have no matching layer name.
	/// </summary>
	public static float SPEED_CLOUD = 2.5f;
	public static float SPEED_BG1 = 3f;
	public static float SPEED_TEMPLE = 3.5f;
	public static float SPEED_JUNGLE = 4f;
	public static float SPEED_TREE = 4.5f;
	public static float SPEED_GROUND = 5f;
	public static float SPEED_CREATURE = 8f;
	public static float SPEED_FRONT = 5.5f;
	public static float SPEED_VINES = 5.5f;
	public static float SPEED_LIGHT = 5.5f;
	public static float SPEED_MODIFIER = 7f;
	public static string SCROLL_LAYERS_NAME_CLOUD = "Cloud";
	public static string SCROLL_LAYERS_NAME_BG1 = "BG1";
	public static string SCROLL_LAYERS_NAME_TEMPLE = "Temple";
	public static string SCROLL_LAYERS_NAME_JUNGLE = "Jungle";
	public static string SCROLL_LAYERS_NAME_TREE = "Tree";
	public static string SCROLL_LAYERS_NAME_GROUND = "Ground";
	public static string SCROLL_LAYERS_NAME_FRONT = "Front";
	public static string SCROLL_LAYERS_NAME_VINES = "Vines";
	public static string SCROLL_LAYERS_NAME_LIGHT = "Light";
	#endregion

	public static float TIME_DASH = 0.35f;

	//SAVEDATA
	public static string PREF_BEST = "Best";
}
