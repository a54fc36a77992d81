/*
 * Drives the gameplay scene through scripted steps and checks its state after each one. Each test
 * calls Start with a scene name and optional tab-separated key/value pairs, the same form later
 * read back from the file at PlayerPrefs.path. It then passes Run command strings such as wait,
 * tap, key and send, and inspects objects by name through Obj, Pos, Active and Text. The static
 * properties and Moved look objects up again on every call, so they see objects replaced after a
 * restart. Timing matters: the wait lengths decide where obstacles, coins and powers are when each
 * check runs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : Play
{
	static MyPlayer Player { get { return Obj("Player").GetComponent<MyPlayer>(); } }
	static float Health { get { return Obj("Player").GetComponent<PlayerHealth>().health; } }
	/// <summary>
	/// Mana comes from the first ManaManager found in the scene, not from the player object.
	/// </summary>
	static float Mana { get { return Object.FindObjectOfType<ManaManager>().mana; } }

	/// <summary>
	/// How far a scrolling object moves left in the given time.
	/// </summary>
	float Moved(string name, float seconds)
	{
		// Samples x before and after the wait, so a positive result means leftward travel: a layer
		// at 5 units per second gives 5 after one second, and a layer pushed back at 7 gives -7.
		float x = Obj(name).transform.position.x;
		Run("wait " + seconds);
		return x - Obj(name).transform.position.x;
	}

	[Fact]
	public void RunStartsWithTheStoredRiderScrollsEveryLayerAtItsSpeedAndCountsSeconds()
	{
		// The stored rider entry selects the second rider, so RunRider2 shows instead of
		// RunRider1.
		Start(Literals.SCENE_GAMEPLAY, "Rider\tRider_Idle_2");
		Run("wait 1");
		Assert.True(Active("RunRider2") && !Active("RunRider1") && !Active("IdleRider2"));
		Assert.Equal(0f, Obj("Tint").renderer.material.color.a, 2);
		// Single throws unless exactly one background creature is active.
		GameObject creature = Obj("Creatures").GetComponent<RadomizeBGCreatures>().goChild.Single(c => c.activeSelf);
		Assert.Equal(8f, Moved(creature.name, 1), 2);
		Assert.InRange(Moved("Cloud1", 1), 0.5f, 2f);
		Assert.Equal(2.5f, Moved("CloudTile1", 1), 2);
		Assert.Equal(3f, Moved("BG1Tile1", 1), 2);
		Assert.Equal(3.5f, Moved("Temple2", 1), 2);
		Assert.Equal(4.5f, Moved("Tree1", 1), 2);
		Assert.Equal(5f, Moved("Ground3", 1), 2);
		Assert.Equal(4f, Moved("Jungle3", 1), 2);
		Assert.Equal(5.5f, Moved("Vines3", 1), 2);
		Assert.Equal(-3f, Pos("Player").x);
		Assert.Equal(0f, Pos("ButtonsUp").y);
		Assert.Equal(-0.5f, Pos("ButtonsDown").y);
		Run("wait 0.5");
		// Run time so far is 1 s, plus nine one-second Moved calls, plus 0.5 s, which is 10.5 s;
		// the score shows 10, so only whole seconds count.
		Assert.Equal("10", Text("ScoreText"));
		// Placing the cloud just short of -15 makes it wrap to the right side, near 15, within 0.1
		// s.
		Obj("Cloud1").transform.position = new Vector3(-14.99f, 4, 8);
		Run("wait 0.1");
		Assert.InRange(Pos("Cloud1").x, 14.7f, 15f);
		// A new MoveGroundObstacles on an empty object moves at 8 per second, the creature speed,
		// not the ground speed of 5.
		new GameObject("CharacterMove").AddComponent<MoveGroundObstacles>();
		Assert.Equal(8f, Moved("CharacterMove", 1), 2);
	}

	[Fact]
	public void JumpRisesOnceAndLandsBackInRun()
	{
		Start(Literals.SCENE_GAMEPLAY);
		Run("wait 6", "tap Jump", "wait 0.4");
		Assert.True(Pos("Player").y > -1.5f);
		Assert.True(Active("JumpUpRider1") && !Active("RunRider1"));
		Assert.NotEqual(0f, Obj("JumpUpRider1").renderer.material.mainTextureOffset.x);
		// A second Space press in mid-air must only lower the vertical velocity, so the rider
		// jumps once.
		float rising = Obj("Player").rigidbody.velocity.y;
		Run("key Space");
		Assert.True(Obj("Player").rigidbody.velocity.y < rising);
		Run("wait 1.5");
		// After landing, the rider is back at ground height -2.5.
		Assert.Equal(-2.5f, Pos("Player").y);
		Assert.Equal(MyPlayer.PlayerState.RUN, Player.playerState);
		Assert.True(Active("RunRider1") && !Active("JumpUpRider1"));
	}

	[Fact]
	public void DashSpeedsEveryMoverSevenfoldTakesManaShakesAndDisarmsObstacles()
	{
		Start(Literals.SCENE_GAMEPLAY);
		Run("wait 6");
		// 0.1 units in 0.02 s is the base ground speed of 5 per second; during the dash, 0.7 units
		// is seven times that.
		Assert.Equal(0.1f, Moved("Ground2", 0.02f), 2);
		Run("tap Dash");
		Assert.Equal(MyPlayer.PlayerState.DASH, Player.playerState);
		// One dash costs 10 of the starting 100 mana.
		Assert.Equal(90f, Mana);
		Assert.True(Camera.main.GetComponent<CameraShake>().shake > 0);
		BoxCollider obstacle = Obj("Obstacles").transform.GetChild(2).FindChild("Col").GetComponent<BoxCollider>();
		Assert.False(obstacle.enabled);
		Assert.Equal(0.7f, Moved("Ground2", 0.02f), 2);
		// Temple1 runs at 3.5/5 of the ground speed, so its dash distance is 0.7 * 0.7 = 0.49.
		Assert.Equal(0.7f * 3.5f / 5, Moved("Temple1", 0.02f), 2);
		Run("wait 0.4");
		Assert.Equal(MyPlayer.PlayerState.RUN, Player.playerState);
		Assert.True(obstacle.enabled);
		Assert.Equal(0.1f, Moved("Ground2", 0.02f), 2);
		// A dash started by key costs another 10 mana, leaving 80.
		Run("key LeftControl", "wait 0.4");
		Assert.Equal(80f, Mana);
	}

	[Fact]
	public void ASwordsmanMetInADashFallsAndDoesNoHarm()
	{
		Start(Literals.SCENE_GAMEPLAY);
		Run("wait 3", "key LeftControl");
		// Spawns the swordsman prefab at index 4 just ahead of and below the rider, who is
		// dashing.
		Object swordsman = Object.Instantiate(ObstacleManager._instance.goObstacles[4], Pos("Player") + new Vector3(0.8f, -0.5f, 0), Quaternion.identity);
		Run("wait 0.1");
		// Unity's overloaded == is true once the object is destroyed, which a plain reference
		// check would miss.
		Assert.True(swordsman == null);
		Assert.NotNull(Obj("SwordsmanFall(Clone)"));
		Assert.Equal(100f, Health);
		Run("wait 1");
		Assert.Null(Obj("SwordsmanFall(Clone)"));
	}

	[Fact]
	public void NoDashWithoutMana()
	{
		Start(Literals.SCENE_GAMEPLAY);
		Run("wait 3");
		// Empties the mana, so the dash key must leave the rider running.
		Object.FindObjectOfType<ManaManager>().AddMana(-100);
		Run("key LeftControl");
		Assert.Equal(MyPlayer.PlayerState.RUN, Player.playerState);
		Assert.Equal(0f, Mana);
	}

	[Fact]
	public void ObstaclesComeInTurnHitForTenBlinkAndLeavePastTheEdge()
	{
		Start(Literals.SCENE_GAMEPLAY);
		Run("wait 2.1");
		GameObject obstacle = Obj("Obstacles").transform.GetChild(0).gameObject;
		string first = obstacle.name;
		// At 2.1 s the first obstacle is one of five kinds; by 4.6 s the third child is lava.
		Assert.Contains(first, new[] { Literals.NAME_OBSTACLE_CRACK, Literals.NAME_OBSTACLE_EVILPLANT, Literals.NAME_OBSTACLE_STONEWOOD, Literals.NAME_OBSTACLE_STONESAND, Literals.NAME_OBSTACLE_SWORDSMAN });
		Assert.False(obstacle.GetComponent<exSpriteAnimation>().enabled);
		Run("wait 2.5");
		Assert.Equal(Literals.NAME_OBSTACLE_LAVA, Obj("Obstacles").transform.GetChild(2).name);
		Assert.True(obstacle.GetComponent<exSpriteAnimation>().enabled);
		Assert.Equal(100f, Health);
		Run("wait 0.5");
		// The obstacle hit takes 10 health and shakes the camera.
		Assert.Equal(90f, Health);
		Assert.True(Camera.main.GetComponent<CameraShake>().shake > 0);
		// Samples Blink every 0.1 s for 0.6 s; at least one inactive sample shows that it blinks.
		bool[] blink = Enumerable.Range(0, 6).Select(i => { Run("wait 0.1"); return Active("Blink"); }).ToArray();
		Assert.Contains(false, blink);
		Run("wait 0.3");
		// The bar's x scale follows health: 90 health gives 90.
		Assert.Equal(90f, Obj("HealthBar").transform.localScale.x, 1);
		Run("wait 5");
		// By now the obstacle has been destroyed after passing the left edge.
		Assert.True(obstacle == null);
	}

	[Fact]
	public void CoinsInAJumpAreCountedWithSoundAndFlyToTheCounter()
	{
		Start(Literals.SCENE_GAMEPLAY);
		// The jump is timed to cross a coin group; two or three coins are expected.
		Run("wait 4.4", "key Space", "wait 1.7");
		int coins = ScoreManager._instance.coins;
		Assert.InRange(coins, 2, 3);
		Assert.Equal(coins.ToString(), Text("CoinsText"));
		Assert.Equal(100f, Health);
		Assert.Equal("coin", Obj("AudioManager").GetComponent<AudioSource>().clip.name);
		// The gap between the counter icon and the flying effect must shrink within 0.3 s, and the
		// effect must be gone 1.5 s later.
		float away = Pos("coinF").x - Pos("CoinEffect(Clone)").x;
		Run("wait 0.3");
		Assert.True(Pos("coinF").x - Pos("CoinEffect(Clone)").x < away);
		Run("wait 1.5");
		Assert.Null(Obj("CoinEffect(Clone)"));
	}

	[Fact]
	public void APowerRunIntoAddsTwentyAndFliesToItsBar()
	{
		Start(Literals.SCENE_GAMEPLAY);
		// With the checkpoint reached, a ShinyItem appears by 10.5 s with no obstacles, then a
		// health or mana power appears by 14.5 s.
		Checkpoint._instance.CheckPointReached = true;
		Run("wait 3", "key LeftControl");
		// Health is set to 50 and the dash leaves mana at 90, so the +20 shows either way: health
		// gives 70 and 90, while mana gives 50 and 100, capped at 100.
		Obj("Player").GetComponent<PlayerHealth>().AddHealth(-50);
		Run("wait 7.5");
		Assert.NotNull(Obj("ShinyItem(Clone)"));
		Assert.Equal(0, Obj("Obstacles").transform.childCount);
		Run("wait 4");
		bool health = Obj("PowerHealth(Clone)") != null;
		Assert.True(health || Obj("PowerMana(Clone)") != null);
		Run("wait 3");
		Assert.Null(Obj(health ? "PowerHealth(Clone)" : "PowerMana(Clone)"));
		Assert.Equal(health ? 70f : 50f, Health);
		Assert.Equal(health ? 90f : 100f, Mana);
		Assert.Equal("power", Obj("AudioManager").GetComponent<AudioSource>().clip.name);
		string effect = health ? "HealthEffect(Clone)" : "ManaEffect(Clone)";
		// The effect flies between ground height -2.5 and its own bar.
		Assert.InRange(Pos(effect).y, -2.5f, Pos(health ? "HealthbarF" : "ManabarF").y);
		Run("wait 1.5");
		Assert.Null(Obj(effect));
	}

	[Fact]
	public void PauseStopsMoversIdlesThePlayerAndMutesTheSecondTrackUntilResume()
	{
		Start(Literals.SCENE_GAMEPLAY);
		Run("wait 4", "tap Pause", "wait 1");
		Assert.True(Literals.boolPaused);
		Assert.Equal(0f, Pos("Pause(Clone)").y);
		// While paused, movers travel exactly 0.
		Assert.Equal(0f, Moved("Ground1", 1));
		Assert.Equal(0f, Moved("Temple1", 1));
		Assert.True(Active("IdleRider1") && !Active("RunRider1"));
		Assert.False(Obj("GameMusic2").GetComponent<AudioSource>().enabled);
		Run("tap Resume", "wait 1");
		Assert.Null(Obj("Pause(Clone)"));
		Assert.Equal(5f, Moved("Ground3", 1), 2);
		Assert.True(Active("RunRider1"));
		Assert.True(Obj("GameMusic2").GetComponent<AudioSource>().enabled);
		// 4 s before the pause, 1 s waited after resuming and the 1 s Moved of Ground3 make 6; the
		// 3 paused seconds are not counted.
		Assert.Equal("6", Text("ScoreText"));
		// Two Escape presses in a row must leave exactly one pause panel.
		Run("key Escape", "key Escape");
		Assert.Single(Engine.objects, g => g.name == "Pause(Clone)");
	}

	/// <summary>
	/// Leaves the rider to the obstacles until the game over panel is in; powers may heal on the way.
	/// </summary>
	void Die()
	{
		// Checks health after each second for up to 90 s, then allows 2.5 s for the game over
		// panel to arrive.
		for (int i = 0; i < 90 && Health > 0; i++)
			Run("wait 1");
		Run("wait 2.5");
	}

	[Fact]
	public void GameOverShowsScoreAddsCoinsStoresTheBestAndRestarts()
	{
		// A stored best of 5 is below this run's score, so the new score becomes the best and is
		// saved.
		Start(Literals.SCENE_GAMEPLAY, "coins\t40", "Best\t5");
		Die();
		Assert.Equal(0f, Health);
		Assert.True(Active("DieRider1"));
		Assert.Equal(Vector3.zero, Pos("GameOver(Clone)"));
		Assert.Equal(3f, Pos("ButtonsUp").y);
		Assert.False(Active("Obstacles"));
		string score = Text("OverScore");
		Assert.Equal(score, Text("OverBest"));
		Assert.Equal("0", Text("OverCoins"));
		string prefs = File.ReadAllText(PlayerPrefs.path);
		Assert.Contains("Best\t" + score, prefs);
		// No coins were collected, so the stored total stays at 40.
		Assert.Contains("coins\t40", prefs);
		Assert.DoesNotContain("report score", Output);
		Run("tap Restart");
		Assert.Null(Obj("GameOver(Clone)"));
		Assert.Equal(100f, Health);
		// A restarted run must reach game over again before the menu button is used.
		Die();
		Run("tap MenuScene");
		Assert.Equal(Literals.SCENE_MENU, Application.loadedLevelName);
	}

	[Fact]
	public void ABestNotBeatenIsKeptAndNotReported()
	{
		// A stored best of 1000 outlasts the run; the coin total still grows by the run's
		// collected count.
		Start(Literals.SCENE_GAMEPLAY, "coins\t40", "Best\t1000");
		Die();
		Assert.Equal("1000", Text("OverBest"));
		Assert.DoesNotContain("report score", Output);
		Assert.Contains("Best\t1000", File.ReadAllText(PlayerPrefs.path));
		Assert.Contains("coins\t" + (40 + ScoreManager._instance.coins), File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void StoredMusicOffKeepsTheRunSilentThroughAPause()
	{
		// With Music stored as 1, every music track and the listener stay disabled, even after a
		// pause and resume.
		Start(Literals.SCENE_GAMEPLAY, "Music\t1");
		Run("wait 4");
		Assert.False(Obj("GameMusic1").GetComponent<AudioSource>().enabled || Obj("GameMusic3").GetComponent<AudioSource>().enabled);
		Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
		Run("key Escape", "wait 1", "tap Resume", "wait 1");
		Assert.False(Obj("GameMusic2").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void SpeedUpRaisesEveryLayerAndShowsTheIndicator()
	{
		Start(Literals.SCENE_GAMEPLAY);
		Run("wait 1", "send SpeedManager IncreaseGameSpeed");
		Assert.NotNull(Obj("SpeedUp(Clone)"));
		// One speed increase adds 1 per second to each layer: ground 5 to 6, temple 3.5 to 4.5,
		// creatures 8 to 9.
		Assert.Equal(6f, Moved("Ground1", 1), 2);
		Assert.Equal(4.5f, Moved("Temple1", 1), 2);
		Assert.Equal(9f, Literals.SPEED_CREATURE);
		Assert.Null(Obj("SpeedUp(Clone)"));
	}

	[Fact]
	public void BossCallsMoveTheHudPushTheMoversAndRunTheVillainBar()
	{
		Start(Literals.SCENE_GAMEPLAY);
		// OffOnlyBoss brings the villain bar in at 0, moves the score up to 3 and the checkpoint
		// bar down to -3.
		Run("wait 3", "send TweenHUD OffOnlyBoss", "wait 1");
		Assert.Equal(0f, Pos("VillianBar").y);
		Assert.Equal(3f, Pos("Score").y);
		Assert.Equal(-3f, Pos("CheckpointBar").y);
		Run("send TweenHUD OnOnlyBoss", "wait 1");
		Assert.Equal(-3f, Pos("VillianBar").y);
		Assert.Equal(0f, Pos("Score").y);
		Run("send Temples PushBack");
		// PushBack sends temples right at 7 per second; Forward restores 3.5 to the left.
		Assert.Equal(-7f, Moved("Temple1", 1), 2);
		Run("send Temples Forward");
		Assert.Equal(3.5f, Moved("Temple1", 1), 2);
		GameObject obstacle = Obj("Obstacles").transform.GetChild(0).gameObject;
		float x = obstacle.transform.position.x;
		obstacle.SendMessage("PushBack");
		Run("wait 1");
		Assert.Equal(-7f, x - obstacle.transform.position.x, 2);
		obstacle.SendMessage("Forward");
		Run("wait 1");
		// Measured from before PushBack: 7 units right, then 5 units left in the next second,
		// giving -2.
		Assert.Equal(-2f, x - obstacle.transform.position.x, 2);
		VillianHealth._instance.boolStart = true;
		Run("wait 2");
		// Once started, the villain progress reaches an x scale near 1.5 after 2 s.
		Assert.Equal(1.5f, Obj("VillianProgress").transform.localScale.x, 1);
	}

	[Fact]
	public void AFallingStoneBurstsBelowItsCentreAndIsRemoved()
	{
		Start(Literals.SCENE_GAMEPLAY);
		Run("wait 2");
		Assert.Null(Obj("Stone"));
		// By 2 s the stone is gone and its burst sits at y -5.5.
		Assert.Equal(-5.5f, Pos("Burst(Clone)").y);
	}

	[Fact]
	public void FpsTextStoreCameraSizeAndAnObjectKeptAcrossLoads()
	{
		Start(Literals.SCENE_GAMEPLAY);
		Run("wait 1.1");
		Assert.Equal("FPS : 50", Text("FPS"));
		// The object named Kept must survive a level load, and the menu's store camera uses an
		// orthographic size of 4.
		Application.LoadLevel(Literals.SCENE_MENU);
		Run("wait 0.1");
		Assert.NotNull(Obj("Kept"));
		Assert.Equal(4f, Obj("Store Camera").camera.orthographicSize);
	}
}
