// J28 Game Center best distance and friends' markers, J29 Google Play Games consent.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameCenterTests
{
	/// <summary>
	/// Each Display marker becomes its label and its x position to one decimal, and the list is
	/// sorted so that it does not depend on the order in which the objects are found.
	/// </summary>
	static string[] Markers()
	{
		return GameObject.FindGameObjectsWithTag("Display").Select(g => g.transform.Find("Label").GetComponent<UILabel>().text + "@" + g.transform.localPosition.x.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture)).OrderBy(s => s).ToArray();
	}

	[Fact]
	public void TheRunsBestDistanceAndFriendsMarkersComeBackAtTheNextStart()
	{
		Play p = new Play();
		// The friend's score is added before the game loads.
		GameCenterBinding.AddScore("G:anna", "Anna", 400, "best_distance");
		p.Run();
		gameControl.finalDistances[0] = 250;
		gameControl.deads[1] = true;
		playerControl.playerLife = 1;
		playerControl.decreaseLife = true;
		// Quit saves; the next Play reads the same folder.
		p.Do("wait 1.5", "quit");
		Play next = new Play(p.Dir).Load().Do("wait 1");
		Assert.Equal("250", GameObject.Find("StartScreen/BestDist").GetComponent<UILabel>().text);
		// The friend's 400 and the run's own 250 give two markers, and the higher score sits
		// further along x.
		Assert.Equal(new[] { "Anna's \nBest@48.7", "Your\nBest@29.9" }, Markers());
		DisplayControl.Restart();
		next.Do("wait 1");
		// Restarting the display does not add the markers a second time.
		Assert.Equal(2, Markers().Length);
	}

	[Fact]
	public void TheOwnScoreIsNoFriendAndMarkersWithinOneUnitStaySingle()
	{
		Play p = new Play();
		// The local player's score gives only the own marker.
		GameCenterBinding.AddScore(GameCenterBinding.LocalPlayerId, "Me", 250, "best_distance");
		// A score of 252 puts its marker within one unit of the own 250, so only one marker is
		// shown.
		GameCenterBinding.AddScore("G:bob", "Bob", 252, "best_distance");
		p.Load().Do("wait 1");
		Assert.Contains("scores.Count: 2, friends.length: 3", p.Log);
		Assert.Equal(new[] { "Your\nBest@29.9" }, Markers());
	}

	[Fact]
	public void ConsentDialogBlocksTheStartUntilAnswered()
	{
		Play p = new Play().Load();
		Assert.Contains("button: Yes", GUI.drawn);
		startScreenControl start = GameObject.Find("StartScreen").GetComponent<startScreenControl>();
		// Starting before the consent is answered leaves the game unstarted.
		start.StartGame();
		Assert.False(gameControl.gameStarted);
		p.Do("button Yes", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("AllowGPG", 0));
		Assert.True(Social.localUser.authenticated);
		Assert.Empty(GUI.drawn);
		GPGHandler.ReportScore(123, GPGHandler.LB_BEST_DISTANCE);
		GPGHandler.ShowLeaderboards();
		Assert.Equal(123, Social.scores[GPGHandler.LB_BEST_DISTANCE]);
		Assert.Equal(1, Social.leaderboardShown);
	}

	[Fact]
	public void ConsentAnswersAreKeptOverStarts()
	{
		// After No, scores are not reported, and a later start from the same folder neither asks
		// again nor signs in.
		Play no = new Play().Load().Do("button No", "wait 0.1", "quit");
		GPGHandler.ReportScore(50, GPGHandler.LB_BEST_DISTANCE);
		Assert.Empty(Social.scores);
		new Play(no.Dir).Load();
		Assert.DoesNotContain("button: Yes", GUI.drawn);
		Assert.False(Social.localUser.authenticated);
		Play yes = new Play().Load().Do("button Yes", "wait 0.1", "quit");
		new Play(yes.Dir).Load();
		Assert.DoesNotContain("button: Yes", GUI.drawn);
		Assert.True(Social.localUser.authenticated);
	}
}
