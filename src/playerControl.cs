/*
 * Builds the player and its shadow from prefabs, then runs the player's per-frame logic from two
 * sources: static flags that other scripts set (restart, life changes, transformations, second
 * chance) and touch or key input. The player moves between a normal form, which can jump and flip
 * gravity with boots, and five transformed forms: jetpack, board, super, flash and god. Most
 * shared state lives in public static fields, so another script raises a flag and Update consumes
 * and clears it on its next pass. Update handles input and state changes, while FixedUpdate
 * applies the continuous forces. OnAnimationFinish swaps the body parts back in once a form's
 * "Plaff" animation ends. Timed effects such as blinking and the boot bar refresh run through
 * Invoke and InvokeRepeating, and restart and death cancel all of them.
 */
using System;
using UnityEngine;

[System.Serializable]
public class playerControl : MonoBehaviour
{
	public GameObject playerPrefab;
	public GameObject shadowPrefab;
	public float playerHeight;
	/// <summary>
	/// Base SmoothDamp time. The rocket-start rise uses it as is, the jetpack uses half of it,
	/// super uses a third and the sprite tilt uses a tenth.
	/// </summary>
	public float smoothTime = 0.3f;
	/// <summary>
	/// Base frames per second for the Invoke-driven animation loops. When speed changes, Update
	/// adds the whole-number speed ratio to it.
	/// </summary>
	public int frameRate;
	/// <summary>
	/// OnEnable scales this into myjumpHeight to offset the extra downward boot force, so it is not
	/// used directly for jumps.
	/// </summary>
	public float jumpHeight = 5;
	public float burstTime = 2;
	/// <summary>
	/// Base boot recharge rate per second. OnEnable adds a third of the selected shoe's increase
	/// stat to it.
	/// </summary>
	public float gravityBootIncrease = 0.5f;
	/// <summary>
	/// Base boot drain rate per second. OnEnable subtracts twice the selected shoe's decrease stat
	/// from it.
	/// </summary>
	public float gravityBootDecrease = 1;
	/// <summary>
	/// Seconds after the boots switch off before recharging begins.
	/// </summary>
	public float gravityBootChargeTime = 1;
	/// <summary>
	/// OnEnable overwrites this with twice the selected shoe's power, so the inspector value only
	/// matters before the first enable.
	/// </summary>
	public float gravityBootForce = 0.5f;
	/// <summary>
	/// The boot power bar. Its x scale is 240 at full power and shrinks in proportion, as set in
	/// RefreshGUI.
	/// </summary>
	public Transform BootGUI;
	/// <summary>
	/// Entry 0 is played on any transformation and entry 1 on the return to normal. getAudioClip
	/// picks a random clip from the chosen entry.
	/// </summary>
	public AudioClips[] sounds;
	/// <summary>
	/// Remaining lives. increaseLife raises it, up to Settings.playerLife, and a hit lowers it
	/// unless developerMode or immortal is set.
	/// </summary>
	static public int playerLife = 1;
	/// <summary>
	/// True while the player is flipped. jumpDirection is -1, power drains, and FixedUpdate pushes
	/// upward.
	/// </summary>
	static public bool gravityBoot;
	static public bool normalMan = true;
	static public bool playerDeath;
	/// <summary>
	/// One-shot request. Update resets everything, clears the flag and then deactivates this
	/// object.
	/// </summary>
	static public bool restart;
	/// <summary>
	/// One-shot hit and extra-life requests. Update consumes them and clears them even when they
	/// have no effect.
	/// </summary>
	static public bool decreaseLife;
	static public bool increaseLife;
	/// <summary>
	/// One-shot request that refills boot power to 100.
	/// </summary>
	static public bool gravityBootChargeUp;
	/// <summary>
	/// Jumping is allowed only while this is true. Update clears it on each jump.
	/// </summary>
	static public bool onGround = true;
	/// <summary>
	/// One-shot request to revive the player at the position captured at death.
	/// </summary>
	static public bool secondChance;
	/// <summary>
	/// Boot energy on a 0 to 100 scale. It drains while gravityBoot is on and recharges after
	/// gravityBootChargeTime once the boots are off.
	/// </summary>
	private float gravityBootPower = 100f;
	/// <summary>
	/// Last value drawn by RefreshGUI, so the bar is only rescaled when the power changes.
	/// </summary>
	private float prevGravityBootPower = 100f;
	private float gravityBootOnTime;
	/// <summary>
	/// Reference time for recharging. Recharge starts gravityBootChargeTime seconds after this.
	/// </summary>
	private float gravityBootOffTime;
	/// <summary>
	/// Boot rates and jump height derived in OnEnable from the inspector values and the selected
	/// shoe.
	/// </summary>
	private float mygravityBootIncrease;
	private float mygravityBootDecrease;
	private float myjumpHeight;
	/// <summary>
	/// Set at the end of Start. Until then getAudioClip returns null.
	/// </summary>
	private bool loadSoundIsDone;
	private Transform mainCamera;
	private Vector3 velocity = Vector3.zero;
	/// <summary>
	/// SmoothDamp velocity state shared by the rocket-start rise, jetpack flight and super flight,
	/// since only one of them runs per frame.
	/// </summary>
	private float yVelocity;
	private float yRotVelocity;
	private Vector3 velocity2 = Vector3.zero;
	private Texture2D[] animPhases;
	private int animPhaseState;
	private Texture2D playerHeadTexture;
	private GameObject Player;
	private GameObject PlayerHead;
	private GameObject PlayerBody;
	private GameObject PlayerFoot;
	private GameObject PlayerShadow;
	private GameObject PlayerJetpack;
	private GameObject PlayerDeszka;
	private ParticleEmitter DeszkaEmitter;
	private GameObject PlayerFlash;
	private GameObject PlayerSuper;
	private GameObject PlayerGod;
	private GameObject PlayerShield;
	private OTAnimatingSprite PlayerHeadSprite;
	private OTAnimatingSprite PlayerBodySprite;
	private OTAnimatingSprite PlayerFootSprite;
	private OTAnimatingSprite PlayerShadowSprite;
	private OTAnimatingSprite PlayerJetpackSprite;
	private OTAnimatingSprite PlayerDeszkaSprite;
	private OTAnimatingSprite PlayerFlashSprite;
	private OTAnimatingSprite PlayerSuperSprite;
	private OTAnimatingSprite PlayerGodSprite;
	private OTAnimatingSprite PlayerShieldSprite;
	private float transformNormalTime;
	/// <summary>
	/// Steps per second for the body, shadow and head Invoke loops. It starts at frameRate.
	/// </summary>
	private float animSpeed;
	/// <summary>
	/// Head bob phase, cycling 0 to 3 and starting at 1.
	/// </summary>
	private int animPhaseStateHead = 1;
	private float prevSpeed;
	private Texture2D[] playerShadowTexture;
	private int playerShadowAnimPhaseState;
	/// <summary>
	/// The shadow's original y scale, captured in Start. Each frame rescales the shadow relative to
	/// it.
	/// </summary>
	private float playerShadowSize;
	private bool pressedSpace;
	private float pressedTime;
	/// <summary>
	/// Local movement lock. publicCanMove mirrors it for other scripts.
	/// </summary>
	private bool canMove;
	static public bool publicCanMove;
	/// <summary>
	/// +1 in normal orientation and -1 while flipped. It gives the sign of the jump velocity and of
	/// the extra gravity force in FixedUpdate.
	/// </summary>
	private int jumpDirection = 1;
	/// <summary>
	/// X rotations in degrees, always 0 or 180, between which the flip animation interpolates.
	/// </summary>
	private int startRotX;
	private int targetRotX;
	private float startRotating;
	private bool rotating;
	/// <summary>
	/// Blink counters. hitAnimPhase is 0 only when no body blink chain is running, and Update
	/// checks this before starting a new one.
	/// </summary>
	private int hitAnimPhase;
	private int shieldHitAnimPhase;
	private bool headSpriteHide;
	/// <summary>
	/// Snapshot of speed and position taken at death. secondChance restores the position from it.
	/// </summary>
	private forSecondChanceData forSecondChance = new forSecondChanceData(Vector3.zero, 0);
	/// <summary>
	/// Height the jetpack and super forms ease toward. It comes from the touch position and is
	/// clamped per form.
	/// </summary>
	private float targetHeight;
	static public bool transformRocketeer;
	static public bool transformDeszkas;
	static public bool transformFlash;
	static public bool transformSuper;
	static public bool transformGod;
	static public bool transformNormal;
	/// <summary>
	/// Time of the next random idle "Turn" animation in the flying and board forms.
	/// </summary>
	private float extraAnimNextTime;
	static public bool godMode;
	private GameObject rocketStartAir;
	static public bool rocketStartEnd;
	static public bool rocketMan;
	static public bool deszkaMan;
	static public bool deszkaManUp;
	static public bool superMan;
	static public bool flashMan;
	static public bool godMan;
	private bool deszkaUp;
	/// <summary>
	/// Board loop frameset to resume when a one-shot board animation finishes.
	/// </summary>
	private string targetFrameSet = "Normal";
	static public float godModeEndTime;
	/// <summary>
	/// Index into gameControl.gameModes. Normal, flash and god use 0, jetpack and super use 1, and
	/// the board uses 2. Boot forces in FixedUpdate apply only for 0.
	/// </summary>
	static public int playMode;
	static public bool immortal;
	public playerSettings playerSetting;
	public dynamicSprite heads;
	public float extraAnimMinTime;
	public float extraAnimMaxTime;
	/// <summary>
	/// When set, it triggers the same jump or flip as a touch. Update clears it once handled.
	/// </summary>
	static public bool externalJump;
	public UILabel hitMultiplierGUI;
	/// <summary>
	/// Seconds a hit streak stays open. Each new hit restarts the window.
	/// </summary>
	public float hitMultiTime = 5;
	/// <summary>
	/// XP per multiplier step, banked when a streak of 2 or more ends.
	/// </summary>
	public int xpPerMulti = 10;
	private int hitMultiplier;
	private float hitMultiEndTime;
	static public int increaseHitMulti;
	static public int publicHitMulti;
	public guiControl gui;
	/// <summary>
	/// Size in pixels of the bottom-left touch area that pauses the game. Start adjusts it by
	/// screen height.
	/// </summary>
	private Vector2 pauseZone = new Vector2(64, 64);
	static public float jumpStart;
	
	public virtual void  Start()
	{
		// Cached so each frame can compare the player's x with the camera's left edge.
		mainCamera = Camera.main.transform;
		// Below 640 px of height the zone is 32, above it is 77, and at exactly 640 it stays at
		// 64.
		if (Screen.height < 640)
			pauseZone = new Vector2(32, 32);
		else
			if (Screen.height > 640)
				pauseZone = new Vector2(77, 77);
		GameObject newPlayer = ((GameObject) (UnityEngine.Object.Instantiate(playerPrefab, new Vector3(6, .88f, - 2), Quaternion.identity)));
		// The name must be "Player" because the GameObject.Find paths below look up children under
		// a root object of that name.
		newPlayer.name = "Player";
		GameObject pShadow = ((GameObject) (UnityEngine.Object.Instantiate(shadowPrefab, new Vector3(6, .58f, - 1), Quaternion.identity)));
		{
			Vector3 shadowPosition = pShadow.transform.position;
			shadowPosition.y = .58f;
			pShadow.transform.position = shadowPosition;
		}
		{
			Vector3 shadowPosition = pShadow.transform.position;
			shadowPosition.x = 6;
			pShadow.transform.position = shadowPosition;
		}
		pShadow.name = "playerShadow";
		pShadow.tag = "playerShadow";
		// Stores the unscaled shadow height that the per-frame scale formula in Update divides
		// against.
		playerShadowSize = pShadow.transform.localScale.y;
		PlayerShadowSprite = ((OTAnimatingSprite) (pShadow.GetComponent("OTAnimatingSprite")));
		{
			Vector2 shadowSpritePosition = PlayerShadowSprite.position;
			shadowSpritePosition.x = 6;
			PlayerShadowSprite.position = shadowSpritePosition;
		}
		PlayerShadowSprite.PlayLoop("Anim");
		((playerFunctions) (newPlayer.GetComponent(typeof(playerFunctions)))).shadowSprite = PlayerShadowSprite;
		Player = newPlayer;
		PlayerHead = GameObject.Find("/Player/Player_Head");
		PlayerHeadSprite = ((OTAnimatingSprite) (PlayerHead.GetComponent("OTAnimatingSprite")));
		// Awake runs before Start, so the head, hand and foot ids are already converted from
		// Settings here.
		PlayerHeadSprite.animation = playerSetting.head.anims[playerSetting.head.id];
		PlayerBody = GameObject.Find("/Player/Player_Hand");
		PlayerBodySprite = ((OTAnimatingSprite) (PlayerBody.GetComponent("OTAnimatingSprite")));
		PlayerBodySprite.animation = playerSetting.hand.anims[playerSetting.hand.id];
		PlayerFoot = GameObject.Find("/Player/Player_Foot");
		PlayerFootSprite = ((OTAnimatingSprite) (PlayerFoot.GetComponent("OTAnimatingSprite")));
		PlayerFootSprite.animation = playerSetting.foot.anims[playerSetting.foot.id];
		PlayerJetpack = GameObject.Find("/Player/Player_Jetpack");
		PlayerJetpackSprite = ((OTAnimatingSprite) (PlayerJetpack.GetComponent("OTAnimatingSprite")));
		// Registers this component with each form sprite so their frame and finish events reach
		// onAnimationFrame and OnAnimationFinish. Head, body and foot are not registered.
		PlayerJetpackSprite.InitCallBacks(this);
		PlayerDeszka = GameObject.Find("/Player/Player_Deszka");
		PlayerDeszkaSprite = ((OTAnimatingSprite) (PlayerDeszka.GetComponent("OTAnimatingSprite")));
		PlayerDeszkaSprite.InitCallBacks(this);
		DeszkaEmitter = ((ParticleEmitter) (GameObject.Find("/Player/Player_Deszka/Trail").GetComponent("ParticleEmitter")));
		PlayerSuper = GameObject.Find("/Player/Player_Super");
		PlayerSuperSprite = ((OTAnimatingSprite) (PlayerSuper.GetComponent("OTAnimatingSprite")));
		PlayerSuperSprite.InitCallBacks(this);
		PlayerFlash = GameObject.Find("/Player/Player_Flash");
		PlayerFlashSprite = ((OTAnimatingSprite) (PlayerFlash.GetComponent("OTAnimatingSprite")));
		PlayerFlashSprite.InitCallBacks(this);
		PlayerGod = GameObject.Find("/Player/Player_God");
		PlayerGodSprite = ((OTAnimatingSprite) (PlayerGod.GetComponent("OTAnimatingSprite")));
		PlayerGodSprite.InitCallBacks(this);
		PlayerShield = GameObject.Find("/Player/Player_Shield");
		PlayerShieldSprite = ((OTAnimatingSprite) (PlayerShield.GetComponent("OTAnimatingSprite")));
		PlayerShieldSprite.InitCallBacks(this);
		PlayerShield.active = false;
		rocketStartAir = GameObject.Find("/Player/RocketStart");
		PlayerShadow = pShadow;
		animSpeed = frameRate;
		// The prefab spawns at z -2 and is moved to -1.2 here, the same depth OnEnable uses on
		// respawn.
		Vector3 playerPosition = Player.transform.position;
		playerPosition.z = - 1.2f;
		Player.transform.position = playerPosition;
		loadSoundIsDone = true;
	}
	
	public virtual void  Awake()
	{
		// Settings stores 1-based choices. Subtracting 1 gives the index into each part's anims
		// array and into shoesControl.publicShoes; for example, foot 3 becomes id 2.
		playerSetting.head.id = Settings.playerHead - 1;
		playerSetting.hand.id = Settings.playerBody - 1;
		playerSetting.foot.id = Settings.playerFoot - 1;
	}
	
	public virtual void  OnEnable()
	{
		// On the first enable this runs before Start, so Player is still null and only the stat
		// setup below runs. After a restart deactivates this object, re-enabling it puts the
		// player back in its spawn pose.
		if (Player && PlayerShadow)
		{
			playerSetting.head.id = Settings.playerHead - 1;
			playerSetting.hand.id = Settings.playerBody - 1;
			playerSetting.foot.id = Settings.playerFoot - 1;
			// Restores the constraints that death loosens to z only, so the player again moves
			// only vertically.
			Player.rigidbody.constraints = (RigidbodyConstraints.FreezeRotation | (RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ));
			Player.transform.position = new Vector3(6, .88f, -1.2f);
			PlayerShadow.transform.position = new Vector3(6, .58f, -0.8f);
			Player.transform.eulerAngles = new Vector3(0, 0, 0);
			Player.active = true;
			Player.collider.enabled = true;
			PlayerHead.active = true;
			PlayerBody.active = true;
			PlayerFoot.active = true;
			PlayerShadow.active = true;
			PlayerJetpack.active = false;
			PlayerDeszka.active = false;
			PlayerSuper.active = false;
			PlayerFlash.active = false;
			PlayerGod.active = false;
			PlayerShield.active = false;
			rocketStartAir.active = false;
			PlayerShadowSprite.PlayLoop("Anim");
			PlayerHeadSprite.animation = playerSetting.head.anims[playerSetting.head.id];
			PlayerBodySprite.animation = playerSetting.hand.anims[playerSetting.hand.id];
			PlayerFootSprite.animation = playerSetting.foot.anims[playerSetting.foot.id];
		}
		// The selected shoe adjusts boot recharge, drain and force. For example, an increase of 3
		// adds 1, and a power of 2.25 gives a force of 4.5.
		mygravityBootIncrease = gravityBootIncrease + shoesControl.publicShoes[playerSetting.foot.id].increase / 3f;
		mygravityBootDecrease = gravityBootDecrease - shoesControl.publicShoes[playerSetting.foot.id].decrease * 2;
		gravityBootForce = shoesControl.publicShoes[playerSetting.foot.id].power * 2f;
		// Higher boot force pulls the runner down harder, so the jump grows by sqrt((9 + force) /
		// 9). A force of 4.5 gives sqrt(1.5) ≈ 1.22, so a jumpHeight of 5 becomes about 6.1.
		myjumpHeight = jumpHeight * Mathf.Sqrt((9 + gravityBootForce) / 9);
		audio.volume = Settings.soundVolume;
		publicHitMulti = 0;
		{
			// Starts the boot bar full at 60 × 4 = 240.
			Vector3 bootScale = BootGUI.localScale;
			bootScale.x = 60 * 4;
			BootGUI.localScale = bootScale;
		}
		// Redraws the boot bar every 0.1 s after a 2 s delay. Restart and death stop it with
		// CancelInvoke.
		InvokeRepeating("RefreshGUI", 2f, .1f);
	}
	
	public virtual void  Update()
	{
		// Full reset. CancelInvoke stops RefreshGUI and any pending blink calls, and the final
		// deactivation stops Update until OnEnable runs again. The rest of this Update call still
		// executes.
		if (restart)
		{
			Player.SetActiveRecursively(false);
			PlayerShadow.active = false;
			velocity = Vector3.zero;
			gravityBoot = false;
			gravityBootPower = 100f;
			{
				Vector3 bootScale = BootGUI.localScale;
				bootScale.x = 60 * 4;
				BootGUI.localScale = bootScale;
			}
			jumpDirection = 1;
			startRotX = 0;
			targetRotX = 0;
			rotating = false;
			playerDeath = false;
			canMove = false;
			publicCanMove = false;
			restart = false;
			hitMultiplier = 0;
			publicHitMulti = 0;
			hitMultiEndTime = 0;
			hitMultiplierGUI.text = String.Empty;
			hitMultiplierGUI.transform.parent.gameObject.SetActiveRecursively(false);
			CancelInvoke();
			transformRocketeer = false;
			transformDeszkas = false;
			transformFlash = false;
			transformSuper = false;
			transformGod = false;
			transformNormal = false;
			godMode = false;
			rocketMan = false;
			deszkaMan = false;
			deszkaManUp = false;
			superMan = false;
			flashMan = false;
			godMan = false;
			normalMan = true;
			deszkaUp = false;
			DeszkaEmitter.emit = false;
			playMode = 0;
			gameObject.active = false;
		}
		// All gameplay logic runs only while the game is started and the player is alive. The
		// secondChance block after it runs regardless.
		if (gameControl.gameStarted && !playerDeath)
		{
			// Other scripts add hits to increaseHitMulti. Each batch is added to the streak, the
			// counter is shown only above 1, and the window is restarted.
			if (increaseHitMulti != 0)
			{
				hitMultiplier += increaseHitMulti;
				publicHitMulti = hitMultiplier;
				increaseHitMulti = 0;
				if (hitMultiplier > 1)
				{
					hitMultiplierGUI.text = hitMultiplier + String.Empty;
					hitMultiplierGUI.transform.parent.gameObject.SetActiveRecursively(true);
				}
				else
				{
					hitMultiplierGUI.text = String.Empty;
					hitMultiplierGUI.transform.parent.gameObject.SetActiveRecursively(false);
				}
				hitMultiEndTime = Time.time + hitMultiTime;
			}
			else
				if ((hitMultiplier != 0) && !(hitMultiEndTime >= Time.time))
				{
					// The streak window has expired. A streak of 2 with xpPerMulti 10 banks 20 XP,
					// while a single hit banks nothing.
					if (hitMultiplier > 1)
						gameControl.xp += xpPerMulti * hitMultiplier;
					hitMultiplier = 0;
					hitMultiEndTime = 0;
					increaseHitMulti = 0;
					publicHitMulti = 0;
					hitMultiplierGUI.text = String.Empty;
					hitMultiplierGUI.transform.parent.gameObject.SetActiveRecursively(false);
				}
			// At ground height, y = .88, t is 1 and the shadow keeps full size. At y = 1.76, t is
			// .5 and the scale is .625. Lerp clamps t, so lower y stays at 1.
			float scaleMultiplier = Mathf.Lerp(.25f, 1, .88f / Player.transform.position.y);
			// Multiplies the whole scale so the new y equals playerShadowSize × scaleMultiplier,
			// whatever the current scale is.
			PlayerShadow.transform.localScale = PlayerShadow.transform.localScale * (playerShadowSize / PlayerShadow.transform.localScale.y * scaleMultiplier);
			// While movement is locked and the player is still right of the camera's left edge
			// plus 1, the player only waits here. Movement unlocks in the last branch once x
			// reaches that point.
			if (!canMove && !(Player.transform.position.x <= mainCamera.position.x - gameControl.cameraRight / 2 + 1))
			{
				// Hides the transformed-form sprites if the god sprite is still showing while the
				// player waits.
				if (PlayerGod.active)
				{
					PlayerJetpack.active = false;
					PlayerDeszka.active = false;
					PlayerSuper.active = false;
					PlayerFlash.active = false;
					PlayerGod.active = false;
					rocketStartAir.active = false;
				}
				PlayerHeadSprite.size = playerSetting.head.size;
				PlayerBodySprite.size = playerSetting.hand.size;
				PlayerFootSprite.size = playerSetting.foot.size;
			}
			else
				if (gameControl.rocketStart)
				{
					// First rocket-start frame only. Swaps the body for the jetpack and turns off
					// collision and gravity while the player rises.
					if (!rocketMan)
					{
						Player.collider.enabled = false;
						Player.rigidbody.useGravity = false;
						PlayerJetpack.active = true;
						PlayerHead.active = false;
						PlayerBody.active = false;
						PlayerFoot.active = false;
						PlayerShadow.active = false;
						PlayerSuper.active = false;
						PlayerFlash.active = false;
						PlayerGod.active = false;
						rocketStartAir.active = true;
						PlayerJetpackSprite.PlayLoop("Normal");
						rocketMan = true;
						normalMan = false;
						publicCanMove = true;
					}
					// Eases the player's height toward 2.22 each frame while rocketStart holds.
					Vector3 risePosition = Player.transform.position;
					risePosition.y = Mathf.SmoothDamp(Player.transform.position.y, 2.22f, ref yVelocity, smoothTime);
					Player.transform.position = risePosition;
				}
				else
					if (rocketStartEnd)
					{
						// Runs once when godMode is off. If a shield is still active, the flag
						// stays set and the hand-off waits until the shield time ends.
						if (!godMode)
						{
							rocketStartAir.active = false;
							PlayerJetpackSprite.PlayOnce("Plaff");
							godMode = true;
							godModeEndTime = Time.time + 2;
							Invoke("PlayerShieldHitAnim", 1f);
							PlayerShield.active = true;
							PlayerShield.transform.localScale = new Vector3(0, 0, 1);
							// The shield's depth sign follows jumpDirection: -2 upright and +2
							// when flipped.
							PlayerShieldSprite.depth = - 1 * jumpDirection * 2;
							// Grows the shield from zero scale to full size over 0.25 s.
							TweenScale.Begin(PlayerShield, .25f, new Vector3(.8122501f, .9262498f, 1));
							Player.collider.enabled = true;
							Player.rigidbody.isKinematic = false;
							Player.rigidbody.useGravity = true;
							rocketStartEnd = false;
							rocketMan = false;
							normalMan = true;
						}
					}
					else
						if (!canMove)
						{
							canMove = true;
							publicCanMove = true;
							Player.rigidbody.isKinematic = false;
							Player.rigidbody.useGravity = true;
						}
			// Expiry of any godMode period, however it was started. The shield is hidden here.
			if (godMode && !(Time.time <= godModeEndTime))
			{
				PlayerShield.active = false;
				godMode = false;
			}
			if (increaseLife)
			{
				// Extra lives are refused in developer mode and at the Settings.playerLife cap.
				// The request is cleared either way.
				if (!Settings.developerMode && (playerLife < int.Parse(Settings.playerLife)))
				{
					print("Increase life!");
					playerLife++;
					lifeControl.increaseLife();
				}
				increaseLife = false;
			}
			else
				if (decreaseLife)
				{
					// Hits are ignored while shielded or transformed, but decreaseLife is still
					// cleared below.
					if (!godMode && normalMan)
					{
						// developerMode or immortal keeps the life count, yet the hit still gets
						// the blink and shield below as long as lives remain above zero.
						if (!Settings.developerMode && !immortal)
						{
							playerLife--;
							lifeControl.decreaseLife();
						}
						// The player survives the hit: a body blink and 5 s of shield. The shield
						// starts blinking at 4 s.
						if (playerLife > 0)
						{
							// Avoids starting a second blink chain while one is already running.
							if (hitAnimPhase == 0)
								Invoke("PlayerHitAnim", .1f);
							godMode = true;
							godModeEndTime = Time.time + 5;
							Invoke("PlayerShieldHitAnim", 4f);
							PlayerShield.active = true;
							PlayerShield.transform.localScale = new Vector3(0, 0, 1);
							PlayerShieldSprite.depth = - 1 * jumpDirection * 2;
							TweenScale.Begin(PlayerShield, .25f, new Vector3(.8122501f, .9262498f, 1));
						}
						else
							if (gameControl.shopSecondChance)
							{
								// The last life was lost but a shop second chance is available. It
								// is used up, the life is given back and the shield lasts 7 s.
								poweruptextControl.Show(11);
								gameControl.shopSecondChance = false;
								playerLife++;
								lifeControl.increaseLife();
								if (hitAnimPhase == 0)
									Invoke("PlayerHitAnim", .1f);
								godMode = true;
								godModeEndTime = Time.time + 7;
								Invoke("PlayerShieldHitAnim", 6f);
								PlayerShield.active = true;
								PlayerShield.transform.localScale = new Vector3(0, 0, 1);
								PlayerShieldSprite.depth = - 1 * jumpDirection * 2;
								TweenScale.Begin(PlayerShield, .25f, new Vector3(.8122501f, .9262498f, 1));
							}
							else
							{
								// Death. The speed and position are saved for secondChance, then
								// the constraints are released so the body can tumble.
								PlayerHeadSprite.Stop();
								PlayerBodySprite.Stop();
								PlayerFootSprite.Stop();
								forSecondChance.gameSpeed = gameControl.Speed;
								forSecondChance.playerPosition = Player.transform.position;
								Player.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ;
								// A flipped player is first turned upright instantly, then pushed
								// forward and spun. Forces scale with the current speed.
								if (gravityBoot)
								{
									gravityBoot = false;
									jumpDirection = -1 * jumpDirection;
									startRotX = targetRotX;
									targetRotX = targetRotX != 0 ? 0 : 180;
									rotating = false;
									gravityBootOffTime = Time.time;
									Player.transform.eulerAngles = new Vector3(startRotX, 0, 0);
									Player.rigidbody.AddForce(50 * gameControl.Speed, 0, 0);
									Player.rigidbody.AddTorque(0, 0, 100 * gameControl.Speed);
								}
								else
								{
									// An upright player is pushed forward and up and spun the
									// other way.
									Player.rigidbody.AddForce(50 * gameControl.Speed, 50 * gameControl.Speed, 0);
									Player.rigidbody.AddTorque(0, 0, - 100 * gameControl.Speed);
								}
								playerDeath = true;
								gameControl.doubleCoin = false;
								canMove = false;
								musicControl.TurnOff();
								// Banks any open streak of 2 or more before clearing it, the same
								// as when the window expires.
								if (hitMultiplier > 1)
									gameControl.xp += xpPerMulti * hitMultiplier;
								hitMultiplier = 0;
								publicHitMulti = 0;
								hitMultiplierGUI.text = String.Empty;
								hitMultiplierGUI.transform.parent.gameObject.SetActiveRecursively(false);
								hitMultiEndTime = 0;
								increaseHitMulti = 0;
								// Stops RefreshGUI and any pending blink calls.
								CancelInvoke();
							}
					}
					decreaseLife = false;
				}
			// Transformations, input and flight run only after movement has been unlocked.
			if (canMove)
			{
				// The keyboard key "m" starts the magnet, with an end time of its base time plus
				// its upgrade time.
				if (Input.GetKeyUp("m"))
				{
					gameControl.magnetOn = true;
					gameControl.magnetTime = true;
					gameControl.magnetEndTime = Time.time + gameControl.Magnet.time + gameControl.magnetTimeUpdate;
				}
				// Random choices for the idle "Turn" animations: direction picks forward or
				// backward, and variant picks Turn1 or Turn2.
				int variant;
				int direction;
				// At most one transformation applies per frame, in this order: rocketeer, board,
				// super, flash, god, normal. Each lower flag waits for a later frame.
				if (transformRocketeer)
				{
					playMode = 1;
					transformNormal = false;
					rocketMan = true;
					normalMan = false;
					godMode = true;
					godModeEndTime = Time.time + 5;
					Player.rigidbody.useGravity = false;
					PlayerJetpack.active = true;
					PlayerDeszka.active = false;
					PlayerSuper.active = false;
					PlayerHead.active = false;
					PlayerBody.active = false;
					PlayerFoot.active = false;
					PlayerShadow.active = false;
					transformRocketeer = false;
					PlayerFlash.active = false;
					PlayerGod.active = false;
					// Each flying form resets rotation and flip and forces jumpDirection positive.
					// Its collider is halved to .3 high, and the return to normal restores .6.
					Player.transform.eulerAngles = new Vector3(0, 0, 0);
					((BoxCollider) (Player.GetComponent(typeof(BoxCollider)))).size = new Vector3(.15f, .3f, 1);
					if (gravityBoot)
					{
						gravityBootOffTime = Time.time;
						gravityBoot = false;
					}
					rotating = false;
					targetRotX = 0;
					// The form appears by playing "Plaff" backward. Because rocketMan is now true,
					// OnAnimationFinish follows it with the "Normal" loop.
					PlayerJetpackSprite.PlayOnceBackward("Plaff");
					targetHeight = Player.transform.position.y;
					extraAnimNextTime = Time.time + UnityEngine.Random.Range(extraAnimMinTime, extraAnimMaxTime);
					if (jumpDirection < 0)
						jumpDirection *= -1;
					Player.rigidbody.velocity = Vector3.zero;
					audio.clip = getAudioClip(0);
					audio.Play();
				}
				else
					if (transformDeszkas)
					{
						// The board keeps gravity on and FixedUpdate lifts it with a constant
						// force, unlike the jetpack and super forms.
						playMode = 2;
						transformNormal = false;
						deszkaMan = true;
						normalMan = false;
						godMode = true;
						godModeEndTime = Time.time + 5;
						PlayerJetpack.active = false;
						PlayerDeszka.active = true;
						PlayerSuper.active = false;
						PlayerHead.active = false;
						PlayerBody.active = false;
						PlayerFoot.active = false;
						PlayerShadow.active = false;
						transformDeszkas = false;
						PlayerFlash.active = false;
						PlayerGod.active = false;
						Player.transform.eulerAngles = new Vector3(0, 0, 0);
						Player.rigidbody.velocity = Vector3.zero;
						if (gravityBoot)
						{
							gravityBootOffTime = Time.time;
							gravityBoot = false;
						}
						rotating = false;
						targetRotX = 0;
						PlayerDeszkaSprite.PlayOnceBackward("Plaff");
						targetHeight = Player.transform.position.y;
						extraAnimNextTime = Time.time + UnityEngine.Random.Range(extraAnimMinTime, extraAnimMaxTime);
						if (jumpDirection < 0)
							jumpDirection *= -1;
						audio.clip = getAudioClip(0);
						audio.Play();
					}
					else
						if (transformSuper)
						{
							// Super shares playMode 1 with the jetpack.
							playMode = 1;
							transformNormal = false;
							superMan = true;
							normalMan = false;
							godMode = true;
							godModeEndTime = Time.time + 5;
							Player.rigidbody.useGravity = false;
							PlayerJetpack.active = false;
							PlayerDeszka.active = false;
							PlayerSuper.active = true;
							PlayerHead.active = false;
							PlayerBody.active = false;
							PlayerFoot.active = false;
							PlayerShadow.active = false;
							transformSuper = false;
							PlayerFlash.active = false;
							PlayerGod.active = false;
							Player.transform.eulerAngles = new Vector3(0, 0, 0);
							Player.rigidbody.velocity = Vector3.zero;
							((BoxCollider) (Player.GetComponent(typeof(BoxCollider)))).size = new Vector3(.15f, .3f, 1);
							if (gravityBoot)
							{
								gravityBootOffTime = Time.time;
								gravityBoot = false;
							}
							rotating = false;
							targetRotX = 0;
							PlayerSuperSprite.PlayOnceBackward("Plaff");
							targetHeight = Player.transform.position.y;
							extraAnimNextTime = Time.time + UnityEngine.Random.Range(extraAnimMinTime, extraAnimMaxTime);
							if (jumpDirection < 0)
								jumpDirection *= -1;
							audio.clip = getAudioClip(0);
							audio.Play();
						}
						else
							if (transformFlash)
							{
								// Flash stays in playMode 0, so boot forces still apply. It keeps
								// the shadow and gravity. Its shield outlasts the form by 2 s.
								playMode = 0;
								transformNormal = false;
								flashMan = true;
								normalMan = false;
								godMode = true;
								godModeEndTime = Time.time + gameControl.FlashSettings.duration + 2;
								PlayerJetpack.active = false;
								PlayerDeszka.active = false;
								PlayerSuper.active = false;
								PlayerHead.active = false;
								PlayerBody.active = false;
								PlayerFoot.active = false;
								transformFlash = false;
								PlayerFlash.active = true;
								PlayerGod.active = false;
								Player.transform.eulerAngles = new Vector3(0, 0, 0);
								Player.rigidbody.velocity = Vector3.zero;
								if (gravityBoot)
								{
									gravityBootOffTime = Time.time;
									gravityBoot = false;
								}
								targetRotX = 0;
								rotating = false;
								PlayerFlashSprite.PlayOnceBackward("Plaff");
								targetHeight = Player.transform.position.y;
								extraAnimNextTime = Time.time + UnityEngine.Random.Range(extraAnimMinTime, extraAnimMaxTime);
								if (jumpDirection < 0)
									jumpDirection *= -1;
								// The flash branch of the input section compares this time to
								// trigger transformNormal.
								transformNormalTime = Time.time + gameControl.FlashSettings.duration;
								audio.clip = getAudioClip(0);
								audio.Play();
							}
							else
								if (transformGod)
								{
									// God keeps its current rotation, boot state and the normal
									// jump controls. Its shield outlasts the form by 2 s and
									// starts blinking 1 s before it ends.
									playMode = 0;
									transformNormal = false;
									godMan = true;
									normalMan = false;
									godMode = true;
									godModeEndTime = Time.time + gameControl.godmodeTime + gameControl.godTimeUpdate + 2;
									Invoke("PlayerShieldHitAnim", gameControl.godmodeTime + gameControl.godTimeUpdate + 1);
									PlayerShield.active = true;
									PlayerShield.transform.localScale = new Vector3(0, 0, 1);
									PlayerShieldSprite.depth = - 1 * jumpDirection * 2;
									TweenScale.Begin(PlayerShield, .25f, new Vector3(.8122501f, .9262498f, 1));
									PlayerJetpack.active = false;
									PlayerDeszka.active = false;
									PlayerSuper.active = false;
									PlayerHead.active = false;
									PlayerBody.active = false;
									PlayerFoot.active = false;
									transformGod = false;
									PlayerFlash.active = false;
									PlayerGod.active = true;
									PlayerGodSprite.PlayOnceBackward("Plaff");
									transformNormalTime = Time.time + gameControl.godmodeTime + gameControl.godTimeUpdate;
									audio.clip = getAudioClip(0);
									audio.Play();
								}
								else
									if (transformNormal)
									{
										// Return to normal with a 5 s shield, which starts
										// blinking at 4 s.
										godModeEndTime = Time.time + 5;
										godMode = true;
										Invoke("PlayerShieldHitAnim", 4f);
										PlayerShield.active = true;
										PlayerShield.transform.localScale = new Vector3(0, 0, 1);
										PlayerShieldSprite.depth = - 1 * jumpDirection * 2;
										TweenScale.Begin(PlayerShield, .25f, new Vector3(.8122501f, .9262498f, 1));
										// Drops any hit raised in the same frame.
										decreaseLife = false;
										playMode = 0;
										((BoxCollider) (Player.GetComponent(typeof(BoxCollider)))).size = new Vector3(.15f, .6f, 1);
										// Plays the active form's "Plaff" forward. Because that
										// form's flag is now false, OnAnimationFinish then
										// restores the body.
										if (rocketMan)
										{
											PlayerJetpackSprite.PlayOnce("Plaff");
											rocketMan = false;
										}
										else
											if (deszkaMan)
											{
												PlayerDeszkaSprite.PlayOnce("Plaff");
												deszkaMan = false;
												deszkaUp = false;
												DeszkaEmitter.emit = false;
												deszkaManUp = false;
											}
											else
												if (superMan)
												{
													PlayerSuperSprite.PlayOnce("Plaff");
													superMan = false;
												}
												else
													if (flashMan)
													{
														PlayerFlashSprite.PlayOnce("Plaff");
														flashMan = false;
													}
													else
														if (godMan)
														{
															PlayerGodSprite.PlayOnce("Plaff");
															godMan = false;
														}
										Player.rigidbody.isKinematic = false;
										Player.rigidbody.useGravity = true;
										transformNormal = false;
										normalMan = true;
										audio.clip = getAudioClip(1);
										audio.Play();
									}
				// A touch starting inside the bottom-left pause zone, or the Escape key, pauses
				// the game. This takes priority over all other input this frame.
				if (((Input.touchCount > 0) && (Input.GetTouch(0).phase == TouchPhase.Began) && !(Input.GetTouch(0).position.x >= pauseZone.x) && (Input.GetTouch(0).position.y < pauseZone.y)) || (Input.GetKeyUp(KeyCode.Escape)))
					gui.Pressed("Pause");
				else
					if (deszkaMan)
					{
						// Board: a touch start lifts. If a one-shot board animation is playing,
						// "Up" is queued in targetFrameSet instead of interrupting it.
						if ((Input.touchCount > 0) && (Input.GetTouch(0).phase == TouchPhase.Began))
						{
							if (PlayerDeszkaSprite.animationFrameset == "Normal")
								PlayerDeszkaSprite.PlayLoop("Up");
							else
								targetFrameSet = "Up";
							deszkaUp = true;
							DeszkaEmitter.gameObject.active = true;
							DeszkaEmitter.emit = true;
							deszkaManUp = true;
						}
						else
							if ((Input.touchCount > 0) && (Input.GetTouch(0).phase == TouchPhase.Ended))
							{
								// Releasing the touch drops the board back to its "Normal" loop.
								deszkaUp = false;
								DeszkaEmitter.emit = false;
								deszkaManUp = false;
								if (PlayerDeszkaSprite.animationFrameset == "Up")
									PlayerDeszkaSprite.PlayLoop("Normal");
								targetFrameSet = "Normal";
							}
							else
								if (!deszkaUp && !(Time.time <= extraAnimNextTime))
								{
									// Idle flourish while not lifting, played at random intervals
									// between extraAnimMinTime and extraAnimMaxTime.
									direction = UnityEngine.Random.Range(0, 2);
									variant = UnityEngine.Random.Range(0, 2);
									if (variant > 0)
										if (direction > 0)
											PlayerDeszkaSprite.PlayOnce("Turn2");
										else
											PlayerDeszkaSprite.PlayOnceBackward("Turn2");
									else
										if (direction > 0)
											PlayerDeszkaSprite.PlayOnce("Turn1");
										else
											PlayerDeszkaSprite.PlayOnceBackward("Turn1");
									extraAnimNextTime = Time.time + UnityEngine.Random.Range(extraAnimMinTime, extraAnimMaxTime);
								}
					}
					else
						if (rocketMan)
						{
							// The jetpack is moved only by setting its position, so any physics
							// velocity is cancelled.
							if (Player.rigidbody.velocity.magnitude != 0)
								Player.rigidbody.velocity = Vector3.zero;
							// Touch height maps screen bottom to 0 and top to 5. A touch at 60 %
							// of the height gives a target of 3.
							if (Input.touchCount > 0)
								if ((Input.GetTouch(0).phase == TouchPhase.Began) || (Input.GetTouch(0).phase == TouchPhase.Moved) || (Input.GetTouch(0).phase == TouchPhase.Stationary))
									targetHeight = Input.GetTouch(0).position.y / Screen.height * 5;
							// Clamps the jetpack height to .8 through 4.2.
							if (!(targetHeight <= 4.2f))
								targetHeight = 4.2f;
							else
								if (!(targetHeight >= .8f))
									targetHeight = .8f;
							if (!(Time.time <= extraAnimNextTime))
							{
								// Range(0, 3) returns 0, 1 or 2, so the forward version plays two
								// times in three. variant is not used here.
								direction = UnityEngine.Random.Range(0, 3);
								variant = UnityEngine.Random.Range(0, 3);
								// Turn2 plays when more than 1 unit from the target height,
								// otherwise Turn1.
								if (!(Mathf.Abs(targetHeight - Player.transform.position.y) <= 1))
									if (direction > 0)
										PlayerJetpackSprite.PlayOnce("Turn2");
									else
										PlayerJetpackSprite.PlayOnceBackward("Turn2");
								else
									if (direction > 0)
										PlayerJetpackSprite.PlayOnce("Turn1");
									else
										PlayerJetpackSprite.PlayOnceBackward("Turn1");
								extraAnimNextTime = Time.time + UnityEngine.Random.Range(extraAnimMinTime, extraAnimMaxTime);
							}
							Vector3 rocketPosition = Player.transform.position;
							rocketPosition.y = Mathf.SmoothDamp(Player.transform.position.y, targetHeight, ref yVelocity, smoothTime / 2f);
							Player.transform.position = rocketPosition;
							// Tilts the jetpack 10 degrees per unit of remaining height
							// difference.
							PlayerJetpackSprite.rotation = Mathf.SmoothDampAngle(PlayerJetpackSprite.rotation, (targetHeight - Player.transform.position.y) * 10, ref yRotVelocity, smoothTime / 10);
						}
						else
							if (superMan)
							{
								if (Player.rigidbody.velocity.magnitude != 0)
									Player.rigidbody.velocity = Vector3.zero;
								if (Input.touchCount > 0)
									if ((Input.GetTouch(0).phase == TouchPhase.Began) || (Input.GetTouch(0).phase == TouchPhase.Moved) || (Input.GetTouch(0).phase == TouchPhase.Stationary))
										targetHeight = Input.GetTouch(0).position.y / Screen.height * 5;
								// Super reaches 4.4, slightly higher than the jetpack, and eases
								// faster with a third of smoothTime.
								if (!(targetHeight <= 4.4f))
									targetHeight = 4.4f;
								else
									if (!(targetHeight >= .8f))
										targetHeight = .8f;
								if (!(Time.time <= extraAnimNextTime))
								{
									direction = UnityEngine.Random.Range(0, 2);
									if (direction > 0)
										PlayerSuperSprite.PlayOnce("Turn2");
									else
										PlayerSuperSprite.PlayOnce("Turn1");
									extraAnimNextTime = Time.time + UnityEngine.Random.Range(extraAnimMinTime, extraAnimMaxTime);
								}
								print(targetHeight);
								Vector3 superPosition = Player.transform.position;
								superPosition.y = Mathf.SmoothDamp(Player.transform.position.y, targetHeight, ref yVelocity, smoothTime / 3f);
								Player.transform.position = superPosition;
								PlayerSuperSprite.rotation = Mathf.SmoothDampAngle(PlayerSuperSprite.rotation, (targetHeight - Player.transform.position.y) * 10, ref yRotVelocity, smoothTime / 10);
							}
							else
								if (flashMan)
								{
									// Flash takes no input. It only waits for its time to run out.
									if (!(Time.time <= transformNormalTime))
										transformNormal = true;
								}
								else
								{
									// Normal and god forms. God also ends by time here, and both
									// share the jump and flip controls below.
									if (godMan && !(Time.time <= transformNormalTime))
										transformNormal = true;
									// Touches are ignored while the pause screen is active, but
									// externalJump still fires.
									if (externalJump || ((Input.touchCount > 0) && (Input.GetTouch(0).phase == TouchPhase.Began) && !guiControl.pauseActive))
									{
										if (onGround)
										{
											jumpStart = Time.time;
											// Jump velocity grows with speed above the mode's
											// start speed. myjumpHeight 6 at 1 above start gives 6
											// + 2 = 8, negated when flipped.
											Player.rigidbody.velocity = new Vector3(0, jumpDirection * (myjumpHeight + ((gameControl.Speed - gameControl.gameModes[0].startSpeed) * 2f)), 0);
											onGround = false;
											Settings.tutorials[0] = 0;
										}
										else
											if ((!gravityBoot && gravityBootPower != 0) || gravityBoot)
											{
												// In the air, a touch toggles the boots. Turning on
												// needs power above 0, turning off is always
												// allowed. Turning off backdates the off time by
												// gravityBootChargeTime so recharge begins at once.
												gravityBoot = !gravityBoot;
												if (gravityBoot)
													gravityBootOnTime = Time.time;
												else
													gravityBootOffTime = Time.time - gravityBootChargeTime;
												jumpDirection = - 1 * jumpDirection;
												startRotX = targetRotX;
												// Flips between 0 and 180 degrees. The rotation
												// itself is animated below.
												targetRotX = targetRotX != 0 ? 0 : 180;
												startRotating = Time.time;
												rotating = true;
												// The shield depth is set to 0 during the turn and
												// restored when the rotation completes.
												PlayerShieldSprite.depth = 0;
												Settings.tutorials[1] = 0;
											}
										externalJump = false;
									}
								}
			}
			// After the starting time, once speed reaches the mode's start speed, the animation
			// rate follows the speed ratio. With a start speed of 2 and speed 3 the ratio is 1.5,
			// so animSpeed is frameRate + 1.
			if (!(Time.time <= gameControl.startingTime) && (gameControl.Speed != prevSpeed) && !(gameControl.Speed < gameControl.gameModes[playMode].startSpeed))
			{
				animSpeed = Mathf.Floor(gameControl.Speed / gameControl.gameModes[playMode].startSpeed) + frameRate;
				float spd = gameControl.Speed / gameControl.gameModes[playMode].startSpeed;
				PlayerHeadSprite.speed = spd;
				PlayerBodySprite.speed = spd;
				PlayerFootSprite.speed = spd;
				PlayerShadowSprite.speed = spd;
				PlayerGodSprite.speed = spd;
			}
			if (rotating)
			{
				// The turn completes in about 0.2 s. For example, 0.1 s into a 0-to-180 flip gives
				// 90. It snaps to the target within 5 degrees.
				float pRotX = Mathf.Lerp(startRotX, targetRotX, (Time.time - startRotating) * 5);
				if (Mathf.Abs(targetRotX - pRotX) >= 5)
					Player.transform.eulerAngles = new Vector3(pRotX, 0, 0);
				else
				{
					pRotX = targetRotX;
					Player.transform.eulerAngles = new Vector3(pRotX, 0, 0);
					rotating = false;
					PlayerShieldSprite.depth = - 1 * jumpDirection * 2;
				}
			}
			if (gravityBoot)
			{
				// Drains boot power per second at mygravityBootDecrease.
				gravityBootPower -= Time.deltaTime * mygravityBootDecrease;
				// Running dry forces the flip back. Unlike a voluntary switch-off, the off time is
				// not backdated, so recharge waits the full gravityBootChargeTime.
				if (!(gravityBootPower >= 1f))
				{
					gravityBoot = false;
					jumpDirection = - 1 * jumpDirection;
					startRotX = targetRotX;
					targetRotX = targetRotX != 0 ? 0 : 180;
					startRotating = Time.time;
					rotating = true;
					gravityBootOffTime = Time.time;
					PlayerShieldSprite.depth = 0;
				}
			}
			else
			{
				// Recharge speeds up the longer it runs: the rate is mygravityBootIncrease plus
				// the seconds since recharge began. At 2 s with an increase of .5, it gains 2.5
				// per second.
				if (!(Time.time <= gravityBootOffTime + gravityBootChargeTime) && !(gravityBootPower >= 100))
					gravityBootPower += Time.deltaTime * (mygravityBootIncrease) + (Time.time - (gravityBootOffTime + gravityBootChargeTime)) * Time.deltaTime;
				// Snaps near-full values to exactly 100.
				if (!(gravityBootPower <= 99.8f))
					gravityBootPower = 100;
			}
			if (gravityBootChargeUp)
			{
				gravityBootPower = 100;
				gravityBootChargeUp = false;
			}
		}
		if (secondChance)
		{
			// Revive. The body is stopped and re-frozen, then placed at the death x with ground
			// height .885 and upright.
			Player.rigidbody.Sleep();
			Player.rigidbody.velocity = Vector3.zero;
			Player.rigidbody.angularVelocity = Vector3.zero;
			Player.rigidbody.constraints = (RigidbodyConstraints.FreezeRotation | (RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ));
			Player.transform.position = forSecondChance.playerPosition;
			Player.transform.eulerAngles = new Vector3(0, 0, 0);
			Vector3 restartPosition = Player.transform.position;
			restartPosition.y = .885f;
			Player.transform.position = restartPosition;
			gravityBootPower = 100f;
			gravityBoot = false;
			playerDeath = false;
			decreaseLife = false;
			// Locking movement again lets the normal unlock flow in the next frames restore
			// physics.
			canMove = false;
			publicCanMove = false;
			PlayerHeadSprite.PlayLoop("walk");
			PlayerBodySprite.PlayLoop("walk");
			PlayerFootSprite.PlayLoop("walk");
			// Restarts the boot bar refresh, at 0.5 s intervals instead of the 0.1 s used in
			// OnEnable, since death cancelled it.
			InvokeRepeating("RefreshGUI", 1f, .5f);
			secondChance = false;
		}
	}
	
	public virtual void  RefreshGUI()
	{
		if (gravityBootPower != prevGravityBootPower)
		{
			Vector3 bootScale = BootGUI.localScale;
			// The bar width is proportional to power: 50 power gives 120.
			bootScale.x = 60 * 4 * gravityBootPower / 100f;
			BootGUI.localScale = bootScale;
			prevGravityBootPower = gravityBootPower;
		}
	}
	
	public virtual void  FixedUpdate()
	{
		// Boot forces apply only in playMode 0 after movement is unlocked, which covers normal,
		// flash and god.
		if (playMode == 0 && canMove)
		{
			// A constant upward pull while flipped.
			if (gravityBoot)
				Player.rigidbody.AddForce(0, 18, 0);
			// Extra gravity in the current direction, growing with speed above the start speed.
			// Upright, with a force of 4 and speed .2 above start, it is -6. Flipped, the sign
			// reverses.
			if (!(gameControl.Speed < gameControl.gameModes[0].startSpeed))
				Player.rigidbody.AddForce(0, - 1 * ((jumpDirection) * (gravityBootForce + ((gameControl.Speed - gameControl.gameModes[0].startSpeed) * 10f))), 0);
		}
		// The board floats on a constant lift: 14 while lifting and 6 otherwise.
		if (deszkaMan)
			if (deszkaUp)
				Player.rigidbody.AddForce(0, 14, 0);
			else
				Player.rigidbody.AddForce(0, 6, 0);
	}
	
	public virtual void  PlayerHitAnim()
	{
		// Toggles the body parts' visibility every 0.1 s. Visibility follows the body renderer's
		// state.
		hitAnimPhase++;
		if (PlayerBody.renderer.enabled)
		{
			PlayerHead.renderer.enabled = false;
			PlayerBody.renderer.enabled = false;
			PlayerFoot.renderer.enabled = false;
		}
		else
		{
			PlayerHead.renderer.enabled = true;
			PlayerBody.renderer.enabled = true;
			PlayerFoot.renderer.enabled = true;
		}
		// After 20 toggles, about 2 s, it ends visible and resets the counter so a new blink can
		// start.
		if (hitAnimPhase < 20)
			Invoke("PlayerHitAnim", .1f);
		else
		{
			PlayerHead.renderer.enabled = true;
			PlayerBody.renderer.enabled = true;
			PlayerFoot.renderer.enabled = true;
			hitAnimPhase = 0;
		}
	}
	
	public virtual void  PlayerShieldHitAnim()
	{
		shieldHitAnimPhase++;
		// Toggles the shield every 0.1 s for 7 calls.
		if (PlayerShield.renderer.enabled)
			PlayerShield.renderer.enabled = false;
		else
			PlayerShield.renderer.enabled = true;
		if (shieldHitAnimPhase < 7)
			Invoke("PlayerShieldHitAnim", .1f);
		else
		{
			PlayerShield.renderer.enabled = true;
			// Then shrinks it away over .25 s. For a 5 s shield blinking from 4 s, it is gone by
			// about 4.85 s, just before godMode expires.
			TweenScale.Begin(PlayerShield, .25f, new Vector3(0, 0, 1));
			shieldHitAnimPhase = 0;
		}
	}
	
	public virtual void  onAnimationFrame(OTObject owner)
	{
		// Clears any local rotation from the god sprite on each of its frames.
		if (owner == PlayerGodSprite)
			if (PlayerGod.transform.localEulerAngles != Vector3.zero)
				PlayerGod.transform.localEulerAngles = Vector3.zero;
	}
	
	public virtual void  OnAnimationFinish(OTObject owner)
	{
		// For each form, a finished "Plaff" with the form flag off means it is turning back to
		// normal, so the body parts are restored. With the flag on, the form has just appeared and
		// starts its "Normal" loop. Other one-shots return to the loop.
		if (owner == PlayerJetpackSprite)
			if (PlayerJetpackSprite.animationFrameset == "Plaff")
				if (!rocketMan)
				{
					// Reapplies the selected part sizes and resumes walking, but only when on the
					// ground.
					PlayerHead.active = true;
					PlayerBody.active = true;
					PlayerFoot.active = true;
					PlayerShadow.active = true;
					PlayerJetpack.active = false;
					PlayerDeszka.active = false;
					PlayerSuper.active = false;
					PlayerFlash.active = false;
					PlayerGod.active = false;
					PlayerHeadSprite.size = playerSetting.head.size;
					PlayerBodySprite.size = playerSetting.hand.size;
					PlayerFootSprite.size = playerSetting.foot.size;
					if (onGround)
					{
						PlayerHeadSprite.PlayLoop("walk");
						PlayerBodySprite.PlayLoop("walk");
						PlayerFootSprite.PlayLoop("walk");
					}
				}
				else
					PlayerJetpackSprite.PlayLoop("Normal");
			else
				PlayerJetpackSprite.PlayLoop("Normal");
		else
			if (owner == PlayerDeszkaSprite)
				if (PlayerDeszkaSprite.animationFrameset == "Plaff")
					if (!deszkaMan)
					{
						// The board and super forms resume targetFrameSet after non-"Plaff"
						// one-shots instead of always "Normal".
						PlayerHead.active = true;
						PlayerBody.active = true;
						PlayerFoot.active = true;
						PlayerShadow.active = true;
						PlayerJetpack.active = false;
						PlayerDeszka.active = false;
						PlayerSuper.active = false;
						PlayerFlash.active = false;
						PlayerGod.active = false;
						PlayerHeadSprite.size = playerSetting.head.size;
						PlayerBodySprite.size = playerSetting.hand.size;
						PlayerFootSprite.size = playerSetting.foot.size;
						if (onGround)
						{
							PlayerHeadSprite.PlayLoop("walk");
							PlayerBodySprite.PlayLoop("walk");
							PlayerFootSprite.PlayLoop("walk");
						}
					}
					else
						PlayerDeszkaSprite.PlayLoop("Normal");
				else
					PlayerDeszkaSprite.PlayLoop(targetFrameSet);
			else
				if (owner == PlayerSuperSprite)
					if (PlayerSuperSprite.animationFrameset == "Plaff")
						if (!superMan)
						{
							PlayerHead.active = true;
							PlayerBody.active = true;
							PlayerFoot.active = true;
							PlayerShadow.active = true;
							PlayerJetpack.active = false;
							PlayerDeszka.active = false;
							PlayerSuper.active = false;
							PlayerFlash.active = false;
							PlayerGod.active = false;
							PlayerHeadSprite.size = playerSetting.head.size;
							PlayerBodySprite.size = playerSetting.hand.size;
							PlayerFootSprite.size = playerSetting.foot.size;
							if (onGround)
							{
								PlayerHeadSprite.PlayLoop("walk");
								PlayerBodySprite.PlayLoop("walk");
								PlayerFootSprite.PlayLoop("walk");
							}
						}
						else
							PlayerSuperSprite.PlayLoop("Normal");
					else
						PlayerSuperSprite.PlayLoop(targetFrameSet);
				else
					if (owner == PlayerFlashSprite)
						if (PlayerFlashSprite.animationFrameset == "Plaff")
							if (!flashMan)
							{
								PlayerHead.active = true;
								PlayerBody.active = true;
								PlayerFoot.active = true;
								PlayerShadow.active = true;
								PlayerJetpack.active = false;
								PlayerDeszka.active = false;
								PlayerSuper.active = false;
								PlayerFlash.active = false;
								PlayerGod.active = false;
								PlayerHeadSprite.size = playerSetting.head.size;
								PlayerBodySprite.size = playerSetting.hand.size;
								PlayerFootSprite.size = playerSetting.foot.size;
								// Flash and god restart the walk loop even when in the air.
								PlayerHeadSprite.PlayLoop("walk");
								PlayerBodySprite.PlayLoop("walk");
								PlayerFootSprite.PlayLoop("walk");
							}
							else
								PlayerFlashSprite.PlayLoop("Normal");
						else
							PlayerFlashSprite.PlayLoop("Normal");
					else
						if ((owner == PlayerGodSprite) && (PlayerGodSprite.animationFrameset == "Plaff"))
							if (!godMan)
							{
								// Only a finished "Plaff" is handled for god. With godMan still
								// set, it walks on the ceiling or the floor depending on the
								// boots.
								PlayerHead.active = true;
								PlayerBody.active = true;
								PlayerFoot.active = true;
								PlayerShadow.active = true;
								PlayerJetpack.active = false;
								PlayerDeszka.active = false;
								PlayerSuper.active = false;
								PlayerFlash.active = false;
								PlayerGod.active = false;
								PlayerHeadSprite.size = playerSetting.head.size;
								PlayerBodySprite.size = playerSetting.hand.size;
								PlayerFootSprite.size = playerSetting.foot.size;
								PlayerHeadSprite.PlayLoop("walk");
								PlayerBodySprite.PlayLoop("walk");
								PlayerFootSprite.PlayLoop("walk");
							}
							else
								if (gravityBoot)
									PlayerGodSprite.PlayLoop("walkCeiling");
								else
									PlayerGodSprite.PlayLoop("walk");
	}
	
	public virtual void  PlayerBodyAnim()
	{
		if (gameControl.gameStarted && !playerDeath)
		{
			// Self-rescheduling loop that advances the body texture each 1 / animSpeed seconds
			// while alive, wrapping at the end of animPhases.
			animPhaseState++;
			if (animPhaseState > animPhases.Length - 1)
				animPhaseState = 0;
			Texture2D tmpTexture = animPhases[animPhaseState];
			PlayerBody.renderer.material.mainTexture = tmpTexture;
		}
		Invoke("PlayerBodyAnim", 1 / animSpeed);
	}
	
	public virtual void  PlayerShadowAnim()
	{
		if (gameControl.gameStarted && !playerDeath)
		{
			// The shadow animation advances only while upright and on the ground, and holds its
			// frame otherwise.
			if ((!gravityBoot && onGround))
				playerShadowAnimPhaseState++;
			if (playerShadowAnimPhaseState > playerShadowTexture.Length - 1)
				playerShadowAnimPhaseState = 0;
			Texture2D tmpTexture = playerShadowTexture[playerShadowAnimPhaseState];
			PlayerShadow.renderer.material.mainTexture = tmpTexture;
		}
		Invoke("PlayerShadowAnim", 1 / animSpeed);
	}
	
	public virtual void  PlayerHeadAnim()
	{
		if (gameControl.gameStarted && !playerDeath)
		{
			// Head bob over four phases: up .005 on phases 2 and 3, down on 0 and 1, right on 3
			// and left on 0, so each cycle nets zero.
			if (animPhaseStateHead - 2 >= 0)
			{
				Vector3 headPosition = PlayerHead.transform.position;
				headPosition.y += .005f;
				PlayerHead.transform.position = headPosition;
			}
			else
			{
				Vector3 headPosition = PlayerHead.transform.position;
				headPosition.y -= .005f;
				PlayerHead.transform.position = headPosition;
			}
			if (animPhaseStateHead == 3)
			{
				Vector3 headPosition = PlayerHead.transform.position;
				headPosition.x += .005f;
				PlayerHead.transform.position = headPosition;
			}
			if (animPhaseStateHead == 0)
			{
				Vector3 headPosition = PlayerHead.transform.position;
				headPosition.x -= .005f;
				PlayerHead.transform.position = headPosition;
			}
			animPhaseStateHead++;
			if (animPhaseStateHead > 3)
				animPhaseStateHead = 0;
		}
		// Runs at twice animSpeed. At 12, it steps every 1/24 s.
		Invoke("PlayerHeadAnim", 1 / animSpeed / 2);
	}
	
	public virtual AudioClip getAudioClip(int id)
	{
		// Random.Range with ints excludes the upper bound, so any clip in the entry can be chosen.
		return !loadSoundIsDone ? null : (sounds[id].audio[UnityEngine.Random.Range(0, sounds[id].audio.Length)]) ;
	}
	
	public virtual void  Main()
	{
	}
}
