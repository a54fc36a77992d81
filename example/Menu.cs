/*
 * Builds the menu scene. It makes a second store camera with a scroll area on its own layer, the
 * event listener with menu music, and the listener's quit and pause prefabs. Three panels follow:
 * the main menu with its button carousel and share bar, the rider chooser, and the store with its
 * item list and hidden detail views. PausePrefab builds the pause dialog that both this scene and
 * the gameplay scene hand to their listener.
 */
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The panels sit off screen as the menu scripts expect: the main panel is on screen at y -20,
	/// the rider panel at y 0, the store at x 0.
	/// </summary>
	static void Menu()
	{
		MainCamera();
		GameObject storeCam = Make("Store Camera", 0, 0, null, Literals.TAG_STORE_CAMERA, -10);
		storeCam.AddComponent<Camera>();
		storeCam.AddComponent<StoreCamSize>();
		GameObject scroll = Make("StoreScroll", 0, 0, storeCam, Literals.TAG_STORE_SCROLL, 5);
		scroll.AddComponent<BoxCollider>().size = new Vector3(18, 10, 1);
		scroll.layer = 8;

		EventListner listener = Listener(s => s.asMenu = Music("MenuMusic"));
		listener.camStore = storeCam;
		// The scroll area is on layer 8, so the mask is 1 << 8 = 256. Physics.Raycast only tests
		// colliders whose layer bit is set in the mask.
		listener.scrollLayer = 1 << scroll.layer;
		GameObject quit = Make("Quit", 0, 0);
		quit.AddComponent<TweenQuit>();
		Tappable("Yes", "Yes", -2, -1, quit);
		Tappable("No", "No", 2, -1, quit);
		listener.goQuit = Engine.Prefab(quit);
		listener.goPause = PausePrefab();
		Art("_parentBg", 0, 0, null, 5);
		Art("MenuBGLightning", 0, 0, null, 4);

		GameObject menu = Make("MenuPanel", 0, -20, null, Literals.TAG_MENU);
		menu.AddComponent<TweenMenus>();
		MenuManager manager = Make("MenuManager", 0, 0).AddComponent<MenuManager>();
		manager.goTint = Art("Tint", 0, 0, null, -5);
		manager.goName = Art("GameName", 0, 10, menu);
		manager.goRiderRun = Art("RiderRun", -5, -2, menu);
		manager.goRiderIdle = Hidden(Art("RiderIdle", -5, -2, menu));

		TweenMenuButtons carousel = Make("MenuButtons", 0, 0, menu).AddComponent<TweenMenuButtons>();
		// Five buttons, all starting at y -12. Each of the four arrays below has five entries, one
		// per carousel slot, and the middle slot (index 2) is the largest, the lowest and fully
		// opaque.
		carousel.goButtons = new[] { "Story", "Map", "Play", "Store", "Rider" }.Select(n => Tappable(n, n, 0, -12, carousel.gameObject)).ToArray();
		carousel.scaleX = carousel.scaleY = new[] { 0.6f, 0.8f, 1.2f, 0.8f, 0.6f };
		carousel.posY = new[] { 3f, 1.6f, 0f, -1.6f, -3f };
		carousel.alpha = new[] { 0.3f, 0.6f, 1f, 0.6f, 0.3f };
		carousel.goUp = Tappable("UpMenu", "UpMenu", 0, 12, menu);
		carousel.goDown = Tappable("DownMenu", "DownMenu", 0, -12, menu);

		TweenShareButtons share = Make("ShareBar", 0, -10, menu).AddComponent<TweenShareButtons>();
		share.goShare = Tappable("Share", "Share", -8, -14.3f, share.gameObject, -2);
		// The four share buttons are children of the menu panel, not of the share bar, and start
		// fully transparent. posY and speed hold one value per button in the same order.
		share.goButtons = new[] { "Twitter", "Facebook", "GooglePlus", "Leaderboard" }.Select(n => Tappable(n, n, -8, -14.3f, menu)).ToArray();
		foreach (GameObject b in share.goButtons)
			b.renderer.material.color.a = 0;
		share.posY = new[] { -2.8f, -1.3f, 0.2f, 1.7f };
		share.speed = new[] { 0.2f, 0.3f, 0.4f, 0.5f };
		share.goMusic = Tappable("9ButtonMusic", "Music", 8, -10, menu);

		GameObject riderPanel = Make("RiderPanel", 0, -20, null, Literals.TAG_RIDER);
		riderPanel.AddComponent<TweenMenus>();
		GameObject riders = Make("Riders", 0, -20, riderPanel);
		BuyRider buy = riders.AddComponent<BuyRider>();
		TweenRiders tweenRiders = riders.AddComponent<TweenRiders>();
		GameObject rider1 = Art("Rider_Idle_1", 0, -20, riderPanel, 1), rider2 = Art("Rider_Idle_2", 4, -20, riderPanel, 2), rider3 = Art("Rider_Idle_3", -4, -20, riderPanel, 2);
		// Riders are listed left to right to line up with posX: rider3 at x -4, rider1 at 0,
		// rider2 at 4. Their z values of 2, 1 and 2 match posZ.
		tweenRiders.goRiders = new[] { rider3, rider1, rider2 };
		tweenRiders.posX = new[] { -4f, 0f, 4f };
		tweenRiders.posZ = new[] { 2f, 1f, 2f };
		tweenRiders.scale = new[] { 0.7f, 1f, 0.7f };
		tweenRiders.alpha = new[] { 0.5f, 1f, 0.5f };
		// Only riders 2 and 3 get a lock, a coin and a price, which is why goCoin holds null in
		// rider 1's middle slot.
		buy.goLock2 = Art("Lock2", 4, -20, rider2, 1.5f);
		buy.goLock3 = Art("Lock3", -4, -20, rider3, 1.5f);
		buy.goCoin2 = Art("Coin2", 0, -22, riderPanel, 0.5f);
		buy.goCoin3 = Art("Coin3", 0, -22, riderPanel, 0.5f);
		tweenRiders.goCoin = new[] { buy.goCoin2, null, buy.goCoin3 };
		buy.tmTotalCoins = Text("TotalCoins", 6, -16, riderPanel);
		buy.tmRiderCoins2 = Text("PriceRider2", 4, -22.5f, rider2);
		buy.tmRiderCoins3 = Text("PriceRider3", -4, -22.5f, rider3);
		Tappable(Literals.NAME_BUTTON_LEFT_RIDER, "LeftRider", -7, -20, riderPanel);
		Tappable(Literals.NAME_BUTTON_RIGHT_RIDER, "RightRider", 7, -20, riderPanel);
		Tappable("EquipRider", "EquipRider", 0, -24, riderPanel);
		Tappable("Riderback", "Riderback", -7.5f, -15.7f, riderPanel);

		GameObject store = Make("StorePanel", -40, 0, null, Literals.TAG_STORE);
		store.AddComponent<TweenMenus>();
		GameObject top = Make("StoreTop", -40, 5, store);
		top.AddComponent<TweenStoreTop>();
		Tappable("Storeback", "Storeback", -47.5f, 9.3f, top);
		GameObject list = Make("StoreItems", -40, 0, store, Literals.TAG_STORE_ITEM);
		TweenStoreItems items = list.AddComponent<TweenStoreItems>();
		string[] names = { "Mana", "Health", "Protection", "Eye", "Time" };
		// Items stack 2 apart downward from y 2: 2, 0, -2, -4, -6.
		for (int i = 0; i < names.Length; i++)
			Tappable("Store" + names[i], "Store" + names[i], -40, 2 - 2 * i, list);
		GameObject detail = Make("StoreDetail", -28, 0, list);
		items.goDetailBG = Hidden(Art("DetailBG", -28, 0, detail, 1));
		// The icon, name and text arrays follow the order of names, so index i is the same item in
		// each. Every detail object starts hidden and is not woken at load.
		items.goIcons = names.Select(n => Hidden(Art(n + "Icon", -31, 1, detail))).ToArray();
		items.goNames = names.Select(n => Hidden(Text(n + "Name", -28, 3, detail).gameObject)).ToArray();
		items.goText = names.Select(n => Hidden(Text(n + "Text", -28, 0, detail).gameObject)).ToArray();
		items.goBuy = new[] { Hidden(Art("BuyCoins", -28, -3, detail)), Hidden(Art("BuyPack", -28, -3, detail)) };
		foreach (int i in Enumerable.Range(0, names.Length))
		{
			items.goNames[i].GetComponent<TextMesh>().text = names[i];
			items.goText[i].GetComponent<TextMesh>().text = "About " + names[i];
		}
	}

	/// <summary>
	/// The pause dialog that EventListner instantiates, with its Resume button.
	/// </summary>
	static GameObject PausePrefab()
	{
		// Resume is created under the dialog before Engine.Prefab, which takes only the tree as it
		// stands. Each call builds a fresh dialog, so each scene that calls it gets its own
		// prefab.
		GameObject pause = Make("Pause", 0, 0);
		pause.AddComponent<TweenPause>();
		Tappable("Resume", "Resume", 0, -1, pause);
		return Engine.Prefab(pause);
	}
}
