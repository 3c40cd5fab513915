// J2-J4: the start screen and the character's run-in, the run (distance, speed, backgrounds), jumps and gravity
// boots; then the rules they rest on.
using UnityEngine;
using Xunit;

public class RunTests
{
	/// <summary>
	/// Height of the root Player object.
	/// </summary>
	static float Y { get { return Play.Find("/Player").transform.position.y; } }
	/// <summary>
	/// The boot meter's width as its x scale. The asserts take 240 as full.
	/// </summary>
	static float Boot { get { return Play.Find("UI Root/GUI/Right/BootGUI").transform.localScale.x; } }

	[Fact]
	public void TouchToPlayRunsTheCharacterInAndStartsTheRun()
	{
		Play p = new Play().ToGame();
		Assert.NotNull(Play.Find("/StartScreen/Touch2Play"));
		Assert.False(gameControl.gameStarted);
		// StartGame removes the start screen at once. The run-in character shows first, and Player
		// replaces it two seconds later.
		p.Do("wait 2", "send StartScreen StartGame");
		Assert.Null(Play.Find("/StartScreen"));
		Assert.NotNull(Play.Find("/Karakter/Karakter"));
		p.Do("wait 2");
		Assert.True(gameControl.gameStarted);
		Assert.NotNull(Play.Find("/Player/Player_Head"));
		Assert.NotNull(Play.Find("UI Root/GUI/Left/DistGUI"));
		p.NoErrorSinceStart();
	}

	[Fact]
	public void TheRunScrollsCountsDistanceAndSpeedsUpEveryTimeStep()
	{
		Play p = new Play().Run();
		float cam = Camera.main.transform.position.x, start = gameControl.gameModes[0].targetSpeed;
		p.Do("wait 7");
		Assert.True(Camera.main.transform.position.x > cam + 10);
		Assert.Matches("^[1-9][0-9]*M$", Play.Find("UI Root/GUI/Left/DistGUI").GetComponent<UILabel>().text);
		Assert.InRange(int.Parse(Play.Find("UI Root/GUI/Left/CoinGUI").GetComponent<UILabel>().text), 0, gameControl.coins);
		// After seven seconds, targetSpeed has risen by exactly one speedStep, to three decimals.
		Assert.Equal(start + Settings.speedStep, gameControl.gameModes[0].targetSpeed, 3);
		Assert.True(Play.Find("/Layers/Layer2").transform.position.x > 7.5f);
		p.NoErrorSinceStart();
	}

	[Fact]
	public void ChainedRunsKeepTheNumberOfObjectsLevel()
	{
		Play p = new Play().Run();
		int[] counts = new int[3];
		for (int r = 0; r < 3; r++)
		{
			// Up to 120 seconds per run to die. The object count is taken at each death, then the
			// run restarts, and the third count must stay within 50 of the first.
			for (int i = 0; i < 120 && !playerControl.playerDeath; i++) p.Do("wait 1");
			Assert.True(playerControl.playerDeath);
			counts[r] = Engine.objects.Count;
			p.Do("wait 3", "send TheEnd Pressed Restart", "wait 8");
		}
		Assert.InRange(counts[2], counts[0] - 50, counts[0] + 50);
	}

	[Fact]
	public void ATapOnTheGroundJumpsAndATapInTheAirFlipsTheBoots()
	{
		Play p = new Play().Run();
		Assert.True(playerControl.publicCanMove && playerControl.onGround);
		float ground = Y;
		p.Do("tap", "wait 0.1");
		Assert.True(Y > ground + 0.3f && !playerControl.onGround);
		p.Do("wait 1.5");
		Assert.True(playerControl.onGround);
		Assert.Equal(ground, Y, 1);
		// The second tap comes in the air, so it flips the boots, and the player ends up on the
		// ceiling above y 4.
		p.Do("tap", "wait 0.1", "tap", "wait 2");
		Assert.True(playerControl.gravityBoot && playerControl.onGround, Y + " " + playerControl.gravityBoot);
		Assert.True(Y > 4 && Boot < 240);
		p.Do("tap", "wait 0.1", "tap", "wait 2");
		Assert.False(playerControl.gravityBoot);
		Assert.Equal(ground, Y, 1);
		p.NoErrorSinceStart();
	}

	[Fact]
	public void BootPowerDrainsWhileOnAndRechargesAfterTheChargeTime()
	{
		Play p = new Play().Run().Do("tap", "wait 0.1", "tap", "wait 2");
		Assert.True(playerControl.gravityBoot);
		// After about two seconds on, the meter sits near 60 percent of 240. It drains below 5 by
		// 3.2 seconds more, and the boots switch off.
		Assert.InRange(Boot, 240 * 0.55f, 240 * 0.65f);
		p.Do("wait 3.2");
		Assert.False(playerControl.gravityBoot);
		Assert.True(Boot < 5);
		// The meter stays empty for another 0.8 seconds, starts refilling within the next second,
		// and is full after eight more.
		p.Do("wait 0.8");
		Assert.True(Boot < 5);
		p.Do("wait 1");
		Assert.InRange(Boot, 5, 100);
		p.Do("wait 8");
		Assert.Equal(240, Boot, 1);
	}

	[Fact]
	public void DifficultyAndTheSpeedCapFollowTheDistance()
	{
		// Traced: difficulty is 0 up to 60, 1 from 60.5 through 150, and 2 at 151. canAccelerate
		// is false for 2.5 at level 0, true at level 1, and false at level 2 once targetSpeed
		// equals 3.6.
		GameModeClass m = new GameModeClass("Normal", 1.7f, 2.2f, 60, 2.9f, 150, 3.6f);
		m.targetSpeed = 2.5f;
		Assert.Equal(0, m.getDifficult());
		Assert.False(m.canAccelerate());
		m.distance = 60.5f;
		Assert.Equal(1, m.getDifficult());
		Assert.True(m.canAccelerate());
		m.distance = 150;
		Assert.Equal(1, m.getDifficult());
		m.distance = 151;
		m.targetSpeed = 3.6f;
		Assert.Equal(2, m.getDifficult());
		Assert.False(m.canAccelerate());
	}
}
