// Game-scene parts after the run (J13-J16): the lucky wheel (wheel, button, lamps, wins, not-win sign, character,
// its 24 prizes), the end screen (theEndDisplayControl with its labels, data sheet, picture and buttons) and the
// fade's targets. The fade itself is the core scene's placeholder: it is given its wheel and end scene here.
using UnityEngine;

namespace ShipBreakerHost
{
	public static partial class Scenes
	{
		/// <summary>The wheel's prizes, one every 15 degrees from 0.</summary>
		public static readonly string[] WheelPrizes = {
			"jackpot", "100coin", "notwin", "500coin", "newspin", "100coin", "notwin", "doublecoin", "1500coin", "notwin", "100coin", "secondchance",
			"notwin", "500coin", "rocketstart", "100coin", "notwin", "newspin", "500coin", "notwin", "doublecoin", "100coin", "notwin", "secondchance" };

		/// <summary>
		/// Builds the wheel and the end screen and stores them in the fade's luckywheel and
		/// endscene fields. It reads Fade, Cam and GameCtl, so GameCore must have run first;
		/// otherwise those static fields are still null.
		/// </summary>
		public static void AfterRun()
		{
			fadeFunction fade = Fade.GetComponent<fadeFunction>();
			fade.luckywheel = LuckyWheel(fade);
			fade.endscene = TheEnd(fade);
		}

		/// <summary>
		/// Builds the wheel group. Every part luckywheelControl drives is handed to it as a field,
		/// and its prize slots are filled from WheelPrizes.
		/// </summary>
		static GameObject LuckyWheel(fadeFunction fade)
		{
			GameObject w = Obj("LuckyWheel", null, 0, -10);
			Add<AudioSource>(w);
			luckywheelControl c = Add<luckywheelControl>(w);
			c.mainCamera = Cam.transform;
			c.cameraFade = fade;
			c.rotationSpeed = 360;
			c.accForce = 360;
			c.smoothTime = 0.5f;
			c.startTime = 1;
			c.sounds = Clips(6);
			c.cheatKeys = new cheatKeyClass[0];
			// Slot i gets WheelPrizes[i], the prize at i × 15 degrees. For example, slot 8 (120
			// degrees) is "1500coin". The loop writes 24 slots into c.prizes, which must already
			// hold at least that many.
			for (int i = 0; i < 24; i++) c.prizes[i] = new prize { name = WheelPrizes[i] };
			GameObject wheel = Obj("Wheel", w);
			c.luckyWheel = Add<OTSprite>(wheel);
			Add<AudioSource>(wheel);
			GameObject btn = Obj("Button", w, 0, -2);
			c.button = Add<OTAnimatingSprite>(btn);
			// Name/count pairs become three framesets at 24 fps: Idle with 1 frame, Pressed with
			// 4, Flashing with 8.
			c.button.animation = Anim("WheelButtonAnim", 24, "Idle", 1, "Pressed", 4, "Flashing", 8);
			Add<AudioSource>(btn);
			buttonFunction bf = Add<buttonFunction>(btn);
			bf.sprite = c.button;
			bf.pressedSound = new AudioClip { name = "wheelbutton" };
			GameObject notwin = Obj("NotWin", w, 0, 0, -2);
			c.notwin = Add<notwinFunctions>(notwin);
			c.notwin.alphaAnimTime = 0.5f;
			Add<OTSprite>(notwin);
			// Lamps places eight lamps round the wheel that blink at 0.1 s, and two win lights at
			// the first two of the same positions that blink at 0.3 s.
			c.lamps = Lamps(w, "Lamp", 8, 0.1f);
			c.wins = Lamps(w, "WinLight", 2, 0.3f);
			GameObject k = Obj("Karakter", w, -3, -1);
			c.karakter = Add<OTAnimatingSprite>(k);
			c.karakter.animation = Anim("WheelKarakterAnim", 24, "Idle", 10, "Not win", 12, "Win1", 12, "Win2", 12, "Jackpot1", 12, "Jackpot2", 12);
			Add<karakterFunctions>(k);
			// The group starts hidden, and the returned object is kept in the fade's luckywheel
			// field.
			w.SetActiveRecursively(false);
			return w;
		}

		/// <summary>
		/// Spaces n lamps 0.8 radians apart on a circle of radius 2.2. Lamp 1 sits at (0, 2.2) and
		/// lamp 2 at about (1.58, 1.53). firstTimes opens with 0.05 s per index (lamp 3 gets 0.1)
		/// followed by blink, while times is blink twice. So neighbouring lamps differ only in that
		/// first value.
		/// </summary>
		static lampFunctions[] Lamps(GameObject parent, string name, int n, float blink)
		{
			lampFunctions[] list = new lampFunctions[n];
			for (int i = 0; i < n; i++)
			{
				GameObject g = Obj(name + (i + 1), parent, Mathf.Sin(i * 0.8f) * 2.2f, Mathf.Cos(i * 0.8f) * 2.2f);
				Add<MeshRenderer>(g);
				list[i] = Add<lampFunctions>(g);
				list[i].firstTimes = new[] { i * 0.05f, blink };
				list[i].times = new[] { blink, blink };
			}
			return list;
		}

		static GameObject TheEnd(fadeFunction fade)
		{
			GameObject e = Obj("TheEnd", null, 0, 10);
			Add<AudioSource>(e);
			// the data sheet's script comes first on the end screen's object: it reads the XP and level before the
			// end screen adds the run's, then counts them up (iTween on this object)
			enddatasheetFunctions d = Add<enddatasheetFunctions>(e);
			theEndDisplayControl c = Add<theEndDisplayControl>(e);
			c.datasheet = e;
			c.mainCamera = Cam.transform;
			c.cameraFade = fade;
			c.buttonSound = new AudioClip { name = "button" };
			c.zoomupSound = new AudioClip { name = "zoomup" };
			c.zoomdownSound = new AudioClip { name = "zoomdown" };
			// The end screen's material shows GameCtl's renderTexture, the one GameCore created,
			// so GameCtl must already be set.
			c.screenMat = new Material { mainTexture = GameCtl.renderTexture };
			GameObject left = Obj("Left", e), right = Obj("Right", e);
			c.leftGroup = left.transform;
			c.rightGroup = right.transform;
			c.distText = Label("Distance", left);
			c.coinText = Label("Coins", left);
			c.xpText = Label("XP", left);
			c.background = Obj("Background", e);
			// The background is scaled to 2272 by 640 and sits under the end-screen object, not
			// under either side group.
			c.background.transform.localScale = new Vector3(2272, 640, 1);
			Add<UISprite>(c.background);
			c.saveBtn = Obj("btnSavePic", right, -60, -250);
			c.fbBtn = Obj("btnFacebook", right, -160, -250);
			c.freeCoinGo = Obj("FreeCoins", right, -110, -150);
			foreach (GameObject b in new[] { c.saveBtn, c.fbBtn, c.freeCoinGo }) Add<UISprite>(b);
			c.smallPicHolder = Obj("PicHolder", e, 56, 10);
			Add<UISprite>(c.smallPicHolder);
			c.smallPic = Obj("Pic", e, 56, -106, -10);
			c.smallPicTexture = Add<UITexture>(c.smallPic);
			c.smallPicText = Label("PicText", e, "Tap to zoom").gameObject;

			// The data sheet's widgets hang under their own DataSheet child. The
			// enddatasheetFunctions script that fills them sits on the end-screen object itself.
			GameObject sheet = Obj("DataSheet", e, 0, 100);
			d.headIcon = Add<UISprite>(Obj("Head", sheet, -200, 0));
			d.lvlLabel = Label("Level", sheet);
			d.xpLabel = Label("Xp", sheet);
			d.xplimitLabel = Label("XpLimit", sheet);
			d.starDefSize = new Vector3(32, 32, 1);
			d.starSize = new Vector3(64, 64, 1);
			d.stars = new GameObject[5];
			// Five stars 40 apart, at x -100, -60, -20, 20 and 60 with y -40. Each array slot is
			// assigned inside the Add call.
			for (int i = 0; i < 5; i++) Add<UISprite>(d.stars[i] = Obj("Star" + (i + 1), sheet, -100 + 40 * i, -40));
			d.sparkle = Engine.Prefab("Sparkle", g => Add<UISprite>(g));
			d.audio1 = Add<AudioSource>(sheet);
			d.audio2 = Add<AudioSource>(sheet);
			// xpSound and audio1's clip are assigned the same clip object.
			d.xpSound = d.audio1.clip = new AudioClip { name = "xpcount" };
			d.levelupSound = new AudioClip { name = "levelup" };
			d.starSound = new AudioClip { name = "star" };
			// Starts hidden like the wheel; the fade holds it in endscene.
			e.SetActiveRecursively(false);
			return e;
		}
	}
}
