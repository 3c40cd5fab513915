// J13-J16: after the run. A run ends the way a hazard ends it (playerFunctions: the death cause, then decreaseLife
// on the last life); then the fade, the lucky wheel, the end screen and its buttons; the rules they rest on.
using System.IO;
using ShipBreakerHost;
using UnityEngine;
using Xunit;

public class AfterRunTests
{

	/// <summary>The run has gone `metres` when a hazard of this cause (0 alien, 1 obstacle, 2 energy) takes the last life.</summary>
	static Play Die(Play p, float metres, int cause = 1)
	{
		gameControl.finalDistances[0] = metres;
		gameControl.deads[cause] = true;
		playerControl.playerLife = 1;
		playerControl.decreaseLife = true;
		return p.Do("wait 1.5");
	}

	/// <summary>
	/// Stats are stored as strings; int.Parse throws when an id holds no number, and that fails the
	/// test.
	/// </summary>
	static int Stat(string db, string id) { return int.Parse(PlayerStat.getValue(db, id)); }
	/// <summary>
	/// Camera height tells the screens apart here: 10 for the end screen, -10 for the wheel, 2.5
	/// for the running game.
	/// </summary>
	static float CamY { get { return Camera.main.transform.position.y; } }

	[Fact] // J13
	public void RestartFromTheEndScreenStartsANewRun()
	{
		Play p = Die(new Play().Run(), 300);
		Assert.NotNull(Play.Find("TheEnd"));
		Assert.Equal(10, CamY);
		p.Do("send TheEnd Pressed Restart", "wait 8", "show");
		Assert.Null(Play.Find("TheEnd"));
		Assert.Equal(2.5f, CamY);
		Assert.True(gameControl.gameStarted && !playerControl.playerDeath);
		// Eight seconds into the new run the distance counter has started again from near zero.
		Assert.InRange(gameControl.finalDistances[0], 1, 100);
		Assert.InRange(GameObject.FindGameObjectsWithTag("Player")[0].transform.position.y, 0.5f, 4.5f); // on the track again, at rest
		Assert.Null(Play.Find("Menu/MainMenu"));
		Assert.Contains("UI Root/GUI/Left/DistGUI: ", p.Log);
		Assert.Matches("Music: clip1, volume [0-9.]+, playing", p.Log); // J12: the restart screen's finish turns the run music on
	}

	[Fact] // J14, and the 1000 m rule's upper side
	public void PastAThousandMetresTheWheelSpinsStopsOnSpaceAndPaysItsPrize()
	{
		// 1001 m is just past the limit; the J15 test covers exactly 1000 m, where no wheel opens.
		Play p = Die(new Play().Run(), 1001);
		OTSprite wheel = Play.Find("LuckyWheel/Wheel").GetComponent<OTSprite>();
		Assert.Equal(-10, CamY);
		// Opening the wheel counts one wheel game.
		Assert.Equal(1, Stat("lucky", "game"));
		p.Do("wait 2");
		float a = wheel.rotation;
		// Space stops the wheel, and 4 s lets it slow down to rest.
		p.Do("wait 0.5", "key space", "wait 4");
		Assert.NotEqual(a, wheel.rotation);
		Assert.True(luckywheelControl.rotationFinish);
		// Slots are 15 degrees apart, 24 in a full turn. A rest at 45 gives id 3, and the next
		// assert checks that the wheel rests exactly on a slot.
		int id = (int)wheel.rotation / 15;
		Assert.Equal(id * 15, wheel.rotation);
		string won = Scenes.WheelPrizes[id];
		// A new spin counts one more wheel game, so "game" becomes 2; any other prize counts once
		// under its own name.
		Assert.Equal(won == "newspin" ? 2 : 1, Stat("lucky", won == "newspin" ? "game" : won));
	}

	/// <summary>The wheel opened as the fade opens it, every prize set to this one; spun up and stopped by its button.</summary>
	static Play Spin(string prize)
	{
		Play p = new Play().ToGame();
		// Takes the wheel from the fade's field and opens it as the fade would, so no run has to
		// be played to its end.
		GameObject w = Scenes.Fade.GetComponent<fadeFunction>().luckywheel;
		// With null the wheel keeps its own prizes; otherwise every slot is renamed, so the prize
		// is the same wherever the wheel stops.
		if (prize != null) foreach (prize z in w.GetComponent<luckywheelControl>().prizes) z.name = prize;
		w.SetActiveRecursively(true);
		// 2.2 s spins the wheel up before its button stops it.
		return p.Do("wait 2.2", "send LuckyWheel/Button StopWheel");
	}

	[Theory]
	[InlineData("jackpot", 1000, null, true)]
	[InlineData("500coin", 500, null, true)]
	[InlineData("1500coin", 1500, null, true)]
	[InlineData("doublecoin", 0, "double_coin", true)]
	[InlineData("rocketstart", 0, "rocket_start_01", true)]
	[InlineData("notwin", 0, null, true)]
	[InlineData("secondchance", 0, null, false)]
	public void EachPrizeDoesWhatTheWheelSays(string prize, int coins, string moreChance, bool toTheEnd)
	{
		Play p = Spin(prize).Do("wait 5");
		Assert.Equal(1, Stat("lucky", prize));
		// Coins start at 0 here, so a coin prize shows its full amount and every other prize shows
		// 0.
		Assert.Equal(coins, gameControl.coins);
		// The double coin and rocket start prizes each add one to their more-chance stock.
		if (moreChance != null) Assert.Equal(1, MoreChance.getValue(moreChance));
		// Five more seconds close the wheel.
		p.Do("wait 5");
		Assert.Null(Play.Find("LuckyWheel"));
		Assert.Equal(toTheEnd, Play.Find("TheEnd") != null);
		// A second chance skips the end screen and puts the camera back at the run's 2.5.
		Assert.Equal(toTheEnd ? 10 : 2.5f, CamY);
	}

	[Fact]
	public void ANewSpinSpinsAgainAndCountsAnotherGame()
	{
		Play p = Spin("newspin").Do("wait 5");
		Assert.Equal(2, Stat("lucky", "game"));
		// pressedButton is false again for the new spin.
		Assert.False(luckywheelControl.pressedButton);
		float a = Play.Find("LuckyWheel/Wheel").GetComponent<OTSprite>().rotation;
		// 1.3 s later the wheel has turned, so the new spin has started on its own.
		p.Do("wait 1.3");
		Assert.NotEqual(a, Play.Find("LuckyWheel/Wheel").GetComponent<OTSprite>().rotation);
	}

	[Fact]
	public void AWheelStoppingPast352DegreesPaysPrizeZero()
	{
		Play p = Spin(null);
		OTSprite wheel = Play.Find("LuckyWheel/Wheel").GetComponent<OTSprite>();
		// d starts at 1 so the loop is entered. The loop ends once the wheel turns less than 0.2
		// degrees in a frame but has not stopped, that is, while it is slowing down.
		for (float d = 1; d >= 0.2f || d == 0;)
		{
			float r = wheel.rotation;
			p.Host.Frames(1);
			// DeltaAngle measures the step across the wrap from 360 to 0, so 359 to 1 gives 2.
			d = Mathf.DeltaAngle(r, wheel.rotation);
		}
		// 355 is past 352.5, the midpoint between the slots at 345 and 360, so the wheel is
		// expected to settle at 360, read as 0.
		wheel.rotation = 355; // slowing down, a few frames before it stops
		p.Do("wait 4");
		Assert.Equal(0, wheel.rotation);
		Assert.Equal(1, Stat("lucky", Scenes.WheelPrizes[0]));
	}

	[Fact] // J15, and the 1000 m rule's lower side
	public void AtAThousandMetresTheEndScreenShowsTheRunAndSavesItsStats()
	{
		Play p = new Play().Run();
		gameControl.coins = 40;
		Die(p, 1000).Do("show");
		Assert.Null(Play.Find("LuckyWheel"));
		Assert.Contains("TheEnd/Left/Distance: 1000 m", p.Log);
		Assert.Contains("TheEnd/Left/Coins: 40", p.Log);
		// XP is a tenth of the distance: 1000 m gives 100, and the level test's 500 m give 50.
		Assert.Contains("TheEnd/Left/XP: 100 XP", p.Log);
		// In order: player xp and coins, the coin sum and best, one game, the distance sum and
		// best, one obstacle death (cause 1), and the 1000 m counted for the first shoes.
		Assert.Equal(new[] { 100, 40, 40, 40, 1, 1000, 1000, 1, 1000 }, new[] { Stat("player", "xp"), Stat("player", "coin"), Stat("sum", "coin"), Stat("best", "coin"),
			Stat("sum", "game"), Stat("sum", "dist"), Stat("best", "dist"), Stat("death", "deathobstacle"), Stat("shoes", "shoes1") });
		Assert.Contains("dist=1000|", SaveLoadData.LoadDataFromFile(p.Dir, "sumstats.dat"));
		Assert.Equal(1, Chartboost.CBBinding.interstitialsShown);
		Assert.Contains(GameCenterBinding.scores, s => s.category == "best_distance" && s.value == 1000);
		// The data sheet shows the XP 3 s later.
		p.Do("wait 3", "show");
		Assert.Contains("TheEnd/DataSheet/Xp: 100", p.Log);
	}

	[Fact]
	public void ASecondRunAddsToTheSumsKeepsTheBestAndCountsEachDeath()
	{
		Play p = new Play().Run();
		// Headshots from each run add up, 3 + 1 = 4, while the best stays 3.
		gameControl.headshot[0] = 3;
		// Cause 0 ends the first run as an alien death; after the restart, 6 s pass before the
		// second death, by energy (cause 2).
		Die(p, 600, 0).Do("send TheEnd Pressed Restart", "wait 6");
		gameControl.headshot[0] = 1;
		Die(p, 300, 2);
		// Distances sum to 900 and the best stays 600; shoes1 collects the distance of both runs.
		Assert.Equal(new[] { 2, 900, 600, 4, 3, 1, 1, 900 }, new[] { Stat("sum", "game"), Stat("sum", "dist"), Stat("best", "dist"),
			Stat("sum", "headshot"), Stat("best", "headshot"), Stat("death", "deathalien"), Stat("death", "deathenergy"), Stat("shoes", "shoes1") });
		Assert.Equal(1, Chartboost.CBBinding.interstitialsShown); // at most one advert a minute
	}

	[Fact]
	public void TheXpCountLevelsUpWhenItPassesTheNextLevel()
	{
		Play p = new Play().Run();
		// 400 XP is under the level 1 limit of 425, and this run's 500 m add 50.
		PlayerStat.setValue("player", "xp", "400");
		Die(p, 500).Do("show");
		Assert.Contains("TheEnd/DataSheet/Level: 1", p.Log);
		Assert.Contains("TheEnd/DataSheet/XpLimit: / 425", p.Log);
		// After 5 s the count passes 425, which gives level 2 with 1100 as the next limit.
		p.Do("wait 5", "show");
		Assert.Contains("TheEnd/DataSheet/Level: 2", p.Log);
		Assert.Contains("TheEnd/DataSheet/XpLimit: / 1100", p.Log);
		Assert.Contains("TheEnd/DataSheet/Xp: 450", p.Log);
		Assert.Equal(2, Stat("player", "level"));
	}

	[Theory]
	[InlineData("Home")]
	[InlineData("Shop")]
	[InlineData("GameCenter")]
	[InlineData("Facebook")]
	public void EndScreenButtonsGoWhereTheySay(string button)
	{
		Play p = Die(new Play().Run(), 200).Do("send TheEnd Pressed " + button, "wait 2");
		// Game Center and Facebook keep the end screen open; Home and Shop leave it for the start
		// screen.
		Assert.Equal(button == "GameCenter" || button == "Facebook", Play.Find("TheEnd") != null);
		if (button == "GameCenter") { Assert.Equal(1, Social.leaderboardShown); return; }
		if (button == "Facebook") { Assert.Contains("http://www.facebook.com/PelriNia", Application.openedURLs); return; }
		Assert.NotNull(Play.Find("StartScreen"));
		Assert.Equal(2.5f, CamY);
		// the main menu takes the flag and opens the shop when it is in the start screen
		if (button == "Shop") Assert.True(MainMenuControl.forceToOpenItems || Camera.main.transform.position.x == -20);
	}

	[Fact] // J16
	public void ThePictureIsSavedPostedAndZoomedAndTheFifthGameAsksForAReview()
	{
		Play p = new Play().Run();
		// Four games are summed, so this run is the fifth, and it brings up the review alert
		// checked at the end.
		PlayerStat.setValue("sum", "game", "4");
		Die(p, 200).Do("send TheEnd Pressed SavePic", "wait 4.5");
		Assert.True(File.Exists(Path.Combine(p.Dir, "shipbreaker.png")));
		Assert.Single(EtceteraBinding.album);
		Assert.Null(EtceteraBinding.activityLabel); // the "Please wait..." view is gone once the picture is saved
		Assert.Equal(0, Play.Find("TheEnd/Right/btnFacebook").transform.eulerAngles.z);
		p.Do("send TheEnd Pressed postPicToFb", "wait 4");
		Assert.True(FacebookBinding.isSessionValid());
		Assert.Contains(Facebook.instance.posts, s => s.StartsWith("image: "));
		Assert.Null(EtceteraBinding.activityLabel);
		Material pic = Play.Find("TheEnd").GetComponent<theEndDisplayControl>().screenMat;
		// The cropped view is 228 by 210 pixels of a 1136 by 640 picture, doubled: about 0.401 by
		// 0.656.
		Assert.Equal(new Vector2(228f / 1136 * 2, 210f / 640 * 2), pic.mainTextureScale);
		// Each ResizePic switches between the crop and the whole picture.
		p.Do("send TheEnd ResizePic", "wait 1");
		Assert.Equal(new Vector2(1, 1), pic.mainTextureScale); // the whole picture
		p.Do("send TheEnd ResizePic", "wait 1");
		Assert.Equal(new Vector2(228f / 1136 * 2, 210f / 640 * 2), pic.mainTextureScale);
		Assert.Contains("Alert: ", p.Log);
		// Answering the alert leaves the end screen; the test accepts either the free coins flag
		// or the camera at x -160.
		p.Do("alert I want!", "wait 2");
		Assert.Null(Play.Find("TheEnd"));
		Assert.True(MainMenuControl.forceToOpenFreeCoins || Camera.main.transform.position.x == -160);
	}
}
