/*
 * Drives the menu scene through scripted taps, keys, drags and waits, then checks positions,
 * active flags, texts, the prefs file and console output. Most tests start from the Menu helper,
 * which loads the menu with the given prefs lines and waits out the intro. Two tests start a scene
 * directly: the intro test and the map Escape test. The carousel moves in one order: from Play in
 * the middle, one step up brings Store and two bring Rider, while one step down brings Map and two
 * bring Story. Prefs lines are a key, a tab and a value.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// The menu after its intro: Play in the middle slot, Story, Map above, Store, Rider below.
	/// </summary>
	void Menu(params string[] prefs)
	{
		// Writes the given key-tab-value lines as the prefs file before the scene starts, so the
		// menu reads them on load.
		Start(Literals.SCENE_MENU, prefs);
		// Four seconds cover the intro, so the buttons and the share bar have reached the places
		// the intro test checks.
		Run("wait 4");
	}

	/// <summary>
	/// Reads the prefs file afresh on each use, so asserts see whatever the scene has saved so far.
	/// </summary>
	string Prefs { get { return File.ReadAllText(PlayerPrefs.path); } }

	[Fact]
	public void IntroFadesTheTintDropsTheNameAndOpensButtonsAndShareBar()
	{
		Start(Literals.SCENE_MENU);
		// The tint starts fully opaque and reaches zero alpha by the end of the four-second wait.
		Assert.Equal(1f, Obj("Tint").renderer.material.color.a);
		Run("wait 4");
		Assert.Equal(0f, Obj("Tint").renderer.material.color.a);
		Assert.Equal(3.822f, Pos("GameName").y);
		Assert.Equal(0f, Pos("Play").y);
		Assert.Equal(1.2f, Obj("Play").transform.localScale.x);
		Assert.Equal(4.4f, Pos("UpMenu").y);
		Assert.Equal(-2.8f, Pos("Twitter").y);
		Assert.Equal(-4.3f, Pos("9ButtonMusic").y);
	}

	[Fact]
	public void CarouselRotatesAndOnlyTheMiddleButtonTakesATap()
	{
		Menu();
		// Store is not yet in the middle slot, so the tap is ignored and MenuPanel stays at its
		// rest height of -20.
		Run("tap Store");
		Assert.Equal(-20f, Pos("MenuPanel").y);
		// One step up moves Store into the middle at y 0 and pushes Play up to 1.6.
		Run("tap UpMenu", "wait 1");
		Assert.Equal(0f, Pos("Store").y);
		Assert.Equal(1.6f, Pos("Play").y);
		// Two steps down from Store pass Play and bring Map to the middle, so the arrow keys and
		// UpMenu move the same carousel.
		Run("key DownArrow", "key DownArrow", "wait 1");
		Assert.Equal(0f, Pos("Map").y);
		Run("key UpArrow", "key UpArrow", "wait 1", "tap Store", "wait 1");
		// Store is in the middle again, so this tap opens the store and StorePanel slides in to x
		// 0.
		Assert.Equal(0f, Pos("StorePanel").x);
	}

	[Fact]
	public void ShareButtonAndArrowKeysCloseAndOpenTheSocialButtons()
	{
		Menu();
		// The share bar starts open, so the first tap closes it, dropping Leaderboard to -4.3 and
		// making it fully transparent.
		Run("tap Share", "wait 1");
		Assert.Equal(-4.3f, Pos("Leaderboard").y);
		Assert.Equal(0f, Obj("Leaderboard").renderer.material.color.a);
		// RightArrow opens the bar and LeftArrow closes it, while Share toggles it like the keys
		// do.
		Run("key RightArrow", "wait 1");
		Assert.Equal(1.7f, Pos("Leaderboard").y);
		Run("key LeftArrow", "wait 1");
		Assert.Equal(-4.3f, Pos("Leaderboard").y);
		Run("tap Share", "wait 1");
		Assert.Equal(1.7f, Pos("Leaderboard").y);
	}

	[Fact]
	public void MusicButtonTurnsMusicOffStoresItAndKeepsItAfterTheMap()
	{
		Menu();
		Run("tap 9ButtonMusic");
		Assert.False(Obj("MenuMusic").GetComponent<AudioSource>().enabled);
		Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
		Assert.Equal("MusicOff", Obj("9ButtonMusic").GetComponent<SpriteRenderer>().sprite.name);
		// Off is saved as Music 1 and on as Music 0.
		Assert.Contains("Music\t1", Prefs);
		// The round trip through the map reloads the menu, which restores the off state from the
		// prefs file.
		Run("key DownArrow", "wait 1", "tap Map", "tap MapBack", "wait 4");
		Assert.False(Obj("MenuMusic").GetComponent<AudioSource>().enabled);
		Assert.Equal("MusicOff", Obj("9ButtonMusic").GetComponent<SpriteRenderer>().sprite.name);
		Run("tap 9ButtonMusic");
		Assert.True(Obj("MenuMusic").GetComponent<AudioSource>().enabled);
		Assert.Equal("MusicOn", Obj("9ButtonMusic").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("Music\t0", Prefs);
	}

	[Fact]
	public void SocialLinksOpenTheirAddressOnlyWithANetwork()
	{
		Menu();
		Run("tap Twitter", "tap Facebook", "tap GooglePlus");
		Assert.Contains("OpenURL https://twitter.com/melvavel", Output);
		Assert.Contains("OpenURL https://www.facebook.com/melvavel", Output);
		Assert.Contains("OpenURL https://plus.google.com/", Output);
		Application.internetReachability = NetworkReachability.NotReachable;
		Run("tap Twitter");
		Assert.Contains("Toast: " + Literals.TEXT_INTERNET_PROBLEM, Output);
		// Splitting on OpenURL yields one piece more than there are matches, so the count stays at
		// the three from before and the offline tap only toasts.
		Assert.Equal(3, Output.Split("OpenURL").Length - 1);
	}

	[Fact]
	public void LeaderboardSignsInAndAsksForTheBoard()
	{
		Menu();
		Run("tap Leaderboard");
		// Carriage returns are dropped so the check holds whichever line ending the output uses.
		Assert.Contains("leaderboard\n", Output.Replace("\r", ""));
		// Sign-in reports failure, yet the board is still asked for below.
		Assert.Contains("success is False", Output);
		Assert.Contains("Play Games: show leaderboard LEADERBOARD_ID_PLACEHOLDER", Output);
	}

	[Fact]
	public void EscapeShowsOneQuitDialogNoHidesItYesQuits()
	{
		Menu();
		// A second Escape while the dialog is up adds no other, so exactly one Quit clone exists.
		Run("key Escape", "key Escape", "wait 1");
		Assert.Single(Engine.objects, g => g.name == "Quit(Clone)");
		Assert.Equal(0f, Pos("Quit(Clone)").y);
		Run("tap No", "wait 1");
		Assert.Null(Obj("Quit(Clone)"));
		// No destroys the clone, and a fresh Escape opens a new dialog whose Yes sets Engine.quit.
		Run("key Escape", "wait 1", "tap Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void StoreShowsItemDetailsAndBacksOutToTheListThenTheMenu()
	{
		Menu();
		Run("key UpArrow", "wait 1", "tap Store", "wait 1.5");
		// Opening the store drops MenuPanel from -20 to -40.
		Assert.Equal(-40f, Pos("MenuPanel").y);
		Assert.Equal(0f, Pos("StoreTop").y);
		Run("tap StoreHealth", "wait 1");
		// Tapping an item slides the list to x -12 and shows its detail; the health item offers
		// BuyCoins, not BuyPack.
		Assert.Equal(-12f, Pos("StoreItems").x);
		Assert.True(Active("DetailBG") && Active("HealthIcon") && Active("HealthText") && Active("BuyCoins"));
		Assert.False(Active("BuyPack") || Active("ManaIcon"));
		// The first Storeback closes only the detail; a second one closes the store and returns
		// MenuPanel to -20.
		Run("tap Storeback", "wait 1");
		Assert.Equal(0f, Pos("StoreItems").x);
		Assert.False(Active("DetailBG"));
		Run("tap Storeback", "wait 1.5");
		Assert.Equal(-40f, Pos("StorePanel").x);
		Assert.Equal(-20f, Pos("MenuPanel").y);
	}

	[Fact]
	public void StoreListScrollsWithinZeroAndSevenAndAStillTapPressesAnItem()
	{
		Menu();
		Run("key UpArrow", "wait 1", "tap Store", "wait 1.5");
		Run("tap StoreTime");
		// StoreTime starts outside the view, so the host refuses the tap and reports it.
		Assert.Contains("not on screen: StoreTime", Output);
		// Three drags of 6 would move 18, but the list stops at 7; the three drags of -4 below
		// stop at 0, not -5.
		Run("drag StoreEye 6", "wait 1", "drag StoreTime 6", "wait 1", "drag StoreTime 6", "wait 3");
		// Compared to two decimal places, unlike the rounding Pos applies.
		Assert.Equal(7f, Pos("StoreItems").y, 2);
		Run("drag StoreEye -4", "wait 1", "drag StoreEye -4", "wait 1", "drag StoreEye -4", "wait 3");
		Assert.Equal(0f, Pos("StoreItems").y, 2);
		// One drag of 2 is checked only to land between 1 and 4; there StoreTime is on screen, and
		// a plain tap opens its detail with BuyPack.
		Run("drag StoreEye 2", "wait 3");
		Assert.InRange(Pos("StoreItems").y, 1f, 4f);
		Run("tap StoreTime", "wait 1");
		Assert.True(Active("TimeIcon") && Active("BuyPack"));
	}

	[Fact]
	public void RiderPanelShowsCoinsPricesAndTheBadgeOfALockedRiderInTheMiddle()
	{
		// With 250 coins, the panel shows the total and the prices of 5000 for rider 2 and 10000
		// for rider 3.
		Menu("coins\t250");
		Run("key UpArrow", "key UpArrow", "wait 1", "tap Rider", "wait 2");
		Assert.Equal(0f, Pos("RiderPanel").y);
		Assert.Equal("250", Text("TotalCoins"));
		Assert.Equal("5000", Text("PriceRider2"));
		Assert.Equal("10000", Text("PriceRider3"));
		// No price badge shows while rider 1 is in the middle.
		Assert.False(Active("Coin2") || Active("Coin3"));
		// The rider carousel wraps: right from rider 1 brings rider 3 forward to z 1, and two
		// lefts go from 3 to 1 to 2.
		Run("tap 11ButtonRightRider", "wait 1");
		Assert.Equal(1f, Pos("Rider_Idle_3").z);
		Assert.True(Active("Coin3") && !Active("Coin2"));
		Run("tap 10ButtonLeftRider", "tap 10ButtonLeftRider", "wait 1");
		Assert.Equal(1f, Pos("Rider_Idle_2").z);
		Assert.True(Active("Coin2") && !Active("Coin3"));
		Run("tap Riderback", "wait 1.5");
		Assert.Equal(-20f, Pos("RiderPanel").y);
		Assert.Equal(-20f, Pos("MenuPanel").y);
	}

	[Fact]
	public void EquipBuysALockedRiderWhenTheCoinsCoverItElseToasts()
	{
		// 6000 coins cover rider 2 at 5000 but not rider 3 at 10000.
		Menu("coins\t6000");
		Run("key UpArrow", "key UpArrow", "wait 1", "tap Rider", "wait 2", "tap 11ButtonRightRider", "wait 1", "tap EquipRider");
		// A failed purchase toasts, writes no Rider key and leaves the panel open.
		Assert.Contains("Toast: Don't have enough coins!", Output);
		Assert.DoesNotContain("Rider\t", Prefs);
		Assert.Equal(0f, Pos("RiderPanel").y);
		// Right again brings rider 2; buying it leaves 6000 - 5000 = 1000, saves isRider2 0,
		// equips it and closes the panel.
		Run("tap 11ButtonRightRider", "wait 1", "tap EquipRider", "wait 1.5");
		Assert.Contains("coins\t1000", Prefs);
		Assert.Contains("isRider2\t0", Prefs);
		Assert.Contains("Rider\tRider_Idle_2", Prefs);
		Assert.Equal("1000", Text("TotalCoins"));
		Assert.False(Active("Lock2") || Active("Coin2"));
		Assert.Equal(-20f, Pos("RiderPanel").y);
		// Reopened with rider 2 in the middle, one right brings rider 1, which equips without
		// changing the 1000 coins.
		Run("tap Rider", "wait 2", "tap 11ButtonRightRider", "wait 1", "tap EquipRider");
		Assert.Contains("Rider\tRider_Idle_1", Prefs);
		Assert.Contains("coins\t1000", Prefs);
	}

	[Fact]
	public void AnOwnedRiderShowsNoBadgeAndEquipsWithoutCoins()
	{
		// isRider2 0 marks rider 2 as owned, so its lock is already hidden on the menu.
		Menu("isRider2\t0");
		Assert.False(Active("Lock2"));
		Run("key UpArrow", "key UpArrow", "wait 1", "tap Rider", "wait 2", "tap 10ButtonLeftRider", "wait 1");
		Assert.False(Active("Coin2"));
		Run("tap EquipRider", "wait 1.5");
		Assert.Contains("Rider\tRider_Idle_2", Prefs);
		// No coins key is written because nothing was spent.
		Assert.DoesNotContain("coins", Prefs);
		Assert.Equal(-20f, Pos("RiderPanel").y);
	}

	[Fact]
	public void EscapeOnTheMapOpensNoDialog()
	{
		Start(Literals.SCENE_MAP);
		Run("key Escape", "wait 1");
		// Any dialog would appear as a clone, so none exists on the map.
		Assert.DoesNotContain(Engine.objects, g => g.name.EndsWith("(Clone)"));
	}

	[Fact]
	public void MapAndStoryLoadTheirScenesAndMapBackReturns()
	{
		Menu();
		Run("key DownArrow", "wait 1", "tap Map");
		Assert.Equal(Literals.SCENE_MAP, Application.loadedLevelName);
		Run("tap MapBack");
		Assert.Equal(Literals.SCENE_MENU, Application.loadedLevelName);
		// Back on the menu the intro plays again, so four seconds pass before two downs bring
		// Story to the middle.
		Run("wait 4", "key DownArrow", "key DownArrow", "wait 1", "tap Story");
		Assert.Equal(Literals.SCENE_STORY, Application.loadedLevelName);
	}

	[Fact]
	public void PlayGoesThroughLoadingToGameplay()
	{
		Menu();
		Run("tap Play");
		Assert.Equal(Literals.SCENE_LOADING, Application.loadedLevelName);
		// The loading scene moves on to gameplay after two seconds.
		Run("wait 2.1");
		Assert.Equal(Literals.SCENE_GAMEPLAY, Application.loadedLevelName);
	}
}
