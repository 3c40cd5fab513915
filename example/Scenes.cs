// The scenes as Unity's scene files would hold them: objects, components and inspector values the scripts read.
// Art is not here: sprites and widgets are blank placeholders.
using System.Collections.Generic;
using UnityEngine;

namespace ShipBreakerHost
{
	public static partial class Scenes
	{
		/// <summary>
		/// Only the game scene's builder is stored here, under the key "game"; Loading is not added
		/// to Engine.scenes by this method.
		/// </summary>
		public static void Register()
		{
			Engine.scenes["game"] = Game;
		}

		/// <summary>Makes an object under a parent (or at the root).</summary>
		public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
		{
			// The position is set after parenting, so x, y and z are local to the parent; with no
			// parent, local and world positions are the same.
			GameObject g = new GameObject(name);
			if (parent != null) g.transform.parent = parent.transform;
			g.transform.localPosition = new Vector3(x, y, z);
			return g;
		}

		public static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }

		public static UILabel Label(string name, GameObject parent, string text = "")
		{
			UILabel l = Add<UILabel>(Obj(name, parent));
			l.text = text;
			return l;
		}

		// ---------- loading scene ----------

		public static readonly string[] Tips = {
			"Tap on the ground to jump.",
			"Tap in the air to flip your gravity boots.",
			"Stomp the aliens from above for a headshot.",
			"Coins buy outfits, shoes and upgrades in the shop.",
		};

		public static void Loading()
		{
			MakeSettings(Obj("Settings"));
			GameObject ui = Obj("UI Root");
			Add<loadingbarFunction>(Obj("LoadingBar", ui, -300, -250));
			// The tip label gets a labelControl on its own object that points back at it, so that
			// script drives the text the loading scene shows.
			UILabel tip = Label("Tip", ui);
			Add<labelControl>(tip.gameObject).label = tip;
			// The group lists are built here, in the loading scene, and kept for the game, so Game
			// does not build them again.
			GroupLists();
		}

		/// <summary>The "Settings" object: Settings, SaveLoadData and PlayerStat with the stats schema.</summary>
		public static void MakeSettings(GameObject g)
		{
			Settings s = Add<Settings>(g);
			s.tips = Tips;
			s.loadTime = 2;
			s.mySkin = new GUISkin();
			// Load entries in order: the settings file first, then one file per stats table named
			// id + "stats.dat" (for example "playerstats.dat"), then the four shop files; with 9
			// tables, skipping one gives 1 + 8 + 4 = 13 entries.
			List<LoadItemClass> load = new List<LoadItemClass> { new LoadItemClass { name = "Settings", file = "settings.dat" } };
			PlayerStatsDbClass[] db = StatsSchema();
			for (int i = 0; i < db.Length; i++)
				if (i != 7) load.Add(new LoadItemClass { name = db[i].name, file = db[i].id + "stats.dat" });
			load.Add(new LoadItemClass { name = "Outfits", file = "shopoutfits.dat" });
			load.Add(new LoadItemClass { name = "Shoes", file = "shopshoes.dat" });
			load.Add(new LoadItemClass { name = "Updates", file = "shopupdates.dat" });
			load.Add(new LoadItemClass { name = "MoreChance", file = "shopmorechance.dat" });
			s.loading = new LoadClass { loadIsDone = load.ToArray() };
			Add<SaveLoadData>(g).CryptWord = "ALMA";
			Add<PlayerStat>(g).defStatsDb = db;
		}

		static PlayerStatsDbClass Table(string id, string name, params string[] pairs)
		{
			// The pairs alternate id and label; integer division drops a trailing unpaired string,
			// so Table("death", "Deaths", 6 strings) gives 3 rows.
			PlayerStatClass[] data = new PlayerStatClass[pairs.Length / 2];
			// The constructor takes label first and id second; every row starts at "0" except
			// player.level, which starts at "1".
			for (int i = 0; i < data.Length; i++) data[i] = new PlayerStatClass(pairs[2 * i + 1], pairs[2 * i], id == "player" && pairs[2 * i] == "level" ? "1" : "0");
			return new PlayerStatsDbClass { id = id, name = name, data = data };
		}

		/// <summary>
		/// Stored as id/label pairs so it can go straight into Table: 10 strings make the 5 rows of
		/// the "shoes" table.
		/// </summary>
		public static readonly string[] ShoesIds = { "shoes1", "Basic boots", "shoes2", "Runner boots", "shoes3", "Jumper boots", "shoes4", "Rocket boots", "shoes5", "Master boots" };
		public static readonly string[] LuckyPrizes = { "notwin", "jackpot", "secondchance", "100coin", "500coin", "1500coin", "doublecoin", "rocketstart" }; // a new spin counts lucky/game
		public static readonly string[] MoreChanceIds = { "double_coin", "second_chance", "rocket_start_01", "rocket_start_02", "rocket_start_03" };

		static readonly string[] SumPairs = {
			"game", "Games played", "time", "Time played", "dist", "Distance", "coin", "Coins collected", "item", "Items used",
			"distfloor", "Distance on the floor", "distceil", "Distance on the ceiling", "distair", "Distance in the air",
			"distrocket", "Distance with jetpack", "distairboard", "Distance with airboard", "distsuper", "Distance as super",
			"headshot", "Headshots", "doubleheadshot", "Double headshots", "tripleheadshot", "Triple headshots",
			"transformrocket", "Jetpack transforms", "transformairboard", "Airboard transforms", "transformsuper", "Super transforms",
			"transformflash", "Flash transforms", "transformgod", "God modes",
			"powerupbreak", "Slow power-ups", "powerupmagnet", "Magnet power-ups", "powerupbattery", "Battery power-ups",
		};

		/// <summary>Every (table, id) the scripts use. Table 0 "player" survives a reset; table 7 holds the averages
		/// (ids of "sum"), shown by the stats menu and never saved.</summary>
		public static PlayerStatsDbClass[] StatsSchema()
		{
			// The lucky table has a "game" row counting spins, then one "Won ..." row per prize: 1
			// + 8 = 9 rows; the buy table gets one "Bought ..." row per more-chance id, 5 rows.
			List<string> lucky = new List<string> { "game", "Spins" };
			foreach (string p in LuckyPrizes) { lucky.Add(p); lucky.Add("Won " + p); }
			List<string> buy = new List<string>();
			foreach (string p in MoreChanceIds) { buy.Add(p); buy.Add("Bought " + p); }
			return new[] {
				Table("player", "Player", "coin", "Coins", "xp", "XP", "level", "Level", "levelstart", "Level start", "nextlevel", "Next level"),
				Table("sum", "Summary", SumPairs),
				Table("best", "Best", "dist", "Best distance", "distfloor", "Best on the floor", "distceil", "Best on the ceiling",
					"distair", "Best in the air", "headshot", "Most headshots", "doubleheadshot", "Most double headshots", "tripleheadshot", "Most triple headshots",
					"time", "Longest game", "coin", "Most coins", "item", "Most items", "distrocket", "Best with jetpack", "distairboard", "Best with airboard",
					"distsuper", "Best as super", "transformrocket", "Most jetpacks", "transformairboard", "Most airboards", "transformflash", "Most flashes",
					"transformsuper", "Most supers", "transformgod", "Most god modes", "powerupbreak", "Most slows", "powerupmagnet", "Most magnets", "powerupbattery", "Most batteries"),
				Table("shoes", "Shoes used", ShoesIds),
				Table("death", "Deaths", "deathalien", "Killed by aliens", "deathobstacle", "Killed by obstacles", "deathenergy", "Out of energy"),
				Table("lucky", "Lucky wheel", lucky.ToArray()),
				Table("buy", "Bought", buy.ToArray()),
				Table("avg", "Averages", "dist", "Distance a game", "coin", "Coins a game", "time", "Time a game", "headshot", "Headshots a game"),
				Table("freecoins", "Free coins", "review", "Review"),
			};
		}

		// ---------- game scene ----------

		public static void Game()
		{
			// The Settings prefab is built through MakeSettings, the same builder the loading
			// scene uses, so both scenes get one stats schema and load list.
			GameObject settingsPrefab = Engine.Prefab("Settings", MakeSettings);
			Add<MainPage>(Obj("MainPage")).settingJs = settingsPrefab.transform;
			// The order matters: Obstacles reads the core's "Coin" prototype, and Powerups reuses
			// the SpawnPoint and Obstacles objects made by Obstacles, then looks up /EnemyControl,
			// the enemy prototypes and the start screen.
			GameCore();
			Obstacles();
			GameCenterParts();
			Scene1.GetComponent<startScreenControl>().menuObj = Menus(Cam); // the restart screen has no menu: the run follows it
			Powerups();
			AfterRun();
		}
	}
}
