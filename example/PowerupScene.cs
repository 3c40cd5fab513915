// Game-scene parts for power-ups, enemies, drones, lives, pause, run-start items, tutorial hints and sound (J7-J12):
// the spawners with their prototypes (blank sprites with their scripts, hit triggers, tags and layers), the power-up
// text, the pause panel, the tutorial zones and the volume scripts. Built after the core and the obstacle parts.
using UnityEngine;

namespace ShipBreakerHost
{
	public static partial class Scenes
	{
		public static readonly string[] PowerupNames = { "Jetpack", "Deszka", "Super", "Flash", "Magnet", "Slow", "Godmode", "Battery", "HealthPack" };
		public static readonly string[] TextModes = { "JETPACK", "AIRBOARD", "MAGNET", "SLOW DOWN", "GOD MODE", "BOOTS CHARGED", "SUPER", "FLASH",
			"HEADSHOT", "DOUBLE HEADSHOT", "TRIPLE HEADSHOT", "SECOND CHANCE" };
		/// <summary>Layer of the drones' hit box: touching one ends the jetpack or airboard (playerFunctions).</summary>
		public const int TransformEndLayer = 15;

		static Transform Child(GameObject parent, string name, float x)
		{
			Transform t = parent.transform.Find(name);
			return t != null ? t : Obj(name, parent, x).transform;
		}

		static BoxCollider Trigger(GameObject parent, string name, string tag, float w = 1, float h = 1)
		{
			GameObject g = Obj(name, parent);
			g.tag = tag;
			BoxCollider c = Add<BoxCollider>(g);
			c.isTrigger = true;
			c.size = new Vector3(w, h, 1);
			return c;
		}

		public static void Powerups()
		{
			Transform spawn = Child(Cam, "SpawnPoint", 7), layer = Child(GamePlace, "Obstacles", 0);

			powerupControl pc = Add<powerupControl>(Obj("powerupControl"));
			pc.layer = layer; pc.mainCamera = spawn;
			pc.PowerUps = new PowerUp[PowerupNames.Length];
			for (int i = 0; i < PowerupNames.Length; i++)
			{
				int id = i + 1;
				string name = "powerup" + PowerupNames[i];
				pc.PowerUps[i] = new PowerUp(name, 0, id <= 4 || id == 7);
				OT.prototypes[name] = Engine.Prefab(name, g =>
				{
					g.tag = "PowerUp";
					g.transform.localScale = new Vector3(0.4f, 0.4f, 1);
					Wire(Add<powerupFunction>(g), Add<OTSprite>(g));
					Add<powerupHitFunction>(Trigger(g, "Hit", "PowerUpHit").gameObject).id = id;
				});
			}

			// the core's enemyControl and enemy prototypes: group lines make walkers at the spawn point, with their framesets
			enemyControl ec = GameObject.Find("/EnemyControl").GetComponent<enemyControl>();
			ec.layer = layer; ec.mainCamera = spawn;
			OTAnimation enemyAnim = Anim("EnemyAnim", 24, "Move", 12, "Idle1", 10, "Idle2", 10, "Idle3", 10, "Plaff", 8);
			for (int i = 1; i <= 5; i++) OT.prototypes["Enemy" + i].GetComponent<OTAnimatingSprite>().animation = enemyAnim;

			droneControl dc = Add<droneControl>(Obj("droneControl"));
			dc.layer = layer; dc.mainCamera = spawn;
			dc.Drones = new[] { new Drone { name = "Drone1" }, new Drone { name = "Drone3" } };
			OTAnimation plaff = Anim("DronePlaff", 24, "Anim", 12);
			foreach (string name in new[] { "Drone1", "Drone3" })
				OT.prototypes[name] = Engine.Prefab(name, g =>
				{
					g.tag = "Drone";
					g.transform.localScale = new Vector3(0.5f, 0.5f, 1);
					droneFunctions f = Add<droneFunctions>(g);
					f.speed = 0.5f;
					f.myTransform = g.transform; f.sprite = Add<OTSprite>(g);
					f.plaffSprite = Add<OTAnimatingSprite>(Obj("Plaff", g));
					f.plaffSprite.animation = plaff;
					BoxCollider hit = Trigger(g, "Hit", "Untagged");
					hit.gameObject.layer = TransformEndLayer;
					droneHitFunctions h = Add<droneHitFunctions>(hit.gameObject);
					h.myTransform = g.transform; h.plaffSprite = f.plaffSprite; h.myEmitter = Add<ParticleEmitter>(hit.gameObject);
				});

			// the power-up text: a world text for names, a sprite, and the headshots' xp label
			poweruptextControl tc = Add<poweruptextControl>(Obj("PowerupText", UI));
			tc.powerupText = Add<TextMesh>(Obj("Text", Cam, 0, 1, 5));
			tc.powerupSprite = Add<UISprite>(Obj("Sprite", tc.gameObject, 0, -200));
			tc.xpLabel = Label("XpLabel", tc.gameObject);
			tc.showTime = 1; tc.defaultYpos = 3.5f; tc.defaultSize = 0.1f;
			tc.TextModes = new textModeClass[TextModes.Length];
			for (int i = 0; i < TextModes.Length; i++) tc.TextModes[i] = new textModeClass { name = TextModes[i].ToLower(), txt = TextModes[i], sprite = "" };

			// the pause panel the GUI's pause opens, and the pause button it hides while open
			GameObject pause = GUIgo.GetComponent<guiControl>().pauseObj;
			Add<AudioSource>(pause);
			Add<soundVolume>(pause);
			pauseControl pz = Add<pauseControl>(pause);
			pz.cameraFade = Fade.GetComponent<fadeFunction>();
			pz.pauseBtn = Obj("PauseButton", GUIgo, -540, -290);
			Add<UISprite>(pz.pauseBtn).spriteName = "pause";
			foreach (string b in new[] { "Resume", "Restart", "Quit" }) Label(b, pause, b.ToUpper());

			// tutorial: the hint panel, and zones riding ahead of the player that see the next hazard coming
			TutorialControl tu = Add<TutorialControl>(Obj("Tutorial", UI));
			tu.titleSprite = Add<UISprite>(Obj("Title", tu.gameObject));
			tu.bigZone = Label("BigZone", tu.gameObject, "TAP TO CONTINUE").gameObject;
			tu.titleSprite.gameObject.SetActive(false);
			tu.bigZone.SetActive(false);
			tu.tutorial1_zone = TutorialZone(1);
			tu.tutorial2_zone = TutorialZone(2);

			// sound: master volume, a fire light, the jetpack's flame, a start-screen sparkle
			Add<masterVolume>(Obj("MasterVolume"));
			firelightControl fire = Add<firelightControl>(Obj("Firelight", Layers.transform.Find("Layer1").gameObject, 3, 1));
			Add<Light>(fire.gameObject);
			GameObject sparkle = Obj("Sparkle", Scene1.GetComponent<startScreenControl>().effects);
			sparkleFunction sp = Add<sparkleFunction>(sparkle);
			sp.emit1 = Add<ParticleEmitter>(sparkle); sp.emit2 = Add<ParticleEmitter>(Obj("Sparkle2", sparkle));
			sp.emit1.emit = sp.emit2.emit = false;
			sp.delay = 0.5f;
			GameObject player = PlayerCtl.GetComponent<playerControl>().playerPrefab;
			Transform jetpack = player.transform.Find("Player_Jetpack");
			Add<particleHelper>(jetpack.gameObject).myEmitter = Add<ParticleEmitter>(jetpack.gameObject);
		}

		static GameObject TutorialZone(int id)
		{
			GameObject z = Obj("TutorialZone" + id, Cam, 2.5f, 0, 10);
			Add<Rigidbody>(z).isKinematic = true;
			BoxCollider c = Add<BoxCollider>(z);
			c.isTrigger = true;
			c.size = new Vector3(0.5f, 5, 1);
			Add<TutorialZoneFunction>(z).id = id;
			z.SetActive(false);
			return z;
		}
	}
}
