// The game scene's menus as the scene file would hold them (J17-J27): MenuControl over the main menu, the shop
// hub and its lists (outfits, shoes, upgrades, more-chance items, coin packs), stats, settings, free coins and
// achievements, with their inspector lists and the row prefabs holding the children the rows Find.
using System.Collections.Generic;
using UnityEngine;

namespace ShipBreakerHost
{
	public static partial class Scenes
	{
		/// <summary>
		/// Part gives a UILabel to parts with these names and a UISprite to any other part.
		/// </summary>
		static readonly string[] LabelParts = { "Label", "Price", "Description", "Value", "Title", "Text", "LvlReq" };

		/// <summary>Makes the objects along a path under g (each part once); the last one gets its widget by name.</summary>
		static GameObject Part(GameObject g, string path)
		{
			// Reuses an existing child at each step and creates any missing one. For
			// "Right/btnBuy", Right is made bare, and btnBuy gets a UISprite and, because of its
			// prefix, a BoxCollider.
			foreach (string n in path.Split('/'))
			{
				Transform c = g.transform.Find(n);
				g = c != null ? c.gameObject : Obj(n, g);
			}
			// A part that already has a widget is returned unchanged, so repeated paths add
			// nothing twice.
			if (g.GetComponent<UIWidget>() != null) return g;
			if (System.Array.IndexOf(LabelParts, g.name) >= 0) Add<UILabel>(g);
			else Add<UISprite>(g);
			if (g.name.StartsWith("btn")) Add<BoxCollider>(g);
			return g;
		}

		/// <summary>A row prefab with its script, a background sprite and the parts (base parts, then more).</summary>
		static GameObject Row<T>(string name, out T f, string[] parts, params string[] more) where T : Component
		{
			// The script made inside the prefab builder is handed out through f after
			// Engine.Prefab returns.
			T made = null;
			GameObject p = Engine.Prefab(name, g =>
			{
				made = Add<T>(g);
				Add<UISprite>(g);
				foreach (string s in parts) Part(g, s);
				foreach (string s in more) Part(g, s);
				// A reference comparison: only rows passed the ShopRow array itself get
				// "Selected", not a copy with the same names.
				if (parts == ShopRow) Find(g, "Right3/Text").GetComponent<UILabel>().text = "Selected";
			});
			f = made;
			return p;
		}

		static GameObject Menu(string name, GameObject parent, params string[] parts)
		{
			GameObject m = Obj(name, parent);
			foreach (string s in parts) Part(m, s);
			return m;
		}

		static OutfitItemClass Item(string n, string type, int id, int price, int level = 1, string desc = "")
		{
			// price == 0 is passed as the fifth argument, so free items such as "Basic helmet" get
			// true there.
			return new OutfitItemClass(n, type, id, price, price == 0, desc, level);
		}

		static readonly string[] Shop = { "btnBack", "Coin/Text", "Scrollbar" };
		static readonly string[] ShopRow = { "Left/Icon", "Left/Label", "Right/Price", "Right/btnBuy", "Right3/Text", "NormalMask", "SelectedMask" };

		/// <summary>MenuControl with every menu (the start screens' menuObj); cam is the camera the menus move.</summary>
		public static GameObject Menus(GameObject cam)
		{
			GameObject root = Obj("Menu");
			MenuControl mc = Add<MenuControl>(root);
			Add<AudioSource>(root);
			mc.btnSound = new AudioClip { name = "button" };
			mc.menuFadeSound = new AudioClip { name = "menufade" };
			Add<MoreChance>(Obj("MoreChance"));

			// main menu
			GameObject main = Menu("MainMenu", root, "Logo", "BackHelper");
			Label("StartText", main, "Tap to play");
			MainMenuControl mm = Add<MainMenuControl>(main);
			mc.mainMenu = main;
			mm.mainCam = cam;
			mm.cameraDif = new Vector3(-11.36f, 0, 0);
			mm.logo = main.transform.Find("Logo").gameObject;
			mm.startText = main.transform.Find("StartText").gameObject;
			mm.backHelper = main.transform.Find("BackHelper").gameObject;
			// cameraDif is -11.36 on x and the back helper is moved to -1136.
			mm.backHelper.transform.localPosition = new Vector3(-1136, 0, 0);
			mm.Sprite = Add<UISpriteAnimation>(Obj("Arrow", main));
			mm.Sprite.namePrefix = "menu_arrow_right";
			mm.exitDialogSkin = new GUISkin();
			foreach (string b in new[] { "Items", "Settings", "YourStat", "FreeCoins", "Achievements", "GameCenter" })
				Add<MenuItemBg>(Part(main, "btn" + b)).GetComponent<UISprite>().spriteName = "menu_" + b.ToLowerInvariant();
			GameObject freeBtn = main.transform.Find("btnFreeCoins").gameObject;
			// The colour tween is created and then disabled right away.
			TweenColor.Begin(freeBtn, 1, new Color(1, 0.8f, 0)).enabled = false;

			// shop hub and its lists
			GameObject items = Menu("Items", root, "btnBack", "Coin/Text", "Item_left1", "Item", "Item_right1", "Item_left2", "Item2", "Item_right2");
			Add<coinRefreshMenuFunction>(items);
			ItemsMenuControl im = Add<ItemsMenuControl>(items);
			im.mainCam = cam;
			mc.shopMenu = items;

			GameObject outfits = Menu("Outfits", root, Shop);
			OutfitMenuControl om = Add<OutfitMenuControl>(outfits);
			om.itemPrefab = Row("OutfitRow", out skinItemFunctions sk, ShopRow, "Right2/Text");
			// The outfit row passes "Right2/Text" as an extra part; SkinRow and SelectButton need
			// it.
			SkinRow(sk);
			om.outfits = new[] {
				Item("Basic helmet", "head", 0, 0), Item("Space helmet", "head", 1, 500), Item("Robot head", "head", 2, 2000),
				Item("Basic suit", "body", 0, 0), Item("Space suit", "body", 1, 800), Item("Robot body", "body", 2, 3000),
			};

			GameObject shoes = Menu("Shoes", root, Shop);
			GravityMenuControl gm = Add<GravityMenuControl>(shoes);
			gm.itemPrefab = Row("ShoesRow", out shoesItemFunctions so, ShopRow, "Right2/Text", "Left/Bar1/Bar", "Left/Bar2/Bar", "Left/Bar3/Bar", "Right4/LvlReq");
			GameObject sg = so.gameObject;
			// Shoes rows are wired like SkinRow, plus the Right4 level-requirement label.
			so.shopGroup = Find(sg, "Right"); so.normalGroup = SelectButton(sg); so.selectedGroup = Find(sg, "Right3");
			so.normalMask = Find(sg, "NormalMask"); so.selectedMask = Find(sg, "SelectedMask"); so.itemBg = sg.GetComponent<UISprite>();
			so.levelReq = Find(sg, "Right4"); so.lvlReq = Find(sg, "Right4/LvlReq").GetComponent<UILabel>();
			int[] levels = { 1, 2, 4, 6, 10 }, prices = { 0, 1000, 2500, 5000, 10000 };
			gm.shoes = new OutfitItemClass[5];
			// Levels and prices line up by index; for example, shoe 2 needs level 4 and costs
			// 2500. Names come from the odd entries of ShoesIds.
			for (int i = 0; i < 5; i++) gm.shoes[i] = Item(ShoesIds[2 * i + 1], "foot", i, prices[i], levels[i]);

			GameObject updates = Menu("Updates", root, Shop);
			UpdatesMenuControl um = Add<UpdatesMenuControl>(updates);
			um.itemPrefab = Row("UpdateRow", out updatesItemFunctions uo, ShopRow, "Left/Description");
			uo.shopGroup = Find(uo.gameObject, "Right"); uo.selectedGroup = Find(uo.gameObject, "Right3");
			uo.normalMask = Find(uo.gameObject, "NormalMask"); uo.selectedMask = Find(uo.gameObject, "SelectedMask"); uo.itemBg = uo.GetComponent<UISprite>();
			List<OutfitItemClass> ups = new List<OutfitItemClass>();
			string[] kinds = { "break_time", "Brake time", "flash_zone", "Flash zone", "god_time", "God time", "magnet_time", "Magnet time", "magnet_zone", "Magnet zone" };
			// Five kinds times three levels gives 15 items priced 500 × level², that is 500, 2000
			// and 4500. For example, "God time 2" has type "god_time", id 2 and description "Level
			// 2".
			for (int k = 0; k < kinds.Length; k += 2)
				for (int lv = 1; lv <= 3; lv++) ups.Add(Item(kinds[k + 1] + " " + lv, kinds[k], lv, 500 * lv * lv, 1, "Level " + lv));
			um.itemlist = ups.ToArray();

			GameObject more = Menu("MoreChanceMenu", root, Shop);
			MoreChanceMenuControl cm = Add<MoreChanceMenuControl>(more);
			cm.itemPrefab = Row("MoreChanceRow", out morechanceItemFunctions co, ShopRow, "Left/packIcon");
			co.shopGroup = Find(co.gameObject, "Right"); co.selectedGroup = Find(co.gameObject, "Right3"); co.packIcon = Find(co.gameObject, "Left/packIcon");
			co.normalMask = Find(co.gameObject, "NormalMask"); co.selectedMask = Find(co.gameObject, "SelectedMask"); co.itemBg = co.GetComponent<UISprite>();
			string[] chances = { "Double coin", "Second chance", "Rocket start 400 m", "Rocket start 600 m", "Rocket start 800 m" };
			int[] chancePrices = { 500, 1000, 300, 600, 900 };
			cm.itemlist = new MoreChanceItemClass[10];
			for (int i = 0; i < 5; i++)
			{
				cm.itemlist[i] = new MoreChanceItemClass { name = chances[i], shopId = MoreChanceIds[i], price = chancePrices[i] };
				// Slots 5 to 9 repeat slots 0 to 4 as packs with the same shopId at four times the
				// price; "Second chance x5" costs 4000.
				cm.itemlist[i + 5] = new MoreChanceItemClass { name = chances[i] + " x5", shopId = MoreChanceIds[i], price = chancePrices[i] * 4, pack = true };
			}

			GameObject shop = Menu("Shop", root, Shop);
			ShopMenuControl pm = Add<ShopMenuControl>(shop);
			pm.itemPrefab = Row("ShopRow", out shopItemFunctions po, new[] { "Left/Icon", "Left/Label", "Right/Price" });
			pm.shopItem = new ShopItemClass[3];
			string[] packs = { "10 000 coins", "$0.99", "50 000 coins", "$2.99", "200 000 coins", "$9.99" };
			for (int i = 0; i < 3; i++)
				pm.shopItem[i] = new ShopItemClass { Name = packs[2 * i], price = packs[2 * i + 1], type = "coins", value = int.Parse(packs[2 * i].Replace(" coins", "").Replace(" ", "")), icon = "coins_" + (i + 1), appstoreId = "shipbreaker.coins" + (i + 1) };

			im.menus = new[] { outfits, shoes, updates, more, shop };
			foreach (GameObject m in im.menus)
			{
				Add<coinRefreshMenuFunction>(m);
				// Every shop list gets a List grid with 100-high cells. The Find calls on List
				// below work only after this loop.
				Add<UIGrid>(Obj("List", m)).cellHeight = 100;
			}
			om.mainCam = gm.mainCam = um.mainCam = cm.mainCam = pm.mainCam = cam;
			om.parent = gm.parent = um.parent = cm.parent = pm.parent = items;
			om.listRoot = Find(outfits, "List"); gm.listRoot = Find(shoes, "List"); um.listRoot = Find(updates, "List");
			cm.listRoot = Find(more, "List"); pm.listRoot = Find(shop, "List");

			// settings, stats, free coins, achievements
			GameObject settings = Menu("SettingsMenu", root, "btnBack", "Coin/Text");
			Add<coinRefreshMenuFunction>(settings);
			SettingsMenuControl se = Add<SettingsMenuControl>(settings);
			se.mainCam = cam;
			se.musicVolumeGUI = Add<UISlider>(Obj("MusicSlider", settings));
			se.soundVolumeGUI = Add<UISlider>(Obj("SoundSlider", settings));
			se.helperTop = Obj("HelperTop", settings);
			se.helperBottom = Obj("HelperBottom", settings);
			Add<AudioSource>(se.helperTop);
			Add<AudioSource>(se.helperBottom);
			// Needs the Music object from GamePlaceholders, so Menus must run after GameCore.
			se.Music = GameObject.Find("/Music").audio; // the source musicControl plays

			GameObject stats = Menu("Stats", root, "btnBack", "Coin/Text", "Scrollbar", "List", "DragHelper", "btnReset", "Popup/Text");
			Add<coinRefreshMenuFunction>(stats);
			StatsMenuControl st = Add<StatsMenuControl>(stats);
			st.mainCam = cam;
			st.listRoot = Find(stats, "List");
			st.dragHelper = Find(stats, "DragHelper");
			st.resetBtn = Find(stats, "btnReset");
			Add<StatsResetFunctions>(st.resetBtn);
			st.popupObj = Find(stats, "Popup");
			st.popupObj.transform.Find("Text").GetComponent<UILabel>().text = "Reset all your stats?";
			st.headerPrefab = Engine.Prefab("StatHeader", g => Part(g, "Title"));
			st.bottomPrefab = Engine.Prefab("StatBottom");
			st.itemPrefab = Row("StatRow", out statItemFunctions si, new[] { "Bg", "Label", "Value" });
			si.bg = Find(si.gameObject, "Bg").GetComponent<UISprite>();
			si.label = Find(si.gameObject, "Label").GetComponent<UILabel>();
			si.val = Find(si.gameObject, "Value").GetComponent<UILabel>();
			st.itemList = new[] {
				new StatListClass { id = 1, text = "Summary" }, new StatListClass { id = 2, text = "Best" },
				new StatListClass { id = 4, text = "Deaths" }, new StatListClass { id = -1, text = "Averages" },
			};

			GameObject free = Menu("FreeCoins", root, "btnBack", "Coin/Text", "Review/Text", "Facebook/Text", "Empty/Text");
			Add<coinRefreshMenuFunction>(free);
			FreeCoinsMenuControl fc = Add<FreeCoinsMenuControl>(free);
			fc.mainCam = cam;
			fc.reviewGo = Find(free, "Review");
			fc.facebookGo = Find(free, "Facebook");
			fc.emptyGo = Find(free, "Empty");
			fc.freeCoinBtn = freeBtn;
			Find(free, "Review/Text").GetComponent<UILabel>().text = "Write a review: 1000 coins";
			Find(free, "Facebook/Text").GetComponent<UILabel>().text = "Like us on Facebook: 1000 coins";
			Find(free, "Empty/Text").GetComponent<UILabel>().text = "No more free coins";

			AchievementsControl ac = Add<AchievementsControl>(Obj("AchievementsControl"));
			// Groups of four: name, description, refid and target value.
			string[] achis = { "Runner", "Run 5000 m", "dist", "5000", "Collector", "Collect 1000 coins", "coin", "1000",
				"Headhunter", "Make 10 headshots", "headshot", "10", "Veteran", "Play 20 games", "game", "20" };
			ac.defAchievements = new AchievementsClass[achis.Length / 4];
			for (int i = 0; i < ac.defAchievements.Length; i++)
				ac.defAchievements[i] = new AchievementsClass { name = achis[4 * i], description = achis[4 * i + 1], refDb = "sum", refid = achis[4 * i + 2],
					targetValue = int.Parse(achis[4 * i + 3]), point = 10 * (i + 1), icon = "achi_" + i, gcId = "shipbreaker." + achis[4 * i].ToLowerInvariant() };
			GameObject achi = Menu("Achievements", root, "btnBack", "Level/Text", "Scrollbar");
			AchievementMenuControl am = Add<AchievementMenuControl>(achi);
			am.mainCam = cam;
			am.listRoot = Obj("List", achi);
			Add<UIGrid>(am.listRoot).cellHeight = 100;
			am.itemPrefab = Row("AchiRow", out achiItemFunctions ai, new[] { "Left/Icon", "Left/Label", "Left/Description", "Right/Value", "Bar", "FinishedMask" });
			ai.barObj = Find(ai.gameObject, "Bar");
			ai.finishedMask = Find(ai.gameObject, "FinishedMask");

			// Only these five menus hang from the main menu. The shop lists are reached through
			// im.menus.
			mm.menus = new[] { items, settings, stats, free, achi };
			return root;
		}

		static void SkinRow(skinItemFunctions f)
		{
			GameObject g = f.gameObject;
			f.shopGroup = Find(g, "Right"); f.normalGroup = SelectButton(g); f.selectedGroup = Find(g, "Right3");
			f.normalMask = Find(g, "NormalMask"); f.selectedMask = Find(g, "SelectedMask"); f.itemBg = g.GetComponent<UISprite>();
		}

		/// <summary>Right2, the owned row's "Select" button: a tap on it selects the row (skinItemBtnFunctions).</summary>
		static GameObject SelectButton(GameObject row)
		{
			// Needs a Right2/Text part in the row, or Find throws. The outfit and shoes rows add
			// it as an extra part.
			Find(row, "Right2/Text").GetComponent<UILabel>().text = "Select";
			GameObject b = Find(row, "Right2");
			Add<BoxCollider>(b);
			Add<skinItemBtnFunctions>(b);
			return b;
		}

		/// <summary>
		/// Throws NullReferenceException when the path is missing, because transform.Find returns
		/// null.
		/// </summary>
		static GameObject Find(GameObject g, string path) { return g.transform.Find(path).gameObject; }
	}
}
