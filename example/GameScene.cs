// The "game" scene's core, as its scene file would hold it: the camera, gameControl with its GUI, the start screen,
// the character's run-in, the player with its prefabs, the ground, the backgrounds and the Orthello prototypes that
// gameControl pools. Other parts (power-ups, enemies, wheel, end screen, menus) add their own builders to Game().
using System;
using UnityEngine;

namespace ShipBreakerHost
{
	public static partial class Scenes
	{
		/// <summary>
		/// The number of outfits per body part. Outfit builds this many animations per part, and
		/// the length of each dynamicSprite's anims array follows it.
		/// </summary>
		public const int Outfits = 6;
		/// <summary>The scene's main objects, for the parts built after the core.</summary>
		public static GameObject Cam, UI, GUIgo, Scene1, Scene2, StartBg, KarakterGroup, PlayerCtl, Fade, GamePlace, Layers;
		/// <summary>
		/// Set by GameCore once the other core builders have run. GameStartScreen, GameGUI and the
		/// rest must not read it.
		/// </summary>
		public static gameControl GameCtl;

		/// <summary>
		/// Takes name/count pairs after fps and turns each pair into one frameset. For example,
		/// ("Idle", 1, "Pressed", 4) gives two framesets. Elements must alternate string and int,
		/// or the casts throw InvalidCastException; an odd last element is ignored. All animations
		/// gather under one root object named "Animations".
		/// </summary>
		public static OTAnimation Anim(string name, float fps, params object[] sets)
		{
			OTAnimation a = Add<OTAnimation>(Obj(name, GameObject.Find("/Animations") ?? Obj("Animations")));
			a.fps = fps;
			a.framesets = new OTAnimationFrameset[sets.Length / 2];
			for (int i = 0; i < a.framesets.Length; i++) a.framesets[i] = new OTAnimationFrameset((string)sets[2 * i], (int)sets[2 * i + 1]);
			return a;
		}

		/// <summary>
		/// Returns n entries named "sound0" to "sound(n-1)", each holding one AudioClip named
		/// "clip" plus its index.
		/// </summary>
		public static AudioClips[] Clips(int n)
		{
			AudioClips[] list = new AudioClips[n];
			for (int i = 0; i < n; i++) list[i] = new AudioClips { name = "sound" + i, audio = new[] { new AudioClip { name = "clip" + i } } };
			return list;
		}

		/// <summary>
		/// A child object with a BoxCollider w wide, h tall and 1 deep, on the given layer (0 if
		/// none is passed).
		/// </summary>
		static GameObject Box(string name, GameObject parent, float x, float y, float w, float h, int layer = 0)
		{
			GameObject g = Obj(name, parent, x, y);
			g.layer = layer;
			Add<BoxCollider>(g).size = new Vector3(w, h, 1);
			return g;
		}

		/// <summary>
		/// Order matters. GamePlayer finds objects built by GameGUI and GameStartScreen, and
		/// GamePlaceholders reads Scene1, Scene2, StartBg, GamePlace and Layers. gameControl comes
		/// last because it reads the fade, the GUI's children and the layers made above.
		/// </summary>
		public static void GameCore()
		{
			Cam = Obj("Main Camera", null, 0, 2.5f, -10);
			Cam.tag = "MainCamera";
			// The camera sits at y 2.5 with orthographic size 2.5, so the view spans y 0 to 5.
			Add<Camera>(Cam).orthographicSize = 2.5f;
			Add<UICamera>(Cam);
			Add<mainCamera>(Cam);
			// the floor and the ceiling the gravity boots walk on travel with the camera
			foreach (GameObject g in new[] { Box("Ground", Cam, 0, -1.92f - 0.5f, 40, 1, 8), Box("Ceiling", Cam, 0, 1.92f + 0.5f, 40, 1, 8) })
			{
				Add<AudioSource>(g);
				Add<groundFunction>(g).sounds = Clips(2);
			}
			GamePlace = Obj("GamePlace");
			Layers = Obj("Layers");

			UI = Obj("UI Root");
			GameStartScreen();
			GameGUI();
			GamePlayer();
			GameBackgrounds();
			GamePrototypes();
			GamePlaceholders();

			GameObject gc = Obj("GameControl");
			GameCtl = Add<gameControl>(gc);
			GameCtl.mainCamera = Cam;
			GameCtl.mainCam = Cam.camera;
			// The photo camera is a child of the main camera.
			GameCtl.photoCam = Add<Camera>(Obj("PhotoCamera", Cam));
			GameCtl.renderTexture = new RenderTexture();
			GameCtl.height = 5;
			GameCtl.rocketStartSpeed = 8;
			GameCtl.mySkin = new GUISkin();
			GameCtl.createItemDistance = new Distance(25, 20, 30, 50, 60);
			GameCtl.gamePlace = GamePlace.transform;
			GameCtl.cameraFade = Fade.GetComponent<fadeFunction>();
			GameCtl.GUIgo = GUIgo;
			// These lookups depend on the exact names GameGUI gave. A renamed child makes Find
			// return null, and the GetComponent that follows then throws.
			Transform left = GUIgo.transform.Find("Left");
			GameCtl.DistGUI = left.Find("DistGUI").GetComponent<UILabel>();
			GameCtl.CoinGUI = left.Find("CoinGUI").GetComponent<UILabel>();
			GameCtl.xpGUI = left.Find("xpGUI").GetComponent<UILabel>();
			GameCtl.GodGUI = GUIgo.transform.Find("GodGUI").gameObject;
			GameCtl.GodHelper = GUIgo.transform.Find("GodHelper").gameObject;
			GameCtl.MagnetGUI = GUIgo.transform.Find("MagnetGUI").gameObject;
			GameCtl.MagnetHelper = GUIgo.transform.Find("MagnetHelper").gameObject;
			GameCtl.HelpGUI = Obj("Help", UI);
			GameCtl.dgui = new GameObject[3];
			// Three debug objects, Debug0 to Debug2, each with a GUIText; the array slot is
			// assigned inside the Add call.
			for (int i = 0; i < 3; i++) Add<GUIText>(GameCtl.dgui[i] = Obj("Debug" + i, UI));
			// Layer1 to Layer4 are the parallax objects GameBackgrounds made under Layers.
			GameCtl.layer1Helper = Layers.transform.Find("Layer1");
			GameCtl.layer2Helper = Layers.transform.Find("Layer2");
			GameCtl.layer3Helper = Layers.transform.Find("Layer3");
			GameCtl.layer4Helper = Layers.transform.Find("Layer4");
		}

		/// <summary>The start screen (scene1: waits for touch-to-play), the restart screen (scene2: its events run to
		/// "finish") and the character group whose run-in starts the run.</summary>
		static void GameStartScreen()
		{
			StartBg = Obj("StartBg", null, 4.44f, 2.5f);
			StartBg.tag = "startScreen";
			// 8.88 by 5 covers the camera's 5-unit height; its centre at x 4.44 puts the left edge
			// at x 0.
			Add<OTSprite>(StartBg).size = new Vector2(8.88f, 5);
			Add<startbgFunctions>(StartBg);

			KarakterGroup = Obj("Karakter");
			KarakterGroup.tag = "startScreen";
			// The child has the same name as its group, and GamePlayer finds it as "Karakter"
			// under KarakterGroup.
			GameObject k = Obj("Karakter", KarakterGroup, 2, 0.88f, -1);
			Add<OTAnimatingSprite>(k).animation = Anim("KarakterAnim", 30, "idle", 10, "standup", 15, "runin", 30, "jump", 15);
			Add<startbgFunctions>(k);
			karakterControl kc = Add<karakterControl>(k);
			kc.waitAnimTime = 0.5f;
			// Only "runin" carries positions. At frames 10, 20 and 29 of its 30-frame set, the
			// character reaches x 3, 4.5 and 6, starting from x 2. The "standup" and "jump" phases
			// keep their place.
			kc.phases = new[] {
				new Phase { name = "standup", pos = new Positions[0] },
				new Phase { name = "runin", pos = new[] { new Positions { frame = 10, pos = new Vector3(3, 0.88f, -1) }, new Positions { frame = 20, pos = new Vector3(4.5f, 0.88f, -1) }, new Positions { frame = 29, pos = new Vector3(6, 0.88f, -1) } } },
				new Phase { name = "jump", pos = new Positions[0] },
			};
			// The character group waits inactive while the start screen shows.
			KarakterGroup.SetActive(false);

			Scene1 = StartScreen("StartScreen", false);
			Scene2 = StartScreen("RestartScreen", true);
			// Both screens are built from the same builder, and only the restart screen starts
			// hidden.
			Scene2.SetActive(false);
		}

		/// <summary>
		/// finish picks between the two screens. The start screen ends its events on "wait" with a
		/// 1 s delay; the restart screen ends on "finish" with none.
		/// </summary>
		static GameObject StartScreen(string name, bool finish)
		{
			GameObject s = Obj(name);
			s.tag = "startScreen";
			startScreenControl c = Add<startScreenControl>(s);
			c.startscreenBg = StartBg.GetComponent<OTSprite>();
			c.startscreen2 = KarakterGroup.transform;
			c.actBg = finish ? "scifi_startscreen_02" : "scifi_startscreen_01"; // the restart screen leads to the run music
			c.nextBg = "scifi_startscreen_02";
			c.BestDistLabelObj = Label("BestDist", s).gameObject;
			c.effects = Obj("Effects", s);
			c.MusicObj = Obj("StartMusic", s);
			Add<startAnimSound>(c.MusicObj);
			Add<AudioSource>(c.MusicObj).clip = new AudioClip { name = "startanim" };
			c.waitTime = 0.5f;
			Renderer l1 = Add<MeshRenderer>(Obj("RobotEye", s, 3, 3)), l2 = Add<MeshRenderer>(Obj("RobotMouth", s, 3, 2.6f));
			// Three 0.3 s steps: the eye turns on; then the eye turns off and the mouth turns on;
			// then the mouth turns off and the effects start. The final step differs between the
			// two screens.
			c.events = new[] {
				Ev(0.3f, "turnOn", l1), Ev(0.3f, "turnOff", l1, "turnOn", l2), Ev(0.3f, "turnOff", l2, "effectOn", null),
				finish ? Ev(0, "finish", null) : Ev(1, "wait", null),
			};
			touch2playFunction t = Add<touch2playFunction>(Obj("Touch2Play", s, 0, -200));
			t.mySprite = Add<UISprite>(t.gameObject);
			t.alphaAnimTime = 0.5f;
			t.animWaitTime = 0.5f;
			GameObject red = Obj("RedLight", s, 7, 4);
			Add<OTSprite>(red);
			redlightControl r = Add<redlightControl>(red);
			r.alphaAnimTime = 0.4f;
			r.animWaitTime = 1;
			GameObject light = Obj("RobotLight", s, 2, 4);
			Add<MeshRenderer>(light);
			robotLightFunctions rl = Add<robotLightFunctions>(light);
			rl.times = new[] { 1f, 2f };
			rl.activeTime = 0.2f;
			GameObject zarlat = Obj("RobotZarlat", s, 2.5f, 3.5f);
			Add<OTAnimatingSprite>(zarlat).animation = Anim("ZarlatAnim", 30, "Anim", 8);
			// The "Anim" frameset of the zarlat sprite plays once rather than looping.
			zarlat.GetComponent<OTAnimatingSprite>().animationFrameset = "Anim";
			zarlat.GetComponent<OTAnimatingSprite>().looping = false;
			Add<robotzarlat_control>(zarlat).animWaitTime = 1.5f;
			return s;
		}

		/// <summary>
		/// Pairs after next become events: a name and then a Renderer, which may be null. For
		/// example, Ev(0.3f, "turnOff", l1, "turnOn", l2) gives two events with nextTime 0.3. A
		/// non-Renderer object in a Renderer position throws InvalidCastException.
		/// </summary>
		static eventListClass Ev(float next, params object[] list)
		{
			@event[] e = new @event[list.Length / 2];
			for (int i = 0; i < e.Length; i++) e[i] = new @event { name = (string)list[2 * i], obj = (Renderer)list[2 * i + 1] };
			return new eventListClass { list = e, nextTime = next };
		}

		/// <summary>The run's GUI (gameControl.GUIgo): distance, coins, xp, boot power, lives, god/magnet bars.</summary>
		static void GameGUI()
		{
			GUIgo = Obj("GUI", UI);
			Add<AudioSource>(GUIgo);
			guiControl gui = Add<guiControl>(GUIgo);
			// The pause object lives under UI, not under GUIgo, and starts inactive.
			gui.pauseObj = Obj("Pause", UI);
			gui.pauseObj.SetActive(false);
			// Left and Right group the labels and bars at x -454 and 454, both at y 290.
			// gameControl and playerControl later find their children under these names.
			GameObject left = Obj("Left", GUIgo, -454, 290), right = Obj("Right", GUIgo, 454, 290);
			Label("DistGUI", left); Label("CoinGUI", left); Label("xpGUI", left);
			GameObject boot = Obj("BootGUI", right, -300, 0);
			Add<UISprite>(boot).spriteName = "boot_power";
			boot.transform.localScale = new Vector3(240, 16, 1);
			GameObject lives = Obj("Lives", right);
			lifeControl lc = Add<lifeControl>(lives);
			lc.parentObj = lives.transform;
			// Each life is a "Life" prefab whose child "life_full" carries the sprite of the same
			// name.
			lc.lifePrefab = Engine.Prefab("Life", g => Add<UISprite>(Obj("life_full", g)).spriteName = "life_full").transform;
			GameObject multi = Obj("HitMulti", GUIgo, 0, 200);
			Label("Label", multi);
			// God objects sit at x -500 and Magnet objects at x -470, all at y -110. Each sprite
			// is named after its object.
			foreach (string n in new[] { "GodGUI", "MagnetGUI", "GodHelper", "MagnetHelper" })
				Add<UISprite>(Obj(n, GUIgo, n.StartsWith("God") ? -500 : -470, -110)).spriteName = n;
		}

		/// <summary>playerControl (switched on by the character's phase 2) with the player and shadow prefabs, the
		/// outfits' animations and the shoes.</summary>
		static void GamePlayer()
		{
			shoesControl shoes = Add<shoesControl>(Obj("ShoesControl"));
			shoes.shoes = new[] { new ShoesClass(0, 0, 0), new ShoesClass(3, 1, 1), new ShoesClass(6, 2, 2), new ShoesClass(9, 3, 3), new ShoesClass(12, 4, 4) };

			PlayerCtl = Obj("PlayerControl");
			Add<AudioSource>(PlayerCtl);
			playerControl pc = Add<playerControl>(PlayerCtl);
			pc.frameRate = 12;
			pc.jumpHeight = 5;
			pc.gravityBootIncrease = 10;
			pc.gravityBootDecrease = 20;
			pc.gravityBootChargeTime = 1;
			pc.sounds = Clips(2);
			pc.extraAnimMinTime = 2;
			pc.extraAnimMaxTime = 4;
			// Needs GameGUI to have run, since these paths name its children.
			pc.BootGUI = GUIgo.transform.Find("Right").Find("BootGUI");
			pc.hitMultiplierGUI = GUIgo.transform.Find("HitMulti").Find("Label").GetComponent<UILabel>();
			pc.gui = GUIgo.GetComponent<guiControl>();
			pc.playerSetting = new playerSettings { head = Outfit("Head", 0.3f), hand = Outfit("Hand", 0.5f), foot = Outfit("Foot", 0.3f) };
			pc.heads = pc.playerSetting.head;
			// One shadow animation is shared by every player shadow the prefab makes.
			OTAnimation shadow = Anim("ShadowAnim", 30, "Anim", 10, "playerAnim", 10);
			pc.shadowPrefab = Engine.Prefab("playerShadow", g =>
			{
				g.transform.localScale = new Vector3(0.3f, 0.06f, 1);
				Add<OTAnimatingSprite>(g).animation = shadow;
			});
			// Frameset pairs as strings, turned into string/int pairs by Sets. For example, "12"
			// becomes the int 12.
			string[] turns = { "Normal", "12", "Plaff", "10", "Turn1", "10", "Turn2", "10", "Up", "8" };
			// Slots 0 to 3 get "JetpackAnim" to "FlashAnim" with the turn framesets. Slots 4 and 5
			// get their own sets, matching PlayerForms[4] and [5] ("God", "Shield"), which
			// PlayerPrefab uses to name the children.
			OTAnimation[] forms = new OTAnimation[6];
			for (int i = 0; i < 4; i++) forms[i] = Anim(PlayerForms[i] + "Anim", 24, Sets(turns));
			forms[4] = Anim("GodAnim", 24, "walk", 12, "jump", 8, "walkCeiling", 12, "jumpCeiling", 8, "Plaff", 10);
			forms[5] = Anim("ShieldAnim", 24, "Anim", 10);
			pc.playerPrefab = Engine.Prefab("Player", g => PlayerPrefab(g, forms));
			PlayerCtl.SetActive(false);
			// Needs GameStartScreen to have run. The character's karakterControl gets the inactive
			// player control's transform.
			KarakterGroup.transform.Find("Karakter").GetComponent<karakterControl>().Player = PlayerCtl.transform;
		}

		/// <summary>
		/// Builds one square size-by-size sprite with Outfits animations, named part plus 1 to 6.
		/// For example, "Head1" to "Head6", each with walk, jump, ceiling and idle framesets.
		/// </summary>
		static dynamicSprite Outfit(string part, float size)
		{
			dynamicSprite d = new dynamicSprite { size = new Vector2(size, size), anims = new OTAnimation[Outfits] };
			for (int i = 0; i < Outfits; i++)
				d.anims[i] = Anim(part + (i + 1), 24, "walk", 12, "jump", 8, "walkCeiling", 12, "jumpCeiling", 8, "idle", 10);
			return d;
		}

		static readonly string[] PlayerForms = { "Jetpack", "Deszka", "Super", "Flash", "God", "Shield" };

		static void PlayerPrefab(GameObject p, OTAnimation[] forms)
		{
			p.tag = "Player";
			Rigidbody rb = Add<Rigidbody>(p);
			rb.isKinematic = true;
			// Rotation and the X and Z positions are frozen, so only Y is left free on the
			// kinematic body.
			rb.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			Add<BoxCollider>(p).size = new Vector3(0.15f, 0.6f, 1);
			playerFunctions f = Add<playerFunctions>(p);
			f.sounds = Clips(14);
			f.audio1 = Add<AudioSource>(p);
			f.audio2 = Add<AudioSource>(p);
			foreach (string n in new[] { "Head", "Hand", "Foot" }) Add<OTAnimatingSprite>(Obj("Player_" + n, p));
			// One child per form, named "Player_" plus PlayerForms[i], each with that form's
			// animation. forms.Length (6) must not exceed PlayerForms.Length.
			for (int i = 0; i < forms.Length; i++) Add<OTAnimatingSprite>(Obj("Player_" + PlayerForms[i], p)).animation = forms[i];
			// The trail hangs under Player_Deszka, so it must be made after the loop above creates
			// that child, or Find returns null. The emitter starts with emit off.
			Add<ParticleEmitter>(Obj("Trail", p.transform.Find("Player_Deszka").gameObject)).emit = false;
			Add<OTAnimatingSprite>(Obj("RocketStart", p, 0, -0.4f));
		}

		/// <summary>
		/// Even positions stay strings and odd positions are parsed to int. A non-numeric count
		/// throws FormatException.
		/// </summary>
		static object[] Sets(string[] pairs)
		{
			object[] o = new object[pairs.Length];
			for (int i = 0; i < o.Length; i++) o[i] = i % 2 == 0 ? pairs[i] : (object)int.Parse(pairs[i]);
			return o;
		}

		/// <summary>bgControl with its nine background sets and the four parallax layers (bgFunctions2).</summary>
		static void GameBackgrounds()
		{
			// Parallax speeds for Layer1 to Layer4 in order; Layer1 gets 0.
			float[] speeds = { 0, 0.9f, 0.7f, 0.95f };
			for (int i = 0; i < 4; i++)
			{
				bgFunctions2 b = Add<bgFunctions2>(Obj("Layer" + (i + 1), Layers, 7.5f));
				b.myTransform = b.transform;
				b.mySpeed = speeds[i];
			}
			// StartBG is placed at -7.5 under Layer1, which itself sits at 7.5, and is scaled 10
			// by 5.
			GameObject start = Obj("StartBG", Layers.transform.Find("Layer1").gameObject, -7.5f);
			start.transform.localScale = new Vector3(10, 5, 1);
			bgControl bg = Add<bgControl>(Obj("BgControl"));
			bg.mainCamera = Cam.transform;
			bg.startBG = start;
			bg.layer4 = "mainBG_layer4";
			bg.layer1Helper = Layers.transform.Find("Layer1");
			bg.layer2Helper = Layers.transform.Find("Layer2");
			bg.layer3Helper = Layers.transform.Find("Layer3");
			bg.layer4Helper = Layers.transform.Find("Layer4");
			// Set 0 uses the two mainBG_1 prototypes. Sets 1 to 8 use "mainBG_2" to "mainBG_9" for
			// all three layers; for example, i = 1 gives "mainBG_2". These names must match the
			// prototypes registered in GamePrototypes, as must layer4's "mainBG_layer4".
			bg.bgSets = new bgSet[9];
			bg.bgSets[0] = new bgSet { name = "base", layer1Name = "mainBG_1_Layer1", layer1Number = 8, layer2Name = "mainBG_1_Layer2", layer2Number = 4, changeTime = new minMax("change", 40, 60) };
			for (int i = 1; i < 9; i++)
				bg.bgSets[i] = new bgSet { name = "set" + i, layer1Name = "mainBG_" + (i + 1), layer1Number = 6, layer1StartId = 1, layer1EndId = 6,
					layer2Name = "mainBG_" + (i + 1), layer2Number = 3, layer3Name = "mainBG_" + (i + 1), layer3Number = 3, changeTime = new minMax("change", 20, 30) };
		}

		/// <summary>Registers a blank Orthello prototype for OT.CreateObject: a sprite with the scripts, tag and layer the
		/// code expects; the scripts' sprite and myTransform fields point at it, as the prefab's inspector does.</summary>
		public static GameObject Proto<S>(string name, string tag, int layer, float w, float h, params Type[] scripts) where S : OTSprite
		{
			// The overload with no builder; it passes null for build.
			return Proto<S>(name, tag, layer, w, h, null, scripts);
		}

		/// <summary>The same, with a builder run after the scripts are on, for the prototype's children (colliders, hit zones, ...).</summary>
		public static GameObject Proto<S>(string name, string tag, int layer, float w, float h, Action<GameObject> build, params Type[] scripts) where S : OTSprite
		{
			// Inside the prefab builder, the order is fixed: tag and layer, then scale w × h, then
			// the S sprite, then each script wired to it, and the builder last. That lets build
			// find the scripts already attached.
			GameObject g = Engine.Prefab(name, p =>
			{
				p.tag = tag; p.layer = layer;
				p.transform.localScale = new Vector3(w, h, 1);
				S sprite = Add<S>(p);
				foreach (Type t in scripts) Wire(p.AddComponent(t), sprite);
				build?.Invoke(p);
			});
			// The indexer assignment replaces any earlier prototype with the same name.
			OT.prototypes[name] = g;
			return g;
		}

		/// <summary>
		/// Fills a component's public fields by reflection. A Transform field named myTransform
		/// gets the component's own transform. A field named sprite or mySprite gets the sprite
		/// only if its type can hold it: an OTSprite field accepts an OTAnimatingSprite, but an
		/// OTAnimatingSprite field is left unset when the sprite is a plain OTSprite.
		/// </summary>
		public static void Wire(Component c, OTSprite sprite)
		{
			foreach (var f in c.GetType().GetFields())
				if (f.Name == "myTransform" && f.FieldType == typeof(Transform)) f.SetValue(c, c.transform);
				else if ((f.Name == "sprite" || f.Name == "mySprite") && f.FieldType.IsInstanceOfType(sprite)) f.SetValue(c, sprite);
		}

		/// <summary>
		/// The names registered here must match those that bgControl's sets and the other builders
		/// ask OT for.
		/// </summary>
		static void GamePrototypes()
		{
			Proto<OTSprite>("mainBG_1_Layer1", "bgSprite", 0, 5, 5, typeof(bgFunctions));
			Proto<OTSprite>("mainBG_1_Layer2", "bgLayer2Sprite", 0, 5, 5, typeof(bgFunctions));
			for (int i = 2; i <= 9; i++) Proto<OTSprite>("mainBG_" + i, "bgSprite", 0, 5, 5, typeof(bgFunctions));
			Proto<OTFilledSprite>("mainBG_layer4", "bgStarSprite", 0, 10, 5, typeof(starFunctions));
			for (int i = 1; i <= 3; i++) Proto<OTAnimatingSprite>("Decor_" + i, "Untagged", 0, 1, 1, typeof(decorFunctions));
			Proto<OTAnimatingSprite>("Coin", "Coin", 0, 0.25f, 0.25f, typeof(coinFunction));
			// Enemy1 to Enemy5 share one hit-zone builder, which runs after enemyFunctions is
			// attached.
			for (int i = 1; i <= 5; i++) Proto<OTAnimatingSprite>("Enemy" + i, "Enemy", 0, 0.5f, 0.5f, Enemy, typeof(enemyFunctions));
			Proto<OTAnimatingSprite>("Shadow", "Shadow", 0, 0.4f, 0.06f);
			Proto<OTAnimatingSprite>("Energysphere", "EnergySphere", 0, 0.5f, 0.5f, typeof(energysphereFunctions));
			// Registered as "powerupJetpack", "powerupDeszka" and so on, all tagged PowerUp.
			foreach (string p in new[] { "Jetpack", "Deszka", "Super", "Flash", "Magnet", "Slow", "Godmode", "Battery", "HealthPack" })
				Proto<OTSprite>("powerup" + p, "PowerUp", 0, 0.4f, 0.4f, typeof(powerupFunction));
			foreach (string d in new[] { "Drone1", "Drone3" }) Proto<OTSprite>(d, "Drone", 0, 0.5f, 0.5f, typeof(droneFunctions));
		}

		/// <summary>An enemy's hit zone (the stomp/hit trigger enemyFunctions switches with the layer it walks on).</summary>
		static void Enemy(GameObject e)
		{
			// A 1 by 1 trigger child tagged EnemyHit, linked both ways with the enemy's
			// enemyFunctions.
			GameObject hit = Box("Hit", e, 0, 0, 1, 1);
			hit.tag = "EnemyHit";
			hit.GetComponent<BoxCollider>().isTrigger = true;
			enemyFunctions f = e.GetComponent<enemyFunctions>();
			Add<enemyHitFunctions>(hit).js = f;
			f.myCollider = hit.GetComponent<BoxCollider>();
			// 0.5 matches the width and height Proto gave every enemy.
			f.defScaleX = f.defScaleY = 0.5f;
		}

		/// <summary>Objects owned by later parts that the run's scripts already reach: the fade (deaths), the music
		/// (StartGame turns it off) and enemyControl (bgControl's far walkers).</summary>
		static void GamePlaceholders()
		{
			GameObject music = Obj("Music");
			Add<AudioSource>(music);
			// Named "Music" at the root, where Host.Show and the settings menu find it as
			// "/Music".
			Add<musicControl>(music).musics = Clips(3);
			// The fade is a camera child at z 1 with alpha 0. It needs Scene1, Scene2 and StartBg,
			// so GameStartScreen must run before this.
			Fade = Obj("Fade", Cam, 0, 0, 1);
			Add<OTSprite>(Fade).alpha = 0;
			fadeFunction f = Add<fadeFunction>(Fade);
			f.mainCamera = Cam.transform;
			f.scene1 = Scene1;
			f.scene2 = Scene2;
			f.startscreenBg = StartBg.GetComponent<OTSprite>();
			f.alphaAnimTime = 0.5f;
			f.animWaitTime = 0.5f;
			Fade.SetActive(false);
			// bgControl sends walkers to the far layers of some background sets
			enemyControl ec = Add<enemyControl>(Obj("EnemyControl"));
			ec.enemysNum = 5;
			ec.maxSpeed = new[] { 5, 7, 9 };
			ec.layer = GamePlace.transform;
			ec.layer2 = Layers.transform.Find("Layer2");
			ec.layer3 = Layers.transform.Find("Layer3");
			ec.mainCamera = Cam.transform;
		}
	}
}
