// J5 obstacle groups and J6 coins in a run; the rules they rest on: group-line parsing and the coin's value.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ObstacleTests
{
	/// <summary>
	/// Counts live objects with exactly this name. Pooled objects that have been switched off fail
	/// activeInHierarchy, so a recycled obstacle no longer counts.
	/// </summary>
	static int Active(string name) { return Engine.objects.Count(g => g.name == name && g.activeInHierarchy); }
	/// <summary>
	/// Sums Active over prefix+from through prefix+to inclusive. For example, ("Decal_", 1, 9)
	/// counts Decal_1 to Decal_9, because Range gets to - from + 1 = 9 items.
	/// </summary>
	static int Active(string prefix, int from, int to) { return Enumerable.Range(from, to - from + 1).Sum(i => Active(prefix + i)); }

	/// <summary>
	/// The kind is anchored and may only be followed by digits. So "Decal_" matches Decal_3 but not
	/// DecalCeil_6, and "Coin" matches Coin but not CoinHit or earnedCoin_. The kind goes into the
	/// pattern unescaped, so it must hold no regex metacharacters.
	/// </summary>
	static GameObject[] Live(string kind) { return Engine.objects.Where(g => g.activeInHierarchy && Regex.IsMatch(g.name, "^" + kind + "[0-9]*$")).ToArray(); }

	[Fact]
	public void GroupsFromTheShippedListsSpawnObstaclesDecalsAndCoinsAheadAndAHazardCostsALife()
	{
		// A real run on the shipped group lists, so what spawns comes from those lists and the
		// seeded Random that Play sets up.
		Play p = new Play().Run();
		Assert.Equal(new[] { 4, 2, 2 }, new[] { grouplistControl.groupList[0].assetEasy.Length, grouplistControl.groupList[0].assetMedium.Length, grouplistControl.groupList[0].assetHard.Length });
		// Group texts are lines joined by "\n", the same form Group builds below. This one opens
		// with a coin line.
		Assert.StartsWith("1;coin;1;0.9\n", grouplistControl.groupList[0].assetEasy[0]);
		System.Collections.Generic.HashSet<string> seen = new System.Collections.Generic.HashSet<string>();
		// The farthest x, relative to the camera, that any live object of the five kinds reached.
		float edge = 0;
		// Twelve one-second steps of play, sampling every live object of the five kinds after each
		// step.
		for (int s = 0; s < 12; s++)
		{
			p.Do("wait 1");
			float cam = Camera.main.transform.position.x;
			foreach (string kind in new[] { "ObstacleDown", "ObstacleUp", "DecalCeil_", "Decal_", "Coin" })
				foreach (GameObject g in Live(kind))
				{
					seen.Add(kind);
					// An object still live more than 4.44 + 0.6 units behind the camera counts as
					// having left the view without going back to its pool.
					Assert.True(g.transform.position.x > cam - 4.44f - 0.6f, g.name + " left the view but was not given back");
					edge = Mathf.Max(edge, g.transform.position.x - cam);
				}
		}
		// Every kind was seen at least once. The order is ordinal, where 'C' sorts before '_', so
		// DecalCeil_ comes before Decal_.
		Assert.Equal(new[] { "Coin", "DecalCeil_", "Decal_", "ObstacleDown", "ObstacleUp" }, seen.OrderBy(n => n, System.StringComparer.Ordinal));
		Assert.True(edge > 4.44f, "groups spawn past the view's right edge");
		// Within the twelve seconds some hazard hit the player: a life is gone from the three, and
		// deads[1] is set.
		Assert.True(playerControl.playerLife < 3 && gameControl.deads[1]);
		// Only the log from the first "> send" on is checked, so messages from loading do not
		// count here.
		Assert.DoesNotContain("Error", p.Log.Substring(p.Log.IndexOf("> send")));
	}

	[Fact]
	public void CoinsSpinArePickedUpCountedAndRecycled()
	{
		Play p = new Play().Run();
		GameObject coin = null;
		// Single frames, at most 900, until the first coin is live.
		for (int i = 0; i < 900 && coin == null; i++) { p.Host.Frames(1); coin = Live("Coin").FirstOrDefault(); }
		OTAnimatingSprite spin = coin.GetComponent<OTAnimatingSprite>();
		// The coin may not be on its spin frameset at once, so up to 120 frames are allowed for it
		// to switch to "Anim".
		for (int i = 0; i < 120 && spin.animationFrameset != "Anim"; i++) p.Host.Frames(1);
		Assert.Equal("Anim", spin.animationFrameset);
		GameObject[] before = null;
		// before is sampled ahead of each frame. When coins first reaches 1, it therefore holds
		// the coins that were live just before the pickup, and one of them must since have been
		// switched off.
		for (int i = 0; i < 900 && gameControl.coins == 0; i++) { before = Live("Coin"); p.Host.Frames(1); }
		Assert.Equal(1, gameControl.coins);
		Assert.Contains(before, c => !c.activeInHierarchy);
		// Exactly one floating label is live right after the first pickup.
		GameObject label = Live("earnedCoin_").Single();
		Assert.Equal("+1", label.transform.Find("Label").GetComponent<UILabel>().text);
		// The label's y is recorded so the next check can see it rise during the following half
		// second.
		float y = label.transform.Find("Label").position.y;
		p.Do("wait 0.5");
		Assert.True(label.transform.Find("Label").position.y > y);
		p.Do("wait 1");
		// A second later the whole label is switched off.
		Assert.False(label.activeInHierarchy);
		// The HUD coin counter shows the same number as gameControl.coins.
		Assert.Equal(gameControl.coins.ToString(), Play.Find("UI Root/GUI/Left/CoinGUI").GetComponent<UILabel>().text);
		p.Do("wait 10");
		Assert.True(gameControl.coins > 1);
	}

	/// <summary>The game scene before a run: the only group the spawner can pick is made of these lines.</summary>
	static Play Group(params string[] lines)
	{
		// ToGame stops at the start screen, so the group list is swapped before any run begins.
		Play p = new Play().ToGame();
		// The whole easy list is replaced by one text, so this group is the spawner's only easy
		// choice.
		grouplistControl.groupList[0].assetEasy = new[] { string.Join("\n", lines) };
		// Distance is reset to 0, so the gap fields in the lines are measured from here.
		gameControl.gameModes[0].distance = 0;
		obstaclegroupControl.createGroup = true;
		return p;
	}

	[Fact]
	public void GroupLinesPickIdsFromSingleRangeListAndStar()
	{
		// The id field forms tried are a single id, a range a-b, a comma list, and *. The asserts
		// below show each line spawns exactly one object.
		Play p = Group("0;obstacledown;12", "0;obstacledown;3-4", "0;obstacleup;2,5,14", "0;decals_ground;*", "0;decals_ceil;6");
		p.Do("wait 0.2");
		Assert.Equal(1, Active("ObstacleDown12"));
		Assert.Equal(1, Active("ObstacleDown3") + Active("ObstacleDown4"));
		Assert.Equal(1, Active("ObstacleUp2") + Active("ObstacleUp5") + Active("ObstacleUp14"));
		// The * on decals_ground lands on one of Decal_1 to Decal_9.
		Assert.Equal(1, Active("Decal_", 1, 9));
		Assert.Equal(1, Active("DecalCeil_6"));
	}

	[Fact]
	public void StarCanPickTheLastIdOfTheList()
	{
		// Twelve * lines, each of which must land on the replaced three-id list.
		Play p = Group(Enumerable.Repeat("0;obstacledown;*", 12).ToArray());
		// The list is replaced after Group but before any wait, so the spawner reads it when it
		// builds the group.
		obstacleControl.Instance.obstaclesDown = new[] { 16, 17, 18 };
		p.Do("wait 0.5");
		Assert.Equal(12, Active("ObstacleDown", 16, 18));
		// With the fixed seed, at least one pick is 18, the list's last entry.
		Assert.True(Active("ObstacleDown18") > 0);
	}

	[Fact]
	public void GapsWaitForTheDistanceAndCoinLinesWithoutGapMakeAColumn()
	{
		// The first field is the gap. Three coin lines with gap 0 spawn together at the y values
		// given in their fourth field, forming a column. Obstacle 12 waits for distance 2.
		// Obstacle 13's gap of 1-2 is counted on from there, so it is out at 4 but not at 2.9.
		Play p = Group("0;coin;1;1.5", "0;coin;1;2", "0;coin;1;2.5", "2;obstacledown;12", "1-2;obstacledown;13");
		p.Do("wait 0.2");
		// Exact float equality is used because these y values come straight from the line text.
		Assert.Equal(new[] { 1.5f, 2f, 2.5f }, Engine.objects.Where(g => g.name == "Coin" && g.activeInHierarchy).Select(g => g.transform.position.y).OrderBy(y => y));
		gameControl.gameModes[0].distance = 1.9f;
		p.Do("wait 0.2");
		Assert.Equal(0, Active("ObstacleDown12"));
		gameControl.gameModes[0].distance = 2;
		p.Do("wait 0.2");
		Assert.Equal(1, Active("ObstacleDown12"));
		gameControl.gameModes[0].distance = 2.9f;
		p.Do("wait 0.2");
		Assert.Equal(0, Active("ObstacleDown13"));
		gameControl.gameModes[0].distance = 4;
		p.Do("wait 0.2");
		Assert.Equal(1, Active("ObstacleDown13"));
		// Once every line has spawned, the spawner clears createGroup.
		Assert.False(obstaclegroupControl.createGroup);
	}

	[Fact]
	public void AMovingObstacleGoesDownToALowerLimitOfZero()
	{
		Play p = Group("0;obstacledown;4");
		p.Do("wait 0.2");
		// Obstacle id 4 carries obstacle4Functions, whose minY and maxY bound its sprite's
		// movement.
		obstacle4Functions o = Engine.objects.Single(g => g.name == "ObstacleDown4" && g.activeInHierarchy).GetComponent<obstacle4Functions>();
		o.minY = 0; o.maxY = 0.8f;
		// low starts at 1, above maxY 0.8, so the first sample replaces it.
		float low = 1;
		for (int i = 0; i < 300; i++) { p.Host.Frames(1); low = Mathf.Min(low, o.sprite.position.y); }
		// Over 300 frames the sprite must come within 0.1 of the zero lower limit.
		Assert.True(low < 0.1f, "lowest " + low);
	}

	[Fact]
	public void AGroupDroppedInsideALoopLeavesTheNextObstaclesPlain()
	{
		Play p = Group("0;obstacledown;9", "0;obstacleup;6");
		p.Do("wait 0.2");
		// A second group is asked for 0.2 seconds after the first, while the first group's objects
		// are still live.
		grouplistControl.groupList[0].assetEasy = new[] { "0;obstacledown;12\n0;obstacleup;2" };
		obstaclegroupControl.createGroup = true;
		p.Do("wait 0.2");
		// Both obstacles of the second group spawn.
		Assert.Equal(2, Active("ObstacleDown12") + Active("ObstacleUp2"));
		// The whole log is checked here, not only the part since the run started.
		Assert.DoesNotContain("Error", p.Log);
	}

	[Fact]
	public void ACoinIsWorthItsValueAndTwiceThatWithDoubleCoin()
	{
		new Play().ToGame();
		// A coin is built with OT.CreateObject, and its CoinHit child's trigger is driven
		// directly, with no run.
		coinHitFunction hit = OT.CreateObject("Coin").transform.Find("CoinHit").GetComponent<coinHitFunction>();
		// Only the collider on the object tagged "Player" counts. "Other" keeps the default tag.
		GameObject player = new GameObject("Player") { tag = "Player" }, other = new GameObject("Other");
		gameControl.coins = 0;
		gameControl.doubleCoin = false;
		// Traced: 0 goes to 1 on the player's hit, stays 1 for the other object, then goes to 3
		// once doubleCoin adds 2.
		hit.OnTriggerEnter(player.AddComponent<BoxCollider>());
		Assert.Equal(1, gameControl.coins);
		hit.OnTriggerEnter(other.AddComponent<BoxCollider>());
		Assert.Equal(1, gameControl.coins);
		gameControl.doubleCoin = true;
		hit.OnTriggerEnter(player.GetComponent<BoxCollider>());
		Assert.Equal(3, gameControl.coins);
		// gameControl's statics outlive this test. Tests run one at a time in one process, per the
		// assembly attribute in Play, so the flag is reset here.
		gameControl.doubleCoin = false;
	}
}
