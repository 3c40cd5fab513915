// J1: loading scene, settings and stats files, save and load across starts; the rules J1 rests on.
using System.IO;
using UnityEngine;
using Xunit;

public class LoadSaveTests
{
	[Fact]
	public void FirstStartWritesSavesAndLoadsTheGameScene()
	{
		// ToGame passes through the loading scene into the game scene.
		Play p = new Play().ToGame();
		Assert.Equal("game", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("MainPage"));
		// Quit writes the settings and stats files; avgstats.dat is not among them.
		p.Do("quit");
		Assert.StartsWith("ShipBreaker|v1.0|", SaveLoadData.LoadDataFromFile(p.Dir, "settings.dat"));
		Assert.StartsWith("ShipBreaker|coin=0|xp=0|level=1|", SaveLoadData.LoadDataFromFile(p.Dir, "playerstats.dat"));
		Assert.Contains("game=0|", SaveLoadData.LoadDataFromFile(p.Dir, "sumstats.dat"));
		Assert.False(File.Exists(Path.Combine(p.Dir, "avgstats.dat")));
	}

	[Fact]
	public void AStatSavedInOneStartIsReadInTheNext()
	{
		Play first = new Play().ToGame();
		PlayerStat.setValue("player", "coin", "321");
		first.Do("quit");
		// Passing the first start's folder makes the second start read its files.
		new Play(first.Dir).ToGame();
		Assert.Equal("321", PlayerStat.getValue("player", "coin"));
	}

	[Fact]
	public void SaveCipherRoundTrips()
	{
		// The Play only sets things up and is not used afterwards.
		new Play();
		string data = "ShipBreaker|coin=15|xp=2000|";
		string saved = SaveLoadData.CreateSaveDataFromData(data);
		// The saved form differs from the plain text and turns back into it exactly.
		Assert.NotEqual(data, saved);
		Assert.Equal(data, SaveLoadData.CreateDataFromSaveData(saved));
	}

	[Fact]
	public void LevelLimitsFollowTheLevelAndXpRaisesIt()
	{
		new Play().ToGame();
		PlayerStat.setValue("player", "level", "3");
		// Level 3 runs from 1100 XP up to 2225.
		PlayerStat.RefreshLevelLimits();
		Assert.Equal("1100", PlayerStat.getValue("player", "levelstart"));
		Assert.Equal("2225", PlayerStat.getValue("player", "nextlevel"));
		// 2224 is one short, so the level stays 3; exactly 2225 gives level 4 and moves levelstart
		// up to 2225.
		PlayerStat.setValue("player", "xp", "2224");
		PlayerStat.RefreshLevel();
		Assert.Equal("3", PlayerStat.getValue("player", "level"));
		PlayerStat.setValue("player", "xp", "2225");
		PlayerStat.RefreshLevel();
		Assert.Equal("4", PlayerStat.getValue("player", "level"));
		Assert.Equal("2225", PlayerStat.getValue("player", "levelstart"));
	}

	[Fact]
	public void MissingTablesAndIdsAreReportedAndChangeNothing()
	{
		Play p = new Play().ToGame();
		Assert.Null(PlayerStat.getValue("nope", "coin"));
		Assert.Contains("ERROR: There is no 'nope' table!", p.Log);
		// gems is not an id of the player table: the set and the increase both log an error and
		// store nothing.
		PlayerStat.setValue("player", "gems", "5");
		PlayerStat.increaseValue("player", "gems", 5);
		Assert.Contains("ERROR: Wrong data! db: player, id: gems, val: 5", p.Log);
		PlayerStat.setValueIfBigger("best", "dist", 40);
		// The smaller value leaves the best at 40.
		PlayerStat.setValueIfBigger("best", "dist", 10);
		Assert.Equal("40", PlayerStat.getValue("best", "dist"));
	}
}
