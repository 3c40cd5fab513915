// J7-J12: power-ups and transforms, enemies and lives, pause, run-start items, tutorial hints, music; then the rules
// they rest on: stomp or hit, life loss under god mode/shield/second chance, transform ends, rocket-start stock order.
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerupTests
{
	/// <summary>A run whose only group is made of these lines; power-ups and transforms may come from the first metre.</summary>
	static Play Run(params string[] lines)
	{
		// The Settings distances are set on a fresh Play before ToGame loads the game.
		Play p = new Play();
		// A first value of 0 lets power-ups come from the first metre, as the summary says.
		Settings.createPowerupDist = new Distance(0, 20, 30, 50, 60);
		Settings.createTransformDist = new Distance(0, 40, 60, 60, 80);
		p.ToGame().Do("wait 0.5");
		// The group is swapped at the start screen, and createGroup makes it the run's first
		// group.
		grouplistControl.groupList[0].assetEasy = new[] { string.Join("\n", lines) };
		obstaclegroupControl.createGroup = true;
		return p.Do("send StartScreen StartGame", "wait 6");
	}

	/// <summary>
	/// The leading "/" finds only a root object named Player.
	/// </summary>
	static GameObject Player { get { return Play.Find("/Player"); } }
	static string Text { get { return Play.Find("Main Camera/Text").GetComponent<TextMesh>().text; } }
	static bool Shown(string path) { return Play.Find(path) != null; }
	/// <summary>
	/// The live object with this tag that has the smallest x, which may be behind the player. Null
	/// when there is none.
	/// </summary>
	static GameObject Nearest(string tag) { return Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).OrderBy(g => g.transform.position.x).FirstOrDefault(); }

	/// <summary>Runs frames until the condition holds (at most that many seconds), and asserts it.</summary>
	static void Await(Play p, System.Func<bool> condition, float seconds = 10)
	{
		// Up to seconds * 60 single frames, stopping early once the condition holds. The condition
		// is checked again afterwards, so a timeout fails the test.
		for (int i = 0; i < seconds * 60 && !condition(); i++) p.Host.Frames(1);
		Assert.True(condition());
	}

	/// <summary>
	/// 99 when nothing with the tag is live. Two such reads give a closing speed of 0, so TapBefore
	/// does not tap.
	/// </summary>
	static float Gap(string tag) { return Nearest(tag) is GameObject g ? g.transform.position.x - Player.transform.position.x : 99; }

	/// <summary>Runs on and taps (a jump) when the nearest thing tagged so will meet the player in about that many seconds.</summary>
	static void TapBefore(Play p, string tag, float seconds)
	{
		// Gives up silently after 900 frames. The caller's later assertions then fail.
		for (int i = 0; i < 900; i++)
		{
			float gap = Gap(tag);
			p.Host.Frames(1);
			// Closing speed in units per second: the change in gap over one frame times 60. For
			// example, a gap going from 3.00 to 2.95 gives 3.
			float closing = (gap - Gap(tag)) * 60;
			// For example, with closing 3 and seconds 0.85 the tap comes once the gap is under
			// 2.55. Requiring closing over 0.5 skips frames where the nearest object changed and
			// the gap jumped up.
			if (closing > 0.5f && Gap(tag) > 0 && Gap(tag) < closing * seconds) { p.Do("tap"); return; }
		}
	}


	[Fact]
	public void PowerupsFromAGroupLineChargeTheBootsAndTurnThePlayerIntoAJetpack()
	{
		// Power-up 8 comes at once and power-up 1 three metres later. The asserts pin 8 to charged
		// boots, counted in powerup[2], and 1 to the jetpack, counted in transforms[0] with
		// playMode 1.
		Play p = Run("0;powerup;8;0.9", "3;powerup;1;0.9");
		p.Do("wait 3");
		Assert.Equal("BOOTS CHARGED", Text);
		Assert.Equal(1, gameControl.powerup[2]);
		p.Do("wait 3");
		Assert.Equal(1, gameControl.transforms[0]);
		Assert.True(playerControl.rocketMan && playerControl.playMode == 1);
		Assert.True(Shown("/Player/Player_Jetpack") && !Shown("/Player/Player_Head"));
		p.NoErrorSinceStart();
	}

	[Fact]
	public void InTheJetpackPowerupsComeAtTheJetpacksOwnDistance()
	{
		Play p = Run("0;powerup;1;0.9");
		// The run is moved far on. groupList[1]'s easy list is then filled with 300 lines of
		// power-up 8, one metre apart, for the jetpack phase.
		gameControl.gameModes[0].distance = 1000; // a long run on foot before the jetpack
		grouplistControl.groupList[1].assetEasy = new[] { string.Join("\n", Enumerable.Repeat("1;powerup;8;1.5", 300)) };
		Await(p, () => playerControl.rocketMan);
		p.Do("wait 1.5");
		// Batteries already live are excluded, so only one spawned while flying counts.
		GameObject[] before = Engine.objects.Where(g => g.name == "powerupBattery" && g.activeInHierarchy).ToArray();
		Await(p, () => Engine.objects.Any(g => g.name == "powerupBattery" && g.activeInHierarchy && !before.Contains(g)), 25);
		Assert.True(playerControl.rocketMan);
	}

	[Fact]
	public void AStompKillsAnEnemyForAHeadshotAndASideHitCostsALife()
	{
		Play p = Run("3;enemy;1;0", "4;enemy;2;0");
		// Jumps about 0.85 seconds before the first enemy arrives, so the player lands on it.
		TapBefore(p, "Enemy", 0.85f);
		Await(p, () => gameControl.headshot[0] == 1, 1.5f);
		Assert.Equal(30, gameControl.xp);
		Assert.Equal("HEADSHOT", Text);
		Assert.Equal(3, playerControl.playerLife);
		// The second enemy is not jumped. Its side hit takes a life and starts god mode.
		p.Do("wait 4");
		Assert.Equal(2, playerControl.playerLife);
		Assert.True(gameControl.deads[0] && playerControl.godMode);
		// The third life icon has faded to alpha 0, compared to two decimal places.
		Assert.Equal(0, Play.Find("Lives/Life_3/life_full").GetComponent<UISprite>().color.a, 2);
		p.NoErrorSinceStart();
	}

	[Fact]
	public void AnEnemyKilledWithASplashIsSeenAgainWhenItsPoolBringsItBack()
	{
		Play p = Run("15;enemy;1;0", "40;enemy;1;0");
		// The added splash sprites borrow their animation from the Enemy1 prototype.
		OTAnimation anim = OT.prototypes["Enemy1"].GetComponent<OTAnimatingSprite>().animation;
		// Only pooled, inactive Enemy1 copies get a splash. ToList takes the set before the loop
		// creates new objects.
		foreach (enemyFunctions e in Engine.objects.Where(g => g.name == "Enemy1" && !g.activeSelf).Select(g => g.GetComponent<enemyFunctions>()).ToList())
		{
			GameObject splash = new GameObject("Plaff"); // the splash sprite an enemy's prefab may carry
			splash.transform.parent = e.transform;
			e.plaffSprite = splash.AddComponent<OTAnimatingSprite>();
			e.plaffSprite.animation = anim;
		}
		enemyFunctions enemy = null;
		// Waits for a live Enemy1 placed under "Obstacles", that is, one spawned into the run.
		Await(p, () => (enemy = Engine.objects.Where(g => g.activeInHierarchy && g.name == "Enemy1" && g.transform.parent.name == "Obstacles")
			.Select(g => g.GetComponent<enemyFunctions>()).FirstOrDefault()) != null, 15);
		enemy.death = 1; // as a stomp kills it
		p.Do("wait 0.1");
		Assert.False(enemy.renderer.enabled);
		// The killed enemy must first go back to its pool and then return from it, with its
		// renderer on again.
		Await(p, () => !enemy.gameObject.activeSelf, 20);
		Await(p, () => enemy.gameObject.activeSelf, 30);
		Assert.True(enemy.renderer.enabled);
	}

	[Fact]
	public void TheFirstRunShowsAnIconForEachLife()
	{
		new Play().Run().Do("wait 1");
		Assert.Equal(new[] { 1f, 1f, 1f }, Enumerable.Range(1, 3).Select(i => Play.Find("Lives/Life_" + i + "/life_full").GetComponent<UISprite>().color.a));
	}

	[Fact]
	public void PauseByTheCornerOrEscapeStopsTimeAndMutesThenResumesOrQuits()
	{
		Play p = Run("0;decals_ground;1");
		// A tap at (30, 30) hits the pause corner.
		p.Do("tap 30 30");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("UI Root/Pause/Resume") && !Shown("UI Root/GUI/PauseButton"));
		Assert.Equal(0, Player.GetComponent<playerFunctions>().audio1.volume);
		// Distance must not move during a paused second.
		float d = gameControl.gameModes[0].distance;
		p.Do("wait 1");
		Assert.Equal(d, gameControl.gameModes[0].distance);
		p.Do("send Pause Pressed Resume", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(!Shown("UI Root/Pause") && Shown("UI Root/GUI/PauseButton"));
		Assert.Equal(Settings.soundVolume, Player.GetComponent<playerFunctions>().audio1.volume);
		Assert.True(gameControl.gameModes[0].distance > d);
		// Escape pauses again, and Quit ends the run back at the start screen without a Player.
		p.Do("key escape", "send Pause Pressed Quit", "wait 3");
		Assert.False(gameControl.gameStarted);
		Assert.True(Shown("/StartScreen") && !Shown("/Player"));
		p.NoErrorSinceStart();
	}

	[Fact]
	public void RunStartItemsComeFromTheStockRocketFourHundredMetresDoubleCoinsAndSecondChance()
	{
		Play p = new Play().ToGame().Do("wait 0.5");
		// Each item's stock starts at 2. The next assert shows starting a run takes one of each.
		foreach (string id in new[] { "double_coin", "second_chance", "rocket_start_01" }) MoreChance.setValue(id, 2);
		p.Do("send StartScreen StartGame", "wait 6");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "double_coin", "second_chance", "rocket_start_01" }.Select(MoreChance.getValue));
		Assert.True(gameControl.doubleCoin && gameControl.shopSecondChance && playerControl.rocketMan);
		p.Do("wait 8");
		Assert.False(playerControl.rocketMan);
		// The rocket start is over within eight more seconds, and the run has passed 400 metres.
		Assert.True(gameControl.finalDistances[0] >= 400);
		p.NoErrorSinceStart();
	}

	[Fact]
	public void ATutorialZoneShowsTheHintBeforeAHazardAndATapGoesOn()
	{
		Play p = new Play();
		while (Play.Find("/GameControl") == null) p.Host.Frames(1);
		Settings.tutorials[0] = 1;
		p.Do("wait 1", "button No", "wait 0.5");
		grouplistControl.groupList[0].assetEasy = new[] { "0;obstacledown;1" };
		obstaclegroupControl.createGroup = true;
		p.Do("send StartScreen StartGame", "wait 6");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("UI Root/Tutorial/BigZone"));
		Assert.Equal("tutorial1", Play.Find("UI Root/Tutorial/Title").GetComponent<UISprite>().spriteName);
		// The ok button resumes time, clears tutorials[0] and hides the hint.
		p.Do("send Tutorial Pressed ok", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Settings.tutorials[0]);
		Assert.False(Shown("UI Root/Tutorial/BigZone"));
	}

	[Fact]
	public void MusicFadesOutForTheRunAndBackForTheMenuAtTheSavedVolumes()
	{
		Play p = new Play();
		// The volumes are set before the game loads. The asserts read them back as the music's
		// volume, OT.sound's volume and the player's sound.
		Settings.musicVolume = 0.3f; Settings.masterVolume = 0.6f; Settings.soundVolume = 0.8f;
		p.ToGame().Do("wait 1");
		AudioSource music = Play.Find("/Music").GetComponent<AudioSource>();
		Assert.Equal("clip0", music.clip.name);
		Assert.Equal(0.3f, music.volume, 2);
		Assert.Equal(0.6f, OT.sound.volume, 2);
		grouplistControl.groupList[0].assetEasy = new[] { "0;decals_ground;1" };
		p.Do("send StartScreen StartGame", "wait 6");
		Assert.Equal(0, music.volume, 2);
		Assert.Equal(0.8f, Player.GetComponent<playerFunctions>().audio1.volume, 2);
		p.Do("key escape", "send Pause Pressed Quit", "wait 2");
		Assert.Equal("clip0", music.clip.name);
		Assert.Equal(0.3f, music.volume, 2);
	}

	// ---------- rules ----------

	[Fact]
	public void ASecondChanceRevivesOnceThenTheLastLifeEndsTheRunOnTheEndScreen()
	{
		Play p = new Play();
		// One life, and below one second chance. The first hit then turns on god mode instead of
		// ending the run, and clears shopSecondChance.
		Settings.playerLife = "1";
		p.ToGame().Do("wait 0.5");
		MoreChance.setValue("second_chance", 1);
		grouplistControl.groupList[0].assetEasy = new[] { "3;obstacledown;1" };
		obstaclegroupControl.createGroup = true;
		p.Do("send StartScreen StartGame");
		Await(p, () => playerControl.godMode, 15);
		p.Do("wait 0.1");
		Assert.Equal(1, playerControl.playerLife);
		Assert.True(!playerControl.playerDeath && playerControl.godMode && !gameControl.shopSecondChance);
		Assert.Equal("SECOND CHANCE", Text);
		// The next hit on the last life kills the player, the fade heads for "theend", and the
		// distance HUD is gone.
		Await(p, () => playerControl.playerDeath, 15);
		Assert.Equal("theend", ShipBreakerHost.Scenes.Fade.GetComponent<fadeFunction>().fadingTarget);
		Assert.False(Shown("UI Root/GUI/Left/DistGUI"));
	}

	[Fact]
	public void UnderGodModeHazardsCostNoLifeUntilItsTimeRunsOut()
	{
		// Power-up 7 gives god mode, counted in transforms[4]. The two obstacles that follow must
		// cost no life while it lasts.
		Play p = Run("3;powerup;7;0.9", "1;obstacledown;1", "1;obstacledown;2");
		Await(p, () => playerControl.godMan);
		p.Do("wait 0.1");
		Assert.True(Shown("UI Root/GUI/GodGUI"));
		Assert.Equal(1, gameControl.transforms[4]);
		Await(p, () => !playerControl.godMan);
		Assert.Equal(3, playerControl.playerLife);
		p.Do("wait 0.1");
		Assert.True(playerControl.normalMan && !Shown("UI Root/GUI/GodGUI"));
	}

	[Fact]
	public void FlashEndsAfterItsDurationAndAJetpackEndsOnADroneItSmashes()
	{
		Play p = Run("3;powerup;4;0.9");
		Await(p, () => playerControl.flashMan);
		float start = Time.time;
		Await(p, () => !playerControl.flashMan);
		// Precision 0 rounds both values to whole seconds before comparing.
		Assert.Equal(gameControl.FlashSettings.duration, Time.time - start, 0);
		Assert.True(playerControl.normalMan);

		p = Run("3;powerup;1;0.9");
		grouplistControl.groupList[1].assetEasy = new[] { "2;scdrone;1;0.9;0" };
		Await(p, () => playerControl.rocketMan);
		GameObject drone = null;
		// drone ?? keeps the first drone found, so the renderer check is on that same drone after
		// the jetpack ends.
		Await(p, () => (drone = drone ?? Nearest("Drone")) != null && !playerControl.rocketMan);
		Assert.Equal(0, playerControl.playMode);
		Assert.False(drone.renderer.enabled);
	}

	[Fact]
	public void TheLongestRocketStartInStockIsUsedFirst()
	{
		Play p = new Play().ToGame().Do("wait 0.5");
		foreach (string id in new[] { "rocket_start_01", "rocket_start_02", "rocket_start_03" }) MoreChance.setValue(id, 1);
		p.Do("send StartScreen StartGame", "wait 6");
		Assert.True(gameControl.rocketStart);
		// One of each rocket start is in stock, and only rocket_start_03's is spent.
		Assert.Equal(new[] { 1, 1, 0 }, new[] { "rocket_start_01", "rocket_start_02", "rocket_start_03" }.Select(MoreChance.getValue));
	}
}
