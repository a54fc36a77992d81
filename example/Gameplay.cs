/*
 * Builds the run scene in code: a camera that can shake, a ground collider, the player with its
 * rider poses and pickup effects, the HUD groups, and the managers for obstacles, powers, speed,
 * mana, sound, scrolling scenery and the boss. Objects that appear only on demand are built as
 * ordinary trees and then passed to Engine.Prefab. These are the game-over panel, pause dialog,
 * obstacles, coin rows, powers, effects, speed-up notice and burst. Prefab takes them out of the
 * scene, so they are neither updated nor found until copied. The active rest is woken by Load once
 * this builder returns.
 */
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The run: the ground's top is at y -3.5, the player stands on it and obstacles, coins and powers
	/// come from the right at the player's height.
	/// </summary>
	static void Gameplay()
	{
		MainCamera().AddComponent<CameraShake>();
		// The box is centred at y -4 with height 1, so its top is at -4 + 0.5 = -3.5; its width of
		// 80 spans x -40 to 40.
		Make("Ground", 0, -4, null, Literals.TAG_GROUND).AddComponent<BoxCollider>().size = new Vector3(80, 1, 1);

		GameplayManager manager = Make("GameplayManager", 0, 0).AddComponent<GameplayManager>();
		manager.goTint = Art("Tint", 0, 0, null, -5);
		// All of GameOver's texts and buttons must be created under it before Engine.Prefab runs,
		// since Prefab takes only the tree as it stands. The tm fields point inside that tree, so
		// a copy made by Instantiate gets them remapped to its own copied texts.
		GameObject over = Make("GameOver", 0, 0);
		GameOver gameOver = over.AddComponent<GameOver>();
		gameOver.tmScore = Text("OverScore", 0, 2, over);
		gameOver.tmCoins = Text("OverCoins", 0, 1, over);
		gameOver.tmBest = Text("OverBest", 0, 0, over);
		Tappable("Restart", "Restart", -2, -2, over);
		Tappable("MenuScene", "MenuScene", 2, -2, over);
		manager.goGameOver = Engine.Prefab(over);

		// The callback fills the new SoundManager's three gameplay music sources before the
		// listener is returned.
		EventListner listener = Listener(s =>
		{
			s.asGame1 = Music("GameMusic1");
			s.asGame2 = Music("GameMusic2");
			s.asGame3 = Music("GameMusic3");
		});
		listener.goPause = PausePrefab();

		TweenHUD hud = Make("TweenHUD", 0, 0).AddComponent<TweenHUD>();
		// Positions are world coordinates. With the camera at 0 and orthographic size 5, the
		// screen spans y -5 to 5, so Pause at y 7.3 and Jump and Dash at y -7 start outside it.
		// For Pause, WorldToScreenPoint gives (7.3 / 5 + 1) / 2 × 720 ≈ 886, above the 720-pixel
		// screen.
		hud.goButtonsUp = Make("ButtonsUp", 0, 3);
		Tappable("Pause", "Pause", 8, 7.3f, hud.goButtonsUp);
		hud.goButtonsDown = Make("ButtonsDown", 0, -3);
		Tappable("Jump", "Jump", 7, -7, hud.goButtonsDown);
		Tappable("Dash", "Dash", -7, -7, hud.goButtonsDown);
		hud.goScore = Make("Score", 0, 3);
		ScoreManager score = Make("ScoreManager", 0, 0).AddComponent<ScoreManager>();
		score.tmScore = Text("ScoreText", 0, 7, hud.goScore);
		score.tmCoins = Text("CoinsText", 5, 7, hud.goScore);
		hud.goCheckpoint = Make("CheckpointBar", 0, -3);
		Make("Checkpoint", 0, 0).AddComponent<Checkpoint>();
		hud.goVillianBar = Make("VillianBar", 0, -3);
		Art("VillianProgress", -2, 1, hud.goVillianBar).AddComponent<VillianHealth>().transform.localScale = new Vector3(2, 1, 1);
		hud.goPlayerBars = Make("PlayerBars", 0, 0);
		hud.goPlayerBars.transform.localScale = new Vector3(0, 0, 1);
		GameObject healthBar = Art("HealthBar", -6, 4.5f, hud.goPlayerBars);
		GameObject manaBar = Art("ManaBar", -6, 3.8f, hud.goPlayerBars);
		// Both bars start at x scale 100. These same two objects are handed to PlayerHealth and
		// ManaManager below.
		healthBar.transform.localScale = manaBar.transform.localScale = new Vector3(100, 1, 1);
		Make("coinF", 5, 4.5f);
		Make("HealthbarF", -6, 4.5f);
		Make("ManabarF", -6, 3.8f);
		Make("FPS", 7, 4.5f).AddComponent<TextMesh>().gameObject.AddComponent<FPSText>();

		// The player's box is 2 high and centred at y -2.5, so its bottom sits at -3.5, on the
		// ground's top. On the first step gravity moves it down by 9.81 × 0.02 × 0.02 ≈ 0.0039.
		// The physics step finds it crossed the top from above, puts it back at -3.5 with zero
		// vertical speed and sends OnCollisionEnter to both sides.
		GameObject player = Make("Player", -12, -2.5f, null, Literals.TAG_PLAYER);
		hud.goPlayer = player;
		player.AddComponent<Rigidbody>();
		player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		MyPlayer my = player.AddComponent<MyPlayer>();
		player.AddComponent<PlayerHealth>().goHeadsUpHealth = healthBar;
		my.jumpSpeed = 8;
		my.BlinkTimer = 0.5f;
		my.BlinkSpeed = 0.1f;
		my.goBlink = Art("Blink", -12, -2.5f, player);
		// riders[n - 1] holds rider n's six poses in the order Idle, Run, Dash, JumpUp, JumpDown,
		// Die, each a hidden child of the player; the assignments below depend on that order.
		GameObject[][] riders = Enumerable.Range(1, 3).Select(n => new[] { "Idle", "Run", "Dash", "JumpUp", "JumpDown", "Die" }
			.Select(s => Hidden(Art(s + "Rider" + n, -12, -2.5f, player))).ToArray()).ToArray();
		foreach (GameObject[] r in riders)
		{
			// Only the JumpUp (index 3) and JumpDown (index 4) poses play a sheet: 7 columns, 1
			// row, 4 frames, 0.1 s apart, each tied to this player's MyPlayer.
			SpriteNew up = r[3].AddComponent<SpriteNew>();
			SpriteNewDown down = r[4].AddComponent<SpriteNewDown>();
			up.columnSize = down.columnSize = 7;
			up.rowSize = down.rowSize = 1;
			up.totalFrames = down.totalFrames = 4;
			up.sleepTime = down.sleepTime = 0.1f;
			up.player = down.player = my;
		}
		my.goIdleRider1 = riders[0][0]; my.goRunRider1 = riders[0][1]; my.goDashRider1 = riders[0][2];
		my.goJumpUpRider1 = riders[0][3]; my.goJumpDownRider1 = riders[0][4]; my.goDieRider1 = riders[0][5];
		my.goIdleRider2 = riders[1][0]; my.goRunRider2 = riders[1][1]; my.goDashRider2 = riders[1][2];
		my.goJumpUpRider2 = riders[1][3]; my.goJumpDownRider2 = riders[1][4]; my.goDieRider2 = riders[1][5];
		my.goIdleRider3 = riders[2][0]; my.goRunRider3 = riders[2][1]; my.goDashRider3 = riders[2][2];
		my.goJumpUpRider3 = riders[2][3]; my.goJumpDownRider3 = riders[2][4]; my.goDieRider3 = riders[2][5];
		my.coinEffect = Effect("CoinEffect", TweenEffect.EffectType.COIN);
		my.healthEffect = Effect("HealthEffect", TweenEffect.EffectType.HEALTH);
		my.manaEffect = Effect("ManaEffect", TweenEffect.EffectType.MANA);

		SpeedManager speed = Make("SpeedManager", 0, 0, null, Literals.TAG_SPEEDMANAGER).AddComponent<SpeedManager>();
		speed.goUxIncreaseSpeed = Engine.Prefab(Art("SpeedUp", 0, 2, null, -2));
		Make("ManaManager", 0, 0).AddComponent<ManaManager>().goMana = manaBar;

		ObstacleManager obstacles = Make("ObstacleManager", 0, 0).AddComponent<ObstacleManager>();
		// Each of the five ground obstacles goes through Obstacle, which tags it, gives it a
		// trigger box, a mover and an animation, then makes it a prefab; the array keeps this
		// order.
		obstacles.goObstacles = new[] { "Crack", "Evil Plant", "Stone Wood", "Stone Sand", "Swordsman" }.Select(n => Obstacle(Art(n, 0, 0))).ToArray();
		GameObject lava = Art("Obs On Ground 5 Lava", 0, 0);
		lava.tag = Literals.TAG_OBSTACLE;
		// The Col child carries the obstacle tag as well, because the trigger message the player
		// receives names this child's collider, whose tag is the child's own. It sits 0.5 above
		// the lava's origin.
		Make("Col", 0, 0.5f, lava, Literals.TAG_OBSTACLE).AddComponent<BoxCollider>().isTrigger = true;
		lava.AddComponent<MoveGroundObstacles>();
		obstacles.goUnderObstacles = new[] { Engine.Prefab(lava) };
		obstacles.goSwordsmanFall = Engine.Prefab(Art("SwordsmanFall", 0, 0));
		// Two coin rows, each holding three coins at local x 0, 1 and 2 with 0.6 trigger boxes.
		// The row and every coin are tagged coin, and only the row has the mover, so the coins
		// follow it by translation.
		obstacles.goCoins = Enumerable.Range(1, 2).Select(n =>
		{
			GameObject row = Make("Coins" + n, 0, 0, null, "coin");
			row.AddComponent<MoveGroundObstacles>();
			for (int i = 0; i < 3; i++)
			{
				GameObject coin = Art("Coin", i, 0, row);
				coin.tag = "coin";
				BoxCollider box = coin.AddComponent<BoxCollider>();
				box.isTrigger = true;
				box.size = new Vector3(0.6f, 0.6f, 1);
			}
			return Engine.Prefab(row);
		}).ToArray();
		obstacles.WaitTimer = 2;
		obstacles.xPos = obstacles.xPosCoins = 12;
		obstacles.yPos = -3;
		// -3.5 equals the ground's top worked out above.
		obstacles.yPosUnder = -3.5f;
		obstacles.yPosCoins = new[] { 0f, 0.5f };
		obstacles.goParentObject = Make("Obstacles", 0, 0);

		PowerManager powers = Make("PowerManager", 0, 0).AddComponent<PowerManager>();
		powers.goPowerHealth = Power(Art("PowerHealth", 0, 0));
		powers.goPowerMana = Power(Art("PowerMana", 0, 0));
		powers.goShinyItem = Engine.Prefab(Art("ShinyItem", 0, 0));
		powers.goParentPower = Make("Powers", 0, 0);
		powers.tPowerSpawner = Make("PowerSpawner", 12, -2.5f).transform;

		GameObject audio = Make("AudioManager", 0, 0);
		audio.AddComponent<AudioSource>();
		Make("MoveSound", 0, 0, audio).AddComponent<AudioSource>();
		Make("BackSound", 0, 0, audio).AddComponent<AudioSource>();
		AudioManager sounds = audio.AddComponent<AudioManager>();
		sounds.clipButton = new AudioClip { name = "button" };
		sounds.clipSword = new AudioClip { name = "sword" };
		sounds.clipJump = new AudioClip { name = "jump" };
		sounds.clipRun = new AudioClip { name = "run" };
		sounds.clipPower = new AudioClip { name = "power" };
		sounds.clipThunder = new AudioClip { name = "thunder" };
		sounds.clipCoin = new AudioClip { name = "coin" };
		sounds.clipHit = new AudioClip { name = "hit" };
		sounds.clipDie = new AudioClip { name = "die" };
		sounds.clipDash = new AudioClip { name = "dash" };
		sounds.clipGameOver = new AudioClip { name = "gameover" };

		// Clouds and the first backdrop each get two tiles 53.5 apart at z 9, the farthest z used
		// in this scene.
		foreach (string name in new[] { Literals.SCROLL_LAYERS_NAME_CLOUD, Literals.SCROLL_LAYERS_NAME_BG1 })
			for (int i = 1; i <= 2; i++)
				Art(name + "Tile" + i, (i - 1) * 53.5f, 2, null, 9).AddComponent<MoveBG>().name_obj = name;
		// Five layers, each holding three pieces 20.48 apart at z 5, stored in move.go from left
		// to right.
		foreach (string name in new[] { Literals.SCROLL_LAYERS_NAME_JUNGLE, Literals.SCROLL_LAYERS_NAME_GROUND, Literals.SCROLL_LAYERS_NAME_FRONT, Literals.SCROLL_LAYERS_NAME_VINES, Literals.SCROLL_LAYERS_NAME_LIGHT })
		{
			GameObject layer = Make(name + "Layer", 0, 0, null, "Untagged", 5);
			MoveLayer move = layer.AddComponent<MoveLayer>();
			move.name_obj = name;
			move.go = Enumerable.Range(0, 3).Select(i => Art(name + (i + 1), i * 20.48f, -2, layer, 5)).ToArray();
		}
		foreach (string name in new[] { Literals.SCROLL_LAYERS_NAME_TEMPLE, Literals.SCROLL_LAYERS_NAME_TREE })
		{
			MoveObjects move = Make(name + "s", 0, 0).AddComponent<MoveObjects>();
			move.name_obj = name;
			move.repositionLimit = -15;
			move.repositionValue = 15;
			move.goArr = new[] { Art(name + "1", 0, 0, null, 7), Art(name + "2", 12, 0, null, 7) };
		}
		// All three creatures start at the group's own spot, (10, 1, 6).
		GameObject creatures = Make("Creatures", 10, 1, null, "Untagged", 6);
		for (int i = 1; i <= 3; i++)
			Art("Creature" + i, 10, 1, creatures, 6).AddComponent<MoveBGCreatures>();
		creatures.AddComponent<RadomizeBGCreatures>();
		ScrollClouds clouds = Make("ScrollClouds", 0, 0).AddComponent<ScrollClouds>();
		clouds.goScrollObj = new[] { Art("Cloud1", -5, 4, null, 8), Art("Cloud2", 6, 3.5f, null, 8) };

		BossManager boss = Make("BossManager", 0, 0).AddComponent<BossManager>();
		boss.BossDificulty = 4;
		boss.isHorse = true;
		// With a Rigidbody and a solid box, the stone is pulled down from y 6 by each physics step
		// until it lands on the ground's top; its burst is a prefab.
		GameObject stone = Art("Stone", 5, 6);
		stone.AddComponent<Rigidbody>();
		stone.AddComponent<BoxCollider>();
		stone.AddComponent<StoneRain>().explosion = Engine.Prefab(Art("Burst", 0, 0));
		Make("Kept", 0, 0).AddComponent<DoNotDestroy>();
	}

	static GameObject Obstacle(GameObject go)
	{
		// Tag, collider and components are set before Engine.Prefab so every copy made during play
		// carries them; the object itself stays out of the scene from here on.
		go.tag = Literals.TAG_OBSTACLE;
		go.AddComponent<BoxCollider>().isTrigger = true;
		go.AddComponent<MoveGroundObstacles>();
		go.AddComponent<exSpriteAnimation>();
		return Engine.Prefab(go);
	}

	static GameObject Power(GameObject go)
	{
		// Tagged Power with a trigger box; like Obstacle, it leaves the scene before it is
		// returned.
		go.tag = "Power";
		go.AddComponent<BoxCollider>().isTrigger = true;
		go.AddComponent<Power>();
		return Engine.Prefab(go);
	}

	static GameObject Effect(string name, TweenEffect.EffectType type)
	{
		// Built at z -1 and returned as a prefab, with its effect type already set on its
		// TweenEffect.
		GameObject go = Art(name, 0, 0, null, -1);
		go.AddComponent<TweenEffect>().effectType = type;
		return Engine.Prefab(go);
	}
}
