// J17-J27: the menus from the main page, buttons sent as NGUI would; then the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>A started game with the coins given, the main menu opened, then the lines.</summary>
	static Play Menu(int coins, params string[] lines)
	{
		// Coins are set after ToGame and before the main menu opens; the given lines run once the
		// menu has had 1 s to open.
		Play p = new Play().ToGame();
		PlayerStat.setValue("player", "coin", "" + coins);
		return p.Do("send Menu/MainMenu Pressed OpenMain", "wait 1").Do(lines);
	}

	/// <summary>
	/// Two lines joined by '|': open the shop hub, then one of its lists. Callers split them.
	/// </summary>
	static string Shop(string menu) { return "send Menu/MainMenu Pressed Items|send Menu/Items Pressed " + menu; }
	static Play Open(int coins, string menu, params string[] lines) { return Menu(coins, Shop(menu).Split('|')).Do(lines); }
	static bool On(string path) { return GameObject.Find(path) != null; }
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
	static string Coins { get { return PlayerStat.getValue("player", "coin"); } }
	static string Saved(Play p, string file) { return SaveLoadData.LoadDataFromFile(p.Dir, file); }
	static Vector3 Cam { get { return Camera.main.transform.position; } }
	/// <summary>
	/// Path prefixes of the items in the outfit, shoe, upgrade and more-chance lists; the item name
	/// follows each one.
	/// </summary>
	const string O = "Menu/Outfits/List/Item - ", S = "Menu/Shoes/List/Item - ", U = "Menu/Updates/List/Item - ", M = "Menu/MoreChanceMenu/List/Item - ";

	[Fact]
	public void J17_MainMenuOpensMenusGoesBackAndAsksBeforeExit()
	{
		Play p = Menu(0);
		Assert.True(MainMenuControl.menuOpened);
		Assert.Equal(MainMenuControl.cameraMenuPosition, Cam);
		Assert.False(On("Menu/MainMenu/StartText"));
		p.Do("send Menu/MainMenu Pressed Settings");
		Assert.True(On("Menu/SettingsMenu"));
		// Settings moves the camera to x -100.
		Assert.Equal(-100, Cam.x);
		// Escape from an open menu closes the whole main menu and returns to the game camera.
		p.Do("key escape", "wait 1");
		Assert.False(MainMenuControl.menuOpened);
		Assert.Equal(gameControl.cameraPosition, Cam);
		Assert.True(On("Menu/MainMenu/StartText"));
		// A second escape, with no menu open, asks before exiting.
		p.Do("key escape");
		Assert.Contains("box: Do you want to exit?", GUI.drawn);
		p.Do("button No", "wait 0.1");
		Assert.Empty(GUI.drawn);
		p.Do("key escape", "button Yes");
		Assert.Contains("Application.Quit", p.Log);
		// One button sound between the menu's two fades.
		Assert.Equal(new[] { "menufade", "button", "menufade" }, Play.Find("Menu").audio.played.Select(c => c.name));
		p.Do("send Menu/MainMenu/btnItems Pressed");
		// Pressing the button switches it to its pressed sprite.
		Assert.Equal("menu_items_pressed", Play.Find("Menu/MainMenu/btnItems").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void J18_ShopHubOpensEachListAndGoesBack()
	{
		Play p = Menu(0);
		// Triples of the shop button, the menu it opens and the camera x there; for example,
		// Gravity opens Shoes at -60.
		string[] menus = { "Outfit", "Outfits", "-40", "Gravity", "Shoes", "-60", "Updates", "Updates", "-80", "More_chance", "MoreChanceMenu", "-120", "Buy", "Shop", "-200" };
		for (int i = 0; i < menus.Length; i += 3)
		{
			p.Do(Shop(menus[i]).Split('|'));
			Assert.True(On("Menu/" + menus[i + 1]));
			Assert.False(On("Menu/Items"));
			Assert.Equal(float.Parse(menus[i + 2]), Cam.x);
			p.Do("send Menu/" + menus[i + 1] + " Pressed Back");
			Assert.True(On("Menu/Items"));
			// Back returns each list to the hub at -20.
			Assert.Equal(-20, Cam.x);
		}
		p.Do("send Menu/Items Pressed Back");
		Assert.False(On("Menu/Items"));
		Assert.Equal(MainMenuControl.cameraMenuPosition.x, Cam.x);
	}

	[Fact]
	public void J19_OutfitBoughtAndSelectedIsSavedAndReadBackAtNextStart()
	{
		// 600 coins less the 500 helmet leave 100; Right2 then selects the helmet.
		Play p = Open(600, "Outfit", "send " + O + "Space helmet Purchase", "send " + O + "Space helmet/Right2 OnMouseUpAsButton");
		Assert.Equal("100", Coins);
		// Head 2 is the second outfit, index 1 in publicOutfits.
		Assert.Equal(2, Settings.playerHead);
		// The selected item shows Right3, and the basic helmet, no longer selected, shows Right2
		// again.
		Assert.True(On(O + "Space helmet/Right3"));
		Assert.True(On(O + "Basic helmet/Right2"));
		Assert.Equal("100", Text("Menu/Outfits/Coin/Text"));
		// 100 coins cannot buy the suit, so its buy button is off.
		Assert.False(Play.Find(O + "Space suit/Right/btnBuy").collider.enabled);
		p.Do("send Menu/Outfits Pressed Back", "quit");
		// The basic helmet and the bought helmet are both recorded as owned.
		Assert.Equal("ShipBreaker|SelectedHead=2|SelectedBody=1|head_0=true|head_1=true|body_0=true|", Saved(p, "shopoutfits.dat"));
		new Play(p.Dir).ToGame();
		Assert.Equal(2, Settings.playerHead);
		Assert.True(OutfitMenuControl.publicOutfits[1].purchased);
		Assert.Equal("100", Coins);
	}

	[Fact]
	public void J20_ShoesForTheLevelAreBoughtSelectedAndSaved()
	{
		Play p = Menu(3000);
		// Level 2 is set before the list opens; at level 1 these boots show a level requirement
		// instead of a buy button.
		PlayerStat.setValue("player", "level", "2");
		p.Do(Shop("Gravity").Split('|')).Do("send " + S + "Runner boots Purchase", "send " + S + "Runner boots/Right2 OnMouseUpAsButton");
		Assert.Equal(2, Settings.playerFoot);
		// 3000 less 1000 for the boots.
		Assert.Equal("2000", Coins);
		Assert.True(On(S + "Runner boots/Right3"));
		// The bar is 40 long plus 10 for each point of the boots' increase.
		Assert.Equal(40 + 10 * shoesControl.publicShoes[1].increase, Play.Find(S + "Runner boots/Left/Bar1/Bar").transform.localScale.x);
		// The next boots need level 4.
		Assert.Equal("4", Text(S + "Jumper boots/Right4/LvlReq"));
		p.Do("send Menu/Shoes Pressed Back", "quit");
		Assert.Equal("ShipBreaker|SelectedFoot=2|foot_0=true|foot_1=true|", Saved(p, "shopshoes.dat"));
		// A second start reads and rewrites the file without changing it.
		new Play(p.Dir).ToGame().Do("quit");
		Assert.Equal(2, Settings.playerFoot);
		Assert.True(GravityMenuControl.publicShoes[1].purchased);
		Assert.Equal("ShipBreaker|SelectedFoot=2|foot_0=true|foot_1=true|", Saved(p, "shopshoes.dat"));
	}

	[Fact]
	public void J21_UpgradeSetsGameControlLevelAndIsSaved()
	{
		// 3000 less 500 for the first level.
		Play p = Open(3000, "Updates", "send " + U + "God time 1 Purchase");
		Assert.Equal(1, gameControl.godTimeUpdate);
		Assert.Equal("2500", Coins);
		Assert.True(On(U + "God time 1/Right3"));
		p.Do("send Menu/Updates Pressed Back", "quit");
		Assert.Equal("ShipBreaker|god_time_1=true|", Saved(p, "shopupdates.dat"));
		new Play(p.Dir).ToGame();
		Assert.Equal(1, gameControl.godTimeUpdate);
	}

	[Fact]
	public void J22_MoreChanceSinglesAndPacksRaiseTheStock()
	{
		// A single adds 1 and a pack adds 5, 2500 coins in all: stock 6, with 500 coins left.
		Play p = Open(3000, "More_chance", "send " + M + "Double coin Purchase", "send " + M + "Double coin x5 Purchase");
		Assert.Equal(6, MoreChance.getValue("double_coin"));
		Assert.Equal("500", Coins);
		// The buy table counts the same 6.
		Assert.Equal("6", PlayerStat.getValue("buy", "double_coin"));
		Assert.Equal("Double coin    x6", Text(M + "Double coin/Left/Label"));
		Assert.Equal("Double coin x5    x2", Text(M + "Double coin x5/Left/Label")); // six in stock: two packs, rounded up
		p.Do("quit");
		Assert.Equal("ShipBreaker|double_coin=6|", Saved(p, "shopmorechance.dat"));
	}

	[Fact]
	public void J23_CoinPackListIsBuiltAtStart()
	{
		Play p = Open(0, "Buy");
		// The coin pack list is built and logged before the shop shows it.
		Assert.Contains("Lista keszitese!", p.Log);
		Assert.True(MenuControl.ShopMenuIsDone);
		Assert.Equal("$2.99", Text("Menu/Shop/List/Item - 50 000 coins/Right/Price"));
		Assert.Equal("50 000 coins", Text("Menu/Shop/List/Item - 50 000 coins/Left/Label"));
	}

	[Fact]
	public void J24_StatsShowValuesAndAveragesAndResetKeepsThePlayerTable()
	{
		Play p = new Play().ToGame();
		PlayerStat.setValue("player", "coin", "70");
		// Four games over 1000 m give 250 m a game.
		PlayerStat.setValue("sum", "game", "4");
		PlayerStat.setValue("sum", "dist", "1000");
		p.Do("send Menu/MainMenu Pressed OpenMain", "wait 1", "send Menu/MainMenu Pressed YourStat");
		Assert.Equal("4", Text("Menu/Stats/List/Item - 0 - 0/Value"));
		Assert.Equal("Distance a game", Text("Menu/Stats/List/Item - 3 - 0/Label"));
		Assert.Equal("250", Text("Menu/Stats/List/Item - 3 - 0/Value"));
		Assert.True(Play.Find("Menu/Stats/btnReset").collider.enabled);
		// The reset asks first. Once it is allowed, the game and average rows fall to 0, but the
		// player table keeps its 70 coins and level 1.
		p.Do("send Menu/Stats Pressed Reset");
		Assert.True(On("Menu/Stats/Popup"));
		p.Do("send Menu/Stats Pressed ResetAllowed", "wait 0.1");
		Assert.False(On("Menu/Stats/Popup"));
		Assert.Equal("0", Text("Menu/Stats/List/Item - 0 - 0/Value"));
		Assert.Equal("0", Text("Menu/Stats/List/Item - 3 - 0/Value"));
		Assert.Equal("70", Coins);
		Assert.Equal("1", PlayerStat.getValue("player", "level"));
	}

	[Fact]
	public void J25_SlidersSetVolumesAndSettingsDatKeepsThem()
	{
		Play p = Menu(0, "send Menu/MainMenu Pressed Settings");
		// The music slider starts at 0.5.
		Assert.Equal(0.5f, Play.Find("Menu/SettingsMenu/MusicSlider").GetComponent<UISlider>().sliderValue);
		// The sound slider sets the menu's audio sources; the music slider sets the Music object.
		p.Do("send Menu/SettingsMenu OnSliderSoundVolume 0.25", "send Menu/SettingsMenu OnSliderMusicVolume 0.75");
		Assert.Equal(0.25f, Settings.soundVolume);
		Assert.Equal(0.25f, Play.Find("Menu/SettingsMenu/HelperTop").audio.volume);
		Assert.Equal(0.25f, Play.Find("Menu").audio.volume);
		Assert.Equal(0.75f, Play.Find("/Music").audio.volume);
		p.Do("quit");
		// settings.dat keeps music 0.75 ahead of sound 0.25.
		Assert.StartsWith("ShipBreaker|v1.0|0.75|1|0.25|", Saved(p, "settings.dat"));
		new Play(p.Dir).ToGame();
		Assert.Equal(0.75f, Settings.musicVolume);
	}

	[Fact]
	public void J26_FreeCoinsOfflineOfferFacebookOnce()
	{
		// The free coins menu offers Facebook and no review.
		Play p = Menu(0, "send Menu/MainMenu Pressed FreeCoins");
		Assert.True(On("Menu/FreeCoins/Facebook"));
		Assert.False(On("Menu/FreeCoins/Review"));
		p.Do("send Menu/FreeCoins Pressed Facebook", "wait 1");
		Assert.Contains("OpenURL http://www.facebook.com/SampleStudio", p.Log);
		// 1000 coins from 0; the taken offer is marked under freecoins/review.
		Assert.Equal("1000", Coins);
		Assert.Equal("1", PlayerStat.getValue("freecoins", "review"));
		// The label groups thousands with a space.
		Assert.Equal("1 000", Text("Menu/FreeCoins/Coin/Text"));
		Assert.False(On("Menu/FreeCoins/Facebook"));
		Assert.True(On("Menu/FreeCoins/Empty"));
	}

	[Fact]
	public void J27_AchievementsShowProgressAndTheFinishedMask()
	{
		Play p = new Play().ToGame();
		// 2500 m summed puts the Runner bar halfway between 0.01 and 79.
		PlayerStat.setValue("sum", "dist", "2500");
		// 1200 coins summed finish Collector, Achievements[1].
		PlayerStat.setValue("sum", "coin", "1200");
		p.Do("send Menu/MainMenu Pressed OpenMain", "wait 1", "send Menu/MainMenu Pressed Achievements");
		Assert.Equal("Level 1", Text("Menu/Achievements/Level/Text"));
		Assert.Equal(Mathf.Lerp(0.01f, 79, 0.5f), Play.Find("Menu/Achievements/List/Achi - Runner/Bar").transform.localScale.y, 3);
		Assert.False(On("Menu/Achievements/List/Achi - Runner/FinishedMask"));
		Assert.True(On("Menu/Achievements/List/Achi - Collector/FinishedMask"));
		Assert.True(AchievementsControl.Achievements[1].finish);
	}

	// ---------- rules ----------

	[Fact]
	public void TooFewCoinsBuyNothingAndGreyTheBuyButton()
	{
		// 400 coins are 100 short of the helmet: the coins stay, the buy panel stays, and its
		// button is off.
		Open(400, "Outfit", "send " + O + "Space helmet Purchase");
		Assert.Equal("400", Coins);
		Assert.False(OutfitMenuControl.publicOutfits[1].purchased);
		Assert.True(On(O + "Space helmet/Right"));
		Assert.False(Play.Find(O + "Space helmet/Right/btnBuy").collider.enabled);
	}

	[Fact]
	public void ShoesAboveThePlayersLevelShowTheRequirementInsteadOfTheBuyButton()
	{
		// At level 1 the boots show the requirement panel, Right4.
		Play p = Open(5000, "Gravity");
		Assert.True(On(S + "Runner boots/Right4"));
		Assert.False(On(S + "Runner boots/Right"));
		PlayerStat.setValue("player", "level", "2");
		// Going back and reopening rebuilds the list at the new level, now with the buy panel.
		p.Do("send Menu/Shoes Pressed Back", "send Menu/Items Pressed Gravity");
		Assert.False(On(S + "Runner boots/Right4"));
		Assert.True(On(S + "Runner boots/Right"));
	}

	[Fact]
	public void UpgradesAreBoughtInOrder()
	{
		// 10000 coins pay for every level, so a button that is off is off because of the order:
		// each level opens only after the one before it is bought.
		Play p = Open(10000, "Updates");
		Assert.True(Play.Find(U + "Magnet zone 1/Right/btnBuy").collider.enabled);
		Assert.False(Play.Find(U + "Magnet zone 2/Right/btnBuy").collider.enabled);
		p.Do("send " + U + "Magnet zone 1 Purchase");
		Assert.True(Play.Find(U + "Magnet zone 2/Right/btnBuy").collider.enabled);
		Assert.False(Play.Find(U + "Magnet zone 3/Right/btnBuy").collider.enabled);
		Assert.Equal(1, gameControl.magnetZoneUpdate);
	}

	[Fact]
	public void FreeCoinsAreGivenOnlyOnceAcrossStarts()
	{
		// The taken offer stays gone after quitting and starting again from the same folder, and
		// the coins are not paid twice.
		Play p = Menu(0, "send Menu/MainMenu Pressed FreeCoins", "send Menu/FreeCoins Pressed Facebook", "quit");
		new Play(p.Dir).ToGame().Do("send Menu/MainMenu Pressed OpenMain", "wait 1", "send Menu/MainMenu Pressed FreeCoins");
		Assert.False(On("Menu/FreeCoins/Facebook"));
		Assert.True(On("Menu/FreeCoins/Empty"));
		Assert.Equal("1000", Coins);
	}

	[Fact]
	public void StatsResetIsOnlyOfferedAfterAGame()
	{
		// With no game played, the reset button is off.
		Menu(0, "send Menu/MainMenu Pressed YourStat");
		Assert.False(Play.Find("Menu/Stats/btnReset").collider.enabled);
	}
}
