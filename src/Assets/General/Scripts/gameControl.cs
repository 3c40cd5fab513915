/*
 * Drives one run of a side-scrolling game, from scene set-up to death, second chance and restart.
 * Awake and Start load tuning from Settings, place the camera and fill the object pools. From then
 * on Update and LateUpdate poll static flags each frame and clear each one after acting on it:
 * initialize, restart, clearScene, clearBgs, secondChance and the death latch. LateUpdate sets the
 * scroll speed and adds up the distance travelled, and it decides when getDistance should schedule
 * the next obstacle group. Two repeating invokes copy the coin, XP and distance totals into the UI
 * labels.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class gameControl : MonoBehaviour
{
    /// <summary>
    /// Receives MoreChance.itemlist each time a run is initialised.
    /// </summary>
    public MoreChanceItemClass[] moreChance;
    public Camera mainCam;
    public Camera photoCam;
    public RenderTexture renderTexture;
    /// <summary>
    /// Static fields are shared by every instance and survive a scene reload, so each run sets them
    /// again in Awake or in Update's initialize block.
    /// </summary>
    public static Texture2D screenTexture;
    public Transform layer1Helper;
    public Transform layer2Helper;
    public Transform layer3Helper;
    public Transform layer4Helper;
    /// <summary>
    /// Distance per game mode, indexed by playMode (0 to 2), counted at 8 units per unit of world
    /// scroll; the HUD total and the death screen use the sum of all three.
    /// </summary>
    public static float[] finalDistances = new float[3];
    /// <summary>
    /// Distance in normal mode split by movement state: 0 on the ground, 1 in the air, 2 on the
    /// ground with gravityBoot, and 3 for superMan in mode 1.
    /// </summary>
    public static float[] distances = new float[4];
    /// <summary>
    /// Points at the same array as distances, not a copy, so it shows live values.
    /// </summary>
    public float[] defdistances;
    public static int[] headshot = new int[3];
    public int[] pubheadshot;
    /// <summary>
    /// Not allocated until the first initialize pass in Update, which sets the size to 3.
    /// </summary>
    public static bool[] deads;
    public bool[] pubdeads;
    public static int items;
    public int pubitems;
    public static int[] transforms;
    public int[] pubtransforms;
    public static int[] powerup;
    public int[] pubpowerup;
    /// <summary>
    /// A one-shot request: Update runs its reset block once while this is true and then sets it
    /// back to false.
    /// </summary>
    public static bool initialize;
    public float height;
    public GameObject mainCamera;
    public float rocketStartSpeed;
    public float speedStep;
    public float acceleration;
    public float timeStep;
    /// <summary>
    /// One GameModeClass per playMode; each holds that mode's distance, startSpeed, targetSpeed and
    /// max speed, which the speed and spawn logic read and write.
    /// </summary>
    public static GameModeClass[] gameModes = new GameModeClass[3];
    public GameModeClass[] gameModesTest;
    /// <summary>
    /// Copy of playerControl.playMode; LateUpdate uses a mismatch to detect a mode change and to
    /// pick the new mode's target speed.
    /// </summary>
    private int playMode;
    /// <summary>
    /// Delay in seconds after start, second chance or initialize before the speed may begin to
    /// rise; added to Time.time to give startingTime.
    /// </summary>
    public float startTime;
    public GUISkin mySkin;
    public GameObject HelpGUI;
    public GameObject[] dgui;
    public GameObject GUIgo;
    public UILabel DistGUI;
    public UILabel CoinGUI;
    public UILabel xpGUI;
    public GameObject GodGUI;
    public GameObject MagnetGUI;
    public GameObject GodHelper;
    public GameObject MagnetHelper;
    public Distance createGroupDistance;
    public Distance createItemDistance;
    /// <summary>
    /// Set to true on every initialize and restart.
    /// </summary>
    public static bool obstacleTurnOn = true;
    public float updateInterval = 0.5F;
    public static string HTTP_game;
    public fadeFunction cameraFade;
    /// <summary>
    /// Copied from height in Awake.
    /// </summary>
    public static float sceneHeight;
    public MagnetClass myMagnet;
    /// <summary>
    /// Magnet bar timing uses Magnet.time plus magnetTimeUpdate as the full duration; Awake
    /// replaces this default with Settings.Magnet.
    /// </summary>
    public static MagnetClass Magnet = new MagnetClass(2F, 5F, 10F);
    /// <summary>
    /// Full god-mode length before godTimeUpdate is added; together they set the scale of the god
    /// bar.
    /// </summary>
    public static float godmodeTime = 5;
    public float mygodmodeTime;
    /// <summary>
    /// Awake replaces this default with Settings.FlashSettings; LateUpdate uses its speed while
    /// flashMan is active.
    /// </summary>
    public static FlashClass FlashSettings = new FlashClass(5, 5, 2);
    /// <summary>
    /// World x of the right screen edge, twice the camera's centre x, because Awake puts the left
    /// edge at x = 0.
    /// </summary>
    public static float cameraRight;
    public static float StartSpeed;
    /// <summary>
    /// Current scroll speed in world units per second, moved toward targetSpeed in LateUpdate.
    /// </summary>
    public static float Speed;
    /// <summary>
    /// Absolute Time.time before which the speed stays at the mode's start target and does not
    /// accelerate.
    /// </summary>
    public static float startingTime;
    /// <summary>
    /// Floored sum of finalDistances, as last shown on the HUD.
    /// </summary>
    private float distance;
    public static float globalArany;
    public static int coins;
    /// <summary>
    /// The prev fields hold the values last written to the labels, so a label is only updated when
    /// its value changes.
    /// </summary>
    private int prevCoins;
    public static int xp;
    private int prevXp;
    private int prevDistance;
    public static Texture2D[] commonShadowTextures;
    public static bool gameStarted;
    public static bool restart;
    public static bool luckywheelStart;
    public static bool objectCreated;
    public static bool secondChance;
    public static bool clearScene;
    public static bool clearBgs;
    public static bool shopSecondChance;
    /// <summary>
    /// Set when a rocket_start item is used; while true LateUpdate ramps to rocketStartSpeed and
    /// does not spawn groups.
    /// </summary>
    public static bool rocketStart;
    /// <summary>
    /// Absolute time the rocket boost begins, 2 s after initialize.
    /// </summary>
    private float rocketStartTime;
    public static bool doubleCoin;
    /// <summary>
    /// Scales the rocket-start finish line of 400 * rocketStartMode final-distance units: 1, 1.5 or
    /// 2, which gives 400, 600 or 800.
    /// </summary>
    private float rocketStartMode = 1f;
    private float targetSpeed;
    /// <summary>
    /// Time of the last speed-step change; 0 means the acceleration timer is not armed yet and
    /// starts on the first frame after startingTime.
    /// </summary>
    private float lastAccTime;

    /// <summary>
    /// True at load, so the first gameplay frame schedules a photo 0.1 s later; LateUpdate clears
    /// it every frame after that.
    /// </summary>
    public static bool takePicture = true;
    /// <summary>
    /// Mode distance at which the next obstacle group may be requested.
    /// </summary>
    private float nextGroupCreateDistance;

    private float nextItemCreateDistance;
    /// <summary>
    /// Time of the next automatic photoCam render; rescheduled 8 to 14 s ahead after each render.
    /// </summary>
    private float nextPictureTime;

    /// <summary>
    /// True from the moment a group is requested until LateUpdate sees
    /// obstaclegroupControl.createGroup back at false and schedules the next one.
    /// </summary>
    private bool groupCreated;
    private string playerLife = "1";
    private string Fps = string.Empty;
    /// <summary>
    /// accum, frames and timeleft sum frame rates over updateInterval so Fps can show their
    /// average.
    /// </summary>
    private float accum;

    private int frames;
    private float timeleft;
    private float p_accum;
    private int p_frames;
    private float p_timeleft;
    private int frame = 1;
    private bool allowGroup = true;
    /// <summary>
    /// True between the end of the rocket boost and the moment the speed has come back down to the
    /// mode's startSpeed.
    /// </summary>
    private bool rocketStartEnd;
    /// <summary>
    /// In LateUpdate's group logic, tracks whether the current spawn schedule was made for a
    /// non-normal mode (playMode != 0).
    /// </summary>
    private bool powerupIsOn;
    public static float playingTime;
    /// <summary>
    /// While true, playingTime grows by each frame's deltaTime; it is set on the first gameplay
    /// frame and cleared on death or restart.
    /// </summary>
    private bool stopper;
    public static bool magnetOn;
    public static float magnetEndTime;
    /// <summary>
    /// The magnet only expires in Update while this flag is set; magnetOn alone keeps the bar
    /// shown.
    /// </summary>
    public static bool magnetTime;
    public static int magnetTimeUpdate;
    public static int magnetZoneUpdate;
    private TextMesh magnetText;
    public static bool slowSpeed;
    public static int breakTimeUpdate;
    public static int godTimeUpdate;
    public static int flashZoneUpdate;
    public static string aspectRatio;
    public static Vector3 cameraPosition;
    private float testDist = 5.25F;
    public static int collectedCoins;
    private bool resizeDone;
    private bool hideGUI;
    /// <summary>
    /// The teszt fields mirror private spawn state each frame and have no effect on play.
    /// </summary>
    public float tesztCreateGroupDistance;
    public bool tesztObstacleGroup;
    public int tesztPlayMode;
    public Transform gamePlace;
    /// <summary>
    /// Set to 1 when a power-up mode reschedules a group; nothing in this class reads it.
    /// </summary>
    private int obstacleGroupType;

 
    #region rocketstart
    /// <summary>
    /// Loads tuning from Settings, gives the player its starting lives, and places the orthographic
    /// camera so that the screen's bottom-left corner sits at world (0, 0). It then works out the
    /// aspect label, clears the labels and fills the object pools. If Settings.playerLife is not a
    /// whole number, int.Parse throws and the rest of Awake is skipped.
    /// </summary>
    public virtual void Awake()
    {
        timeStep = Settings.timeStep;
        speedStep = Settings.speedStep;
        acceleration = Settings.acceleration;
        gameControl.gameModes[0] = Settings.gameModes[0];
        gameControl.gameModes[1] = Settings.gameModes[1];
        gameControl.gameModes[2] = Settings.gameModes[2];
        FlashSettings = Settings.FlashSettings;
        playerLife = Settings.playerLife;
        playerControl.playerLife = int.Parse(Settings.playerLife);
        distance = 0;
        coins = 0;
        createGroupDistance = Settings.createGroupDist;
        Magnet = Settings.Magnet;
        myMagnet = Settings.Magnet;
        godmodeTime = Settings.godmodeTime;
        mygodmodeTime = Settings.godmodeTime;
        sceneHeight = height;
        // Half the visible width in world units, rounded up to two decimals; for example, 1136x640
        // with orthographicSize 3.2 gives 1136*3.2/640 = 5.68, so cameraRight becomes 11.36.
        float widthOrtho = Mathf.Ceil((Screen.width * mainCamera.camera.orthographicSize / Screen.height) * 100) / 100;
        Vector3 transformPosition = mainCamera.transform.position;
        transformPosition.x = widthOrtho;
        mainCamera.transform.position = transformPosition;
        // Moving the camera up by the orthographic half-height puts the bottom of the view at y =
        // 0.
        float heightOrtho = mainCamera.camera.orthographicSize;
        Vector3 transformPosition1 = mainCamera.transform.position;
        transformPosition1.y = heightOrtho;
        mainCamera.transform.position = transformPosition1;
        // Only an aspect of exactly 1.5 counts as 3:2; 1136/640 = 1.775 gives 16:9, and 1024/768 =
        // 1.333 or any other value falls through to 4:3.
        if (mainCamera.camera.aspect == 1.5f)
            aspectRatio = "3:2";
        else if (mainCamera.camera.aspect > 1.7f && mainCamera.camera.aspect < 1.8f)
            aspectRatio = "16:9";
        else
            aspectRatio = "4:3";
        cameraRight = mainCamera.transform.position.x * 2;
        cameraPosition = mainCamera.transform.position;
        startingTime = startTime;

        DistGUI.text = "0 M";
        CoinGUI.text = "0";
        xpGUI.text = "0";
        dgui[0].guiText.text = string.Empty;
        dgui[1].guiText.text = string.Empty;
        dgui[2].guiText.text = string.Empty;
        CreateObjectPools();

        // This value replaces the one set above, so the acceleration delay is counted from the end
        // of set-up.
        startingTime = Time.time + startTime;
        // Shares the static array at this moment; the initialize pass later swaps in a new array,
        // and LateUpdate points this field at it again.
        defdistances = gameControl.distances;
    }
    #region led
    /// <summary>
    /// A coroutine that copies the three game modes from Settings again and resets each mode's
    /// targetSpeed to its startSpeed. It hides the in-game GUI, subscribes to player authentication
    /// and starts Game Center sign-in if it is available. It then waits for a web download and
    /// stores the body text in HTTP_game. The subscription is removed in OnDestroy.
    /// </summary>
    public virtual IEnumerator Start()
    {
        // These checks only log; a null mode still makes the targetSpeed lines below throw a
        // NullReferenceException.
        if (Settings.gameModes[0] == null)
            Debug.LogError("Nincs Settings.gameModes 0!");
        if (Settings.gameModes[1] == null)
            Debug.LogError("Nincs Settings.gameModes 1!");
        if (Settings.gameModes[2] == null)
            Debug.LogError("Nincs Settings.gameModes 2!");
        gameControl.gameModes[0] = Settings.gameModes[0];
        gameControl.gameModes[1] = Settings.gameModes[1];
        gameControl.gameModes[2] = Settings.gameModes[2];
        gameControl.gameModes[0].targetSpeed = gameControl.gameModes[0].startSpeed;
        gameControl.gameModes[1].targetSpeed = gameControl.gameModes[1].startSpeed;
        gameControl.gameModes[2].targetSpeed = gameControl.gameModes[2].startSpeed;
        this.gameModesTest = gameControl.gameModes;
        GUIgo.SetActiveRecursively(false);
        GameCenterManager.playerAuthenticated += playerAuthenticated;
        if (GameCenterBinding.isGameCenterAvailable())
            GameCenterBinding.authenticateLocalPlayer();
        WWW localWWW = new WWW("http://www.gamestudio.example/shipbreaker/forward/shipbreaker.txt");
        // Start pauses here until the download completes; the rest of the game keeps running, and
        // HTTP_game stays unset until then.
        yield return localWWW;
        gameControl.HTTP_game = localWWW.text;
        yield break;
    }
    #endregion
    #endregion
    #region update
    /// <summary>
    /// Each frame, acts on the pending static flags, including run initialisation and the death
    /// latch. It also refreshes the magnet and god-mode timer bars, clears the scene or the
    /// backgrounds when asked, applies a second chance and averages the frame rate.
    /// </summary>
    public virtual void Update()
    {
        // Per-run reset: uses up at most one unit of each bought MoreChance item, resets counters
        // and schedules, and starts the repeating label refresh.
        if (initialize)
        {
            if (MoreChance.getValue("double_coin") != 0)
            {
                MoreChance.decreaseValue("double_coin");
                doubleCoin = true;
            }
            if (MoreChance.getValue("second_chance") != 0)
            {
                MoreChance.decreaseValue("second_chance");
                shopSecondChance = true;
            }
            // Only one rocket tier is used per run, checked strongest first; a player holding both
            // 03 and 02 loses only an 03 unit and gets a finish line of 800.
            if (MoreChance.getValue("rocket_start_03") != 0)
            {
                rocketStartMode = 2f;
                rocketStart = true;
                MoreChance.decreaseValue("rocket_start_03");
            }
            else if (MoreChance.getValue("rocket_start_02") != 0)
            {
                rocketStartMode = 1.5f;
                rocketStart = true;
                MoreChance.decreaseValue("rocket_start_02");
            }
            else if (MoreChance.getValue("rocket_start_01") != 0)
            {
                rocketStartMode = 1f;
                rocketStart = true;
                MoreChance.decreaseValue("rocket_start_01");
            }
            if (rocketStart)
                rocketStartTime = Time.time + 2;
            rocketStartEnd = false;
            // With start = true, getDistance returns the current mode distance plus dist.start, so
            // the first group and item come at a fixed offset.
            nextGroupCreateDistance = getDistance(this.createGroupDistance, true, 1);
            nextItemCreateDistance = getDistance(createItemDistance, true, 1);
	    startingTime = Time.time + startTime;
            obstacleTurnOn = true;
            moreChance = MoreChance.itemlist;
            // New arrays are created here rather than cleared, so any field still pointing at the
            // old arrays keeps the last run's values until LateUpdate points it at the new ones.
            finalDistances = new float[3];
            distances = new float[4];
            headshot = new int[3];
            deads = new bool[3];
            items = 0;
            collectedCoins = 0;
            distance = 0;
            transforms = new int[5];
            powerup = new int[3];

            DistGUI.text = "0 M";
            CoinGUI.text = "0";
            xpGUI.text = "0";

            // Distance updates every 0.1 s and coins and XP every 0.5 s, both starting after 0.5
            // s; the restart path's CancelInvoke stops both until the next initialize.
            InvokeRepeating("RefreshDistGUI", 0.5f, 0.1f);
            InvokeRepeating("RefreshGUI", 0.5f, 0.5f);

            // Returns the play area to x = 0 for the new run.
            Vector3 transformPosition = gamePlace.position;
            transformPosition.x = 0;
            gamePlace.position = transformPosition;

            initialize = false;
        }

        // luckywheelStart latches so the fade and GUI teardown happen once per death; secondChance
        // and restart clear it again.
        if (playerControl.playerDeath && !luckywheelStart)
        {
            luckywheelStart = true;
            collectedCoins = coins;
            this.cameraFade.gameObject.active = true;
            // The total distance picks the next screen: 600 + 300 + 150 = 1050 goes to the lucky
            // wheel, while a total of exactly 1000 goes to the end screen.
            if ((finalDistances[0] + finalDistances[1] + finalDistances[2]) > 1000) {
            	cameraFade.fadingTarget = "luckyWheel";
	    } else cameraFade.fadingTarget = "theend";
            
            cameraFade.fadingStart = true;
            dgui[0].active = false;
            dgui[1].active = false;
            dgui[2].active = false;
            GUIgo.SetActiveRecursively(false);
        }
        if (magnetOn)
        {
            if (!MagnetGUI.active)
            {
                MagnetGUI.active = true;
                MagnetHelper.active = true;
                // When god mode is already shown, the magnet bar goes to the lower slot at y =
                // -170 so the two bars do not overlap.
                if (playerControl.godMan)
                {
                    Vector3 localposition = MagnetGUI.transform.localPosition;
                    localposition.y = -170;
                    MagnetGUI.transform.localPosition = localposition;

                    Vector3 localposition2 = MagnetHelper.transform.localPosition;
                    localposition2.y = -170;
                    MagnetHelper.transform.localPosition = localposition2;
                }
            }
            Vector3 localscale = MagnetGUI.transform.localScale;
            // The bar's y-scale shrinks in proportion to the time left, with the full length at
            // -60; for example, Magnet.time 10, magnetTimeUpdate 2 and 6 s left give -60 * 6/12 =
            // -30.
            localscale.y = -60 * ((magnetEndTime - Time.time) / (Magnet.time + magnetTimeUpdate));
            MagnetGUI.transform.localScale = localscale;
            // The exact compare works because positions are only ever set to -170 or tweened to
            // -110; once god mode ends, the bar slides back up to the upper slot.
            if (MagnetGUI.transform.localPosition.y == -170 && !playerControl.godMan)
            {
                TweenPosition.Begin(MagnetGUI, 0.5f, new Vector3(MagnetGUI.transform.localPosition.x, -110, MagnetGUI.transform.localPosition.z));
                TweenPosition.Begin(MagnetHelper, 0.5f, new Vector3(MagnetHelper.transform.localPosition.x, -110, MagnetHelper.transform.localPosition.z));
            }
            if (magnetTime)
            {
                // Once the end time is reached, the flags are cleared and the bar is put back at
                // the upper slot before hiding, so the next magnet starts there.
                if (Time.time - magnetEndTime >= 0F)
                {
                    magnetOn = false;
                    magnetTime = false;
                    Vector3 MagnetlocalPosition = MagnetGUI.transform.localPosition;
                    MagnetlocalPosition.y = -110;
                    MagnetGUI.transform.localPosition = MagnetlocalPosition;
                    Vector3 MagnethelperPosition = MagnetHelper.transform.localPosition;
                    MagnethelperPosition.y = -110;
                    MagnetHelper.transform.localPosition = MagnethelperPosition;
                    MagnetGUI.active = false;
                    MagnetHelper.active = false;
                }
            }

        }
        else
        {
            // Covers a magnet turned off from outside while its bar was still shown.
            if (MagnetGUI.active)
            {
                MagnetGUI.active = false;
                MagnetHelper.active = false;
            }
        }
        if (playerControl.godMan)
        {
            if (!GodGUI.active)
            {
                GodGUI.active = true;
                GodHelper.active = true;
                if (magnetOn)
                {
                    Vector3 localposition = GodGUI.transform.localPosition;
                    localposition.y = -170;
                    GodGUI.transform.localPosition = localposition;

                    Vector3 localposition2 = GodHelper.transform.localPosition;
                    localposition2.y = -170;
                    GodHelper.transform.localPosition = localposition2;
                }
            }
            Vector3 localscale = GodGUI.transform.localScale;
            // Same proportional bar as the magnet, measured against playerControl.godModeEndTime
            // and a full length of godmodeTime + godTimeUpdate.
            localscale.y = -60 * ((playerControl.godModeEndTime - Time.time) / (godmodeTime + godTimeUpdate));
            GodGUI.transform.localScale = localscale;
            if (GodGUI.transform.localPosition.y == -170 && !magnetOn)
            {
                TweenPosition.Begin(GodGUI, 0.5f, new Vector3(GodGUI.transform.localPosition.x, -110, GodGUI.transform.localPosition.z));
                TweenPosition.Begin(GodHelper, 0.5f, new Vector3(GodHelper.transform.localPosition.x, -110, GodHelper.transform.localPosition.z));
            }
        }
        else
        {
            // When god mode ends, the bar is put back at y = -110 before hiding, so it starts in
            // the upper slot next time.
            if (!(GodGUI.active == false))
            {
                Vector3 localposition = GodGUI.transform.localPosition;
                localposition.y = -110;
                GodGUI.transform.localPosition = localposition;

                Vector3 localposition2 = GodHelper.transform.localPosition;
                localposition2.y = -110;
                GodHelper.transform.localPosition = localposition2;
                GodGUI.active = false;
                GodHelper.active = false;
            }
        }

        // One-shot clear of gameplay objects: for each tag, the sprite component of every tagged
        // object is passed to OT.DestroyObject.
        if (clearScene)
        {

            GameObject[] gos;
            gos = GameObject.FindGameObjectsWithTag("Obstacle");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTSprite"));
            }
            // Obstacles are looked up twice, once for OTSprite and once for OTAnimatingSprite.
            gos = GameObject.FindGameObjectsWithTag("Obstacle");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTAnimatingSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("EnergySphere");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTAnimatingSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("Coin");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTAnimatingSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("Item");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("PowerUp");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("Enemy");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTAnimatingSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("Drone");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTAnimatingSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("Shadow");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTAnimatingSprite"));
            }
            clearScene = false;
        }
        // One-shot clear of the start screen and the background sprites; the start-screen objects
        // are only deactivated.
        if (clearBgs)
        {

            GameObject[] gos;
            gos = GameObject.FindGameObjectsWithTag("startScreen");
            foreach (GameObject go in gos)
            {
                go.SetActiveRecursively(false);
            }
            gos = GameObject.FindGameObjectsWithTag("bgStarSprite");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTFilledSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("bgLayer1Sprite");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("bgLayer2Sprite");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("bgLayer3Sprite");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTSprite"));
            }
            gos = GameObject.FindGameObjectsWithTag("bgSprite");

            foreach (GameObject go in gos)
            {
                OT.DestroyObject(go.GetComponent("OTSprite"));
            }

		// Puts all four layer helpers back at x = 7.5.
		Vector3 transformPosition = layer1Helper.position;
		transformPosition.x = 7.5f;
		layer1Helper.position = transformPosition;

		Vector3 transformPosition2 = layer2Helper.position;
		transformPosition2.x = 7.5f;
		layer2Helper.position = transformPosition2;

		Vector3 transformPosition3 = layer3Helper.position;
		transformPosition3.x = 7.5f;
		layer3Helper.position = transformPosition3;

		Vector3 transformPosition4 = layer4Helper.position;
		transformPosition4.x = 7.5f;
		layer4Helper.position = transformPosition4;
            clearBgs = false;
        }
        // Resumes a run after death: schedules the next group and item from the current mode
        // distance, restarts the acceleration delay, sets one life and re-arms the death latch;
        // the music call happens last.
        if (secondChance)
        {
            nextGroupCreateDistance = getDistance(createGroupDistance, true, 1);
            nextItemCreateDistance = getDistance(createItemDistance, true, 1);
            startingTime = Time.time + startTime;
            playerControl.playerLife = 1;
            playerControl.secondChance = true;
            // Zero makes the speed-up timer wait for the new startingTime again before any step.
            lastAccTime = 0;
            luckywheelStart = false;
            secondChance = false;
            musicControl.ChangeTo(2, 0);
        }
        if (stopper)
            playingTime += Time.deltaTime;
        // Only the if line above is conditional; the frame-rate lines below run every frame.
        if (objectCreated)
            objectCreated = false;
            timeleft -= Time.deltaTime;
            // Adds this frame's rate, scaled by timeScale; for example, 30 frames at 60 fps add up
            // to 1800 and then average to "60.00".
            accum = accum + Time.timeScale / Time.deltaTime;
            ++frames;
            if (timeleft <= 0.0) {
                Fps = (accum / frames).ToString("f2");
                timeleft = updateInterval;
                accum = 0.0f;
                frames = 0;
            }

    }
    #endregion
    #region fixupdate
    #region Test
    /// <summary>
    /// Runs after all Update calls and owns the run's motion. It stops the scroll on death and
    /// handles the help toggle and the timed photo renders while a game is started. It requests
    /// obstacle groups at scheduled distances and steps the target speed over time. It then moves
    /// Speed toward the current target and adds the travel to the distance counters. A pending
    /// restart is handled last, so it applies even in the same frame as a death.
    /// </summary>
    public virtual void LateUpdate()
    {
        // Never changes from 0; the restart path uses it as the reset value for speed, target and
        // XP.
        float localSpeed = 0;
        if (playerControl.playerDeath)
        {
            gameControl.Speed = 0;
            stopper = false;
        }
        else if (gameControl.gameStarted)
        {
            if (Input.GetKeyUp("h"))
            {
                if (hideGUI)
                {
                    hideGUI = false;
                    this.HelpGUI.active = true;
                    this.dgui[0].active = true;
                    this.dgui[1].active = true;
                    this.dgui[2].active = true;
                }
                else
                {
                    hideGUI = true;
                    this.HelpGUI.active = false;
                    this.dgui[0].active = false;
                    this.dgui[1].active = false;
                    this.dgui[2].active = false;
                }
            }
            if (takePicture)
            {
                // nextPictureTime starts at 0, so on the first frame 0 - 5 < Time.time holds and
                // the first shot is set 0.1 s ahead.
                if (this.nextPictureTime - 5 < Time.time) {
                    nextPictureTime = Time.time + 0.1f;
                    takePicture = false;
                }
            }
            // The p key forces a render right away; either way the next automatic shot comes 8 to
            // 14 s later, because the int overload of Random.Range excludes its upper bound.
            if ((nextPictureTime < Time.time || Input.GetKeyUp("p")))
            {
                // The render texture size is set and attached to photoCam only once: 640 high, and
                // 960, 1136 or 854 wide for 3:2, 16:9 or 4:3.
                if (resizeDone == false)
                {
                    int resWidth = 854;
                    if (aspectRatio == "3:2")
                        resWidth = 960;
                    else if (aspectRatio == "16:9")
                        resWidth = 1136;
                    renderTexture.width = resWidth;
                    renderTexture.height = 640;
                    resizeDone = true;
                    photoCam.targetTexture = renderTexture;
                }
                RenderTexture.active = renderTexture;
                photoCam.Render();
                RenderTexture.active = null;
                nextPictureTime = Time.time + UnityEngine.Random.Range(8, 15);
            }
            takePicture = false;
            if (stopper == false)
            {
                stopper = true;
                playingTime = 0;
            }
            if (!GUIgo.active)
            {
                GUIgo.SetActiveRecursively(true);
            }
            int multiplier = 1;

            // Groups are only spawned in the branch that matches the mode: the power-up branch
            // when playMode != 0, the other when playMode == 0, and never during a rocket start.
            // Because && binds tighter than ||, each reschedule test reads (groupCreated &&
            // !createGroup) || (powerupIsOn test).
            if ((playerControl.deszkaMan || playerControl.rocketMan || playerControl.superMan) && rocketStart == false)
            {
                    // Reschedules when a requested group has been taken (createGroup back to
                    // false), or when a non-normal mode has not yet been scheduled since
                    // powerupIsOn was last cleared.
                    if (groupCreated && !obstaclegroupControl.createGroup || !powerupIsOn && playMode != 0)
                    {
                        nextGroupCreateDistance = getDistance(createGroupDistance, false, multiplier);
                        groupCreated = false;
                        powerupIsOn = playMode != 0;
                        obstacleGroupType = 1;
                    }
                    else if (allowGroup && (gameModes[playMode].distance > this.nextGroupCreateDistance) && !groupCreated && playMode != 0)
                    {
                        obstaclegroupControl.createGroup = true;
                        groupCreated = true;
                        nextGroupCreateDistance = getDistance(createGroupDistance, false, multiplier);
                        objectCreated = true;
                    }
            }
            else
            {
                    // Mirror of the power-up branch: back in normal mode, a leftover powerupIsOn
                    // forces one reschedule and sets it back to false.
                    if (groupCreated && !obstaclegroupControl.createGroup || powerupIsOn && playMode == 0)
                    {
                        nextGroupCreateDistance = getDistance(createGroupDistance, false, multiplier);
                        groupCreated = false;
                        powerupIsOn = playMode != 0;
                    }
                    else if (allowGroup && (gameModes[playMode].distance > this.nextGroupCreateDistance) && !groupCreated && playMode == 0)
                    {
                        obstaclegroupControl.createGroup = true;
                        groupCreated = true;
                        nextGroupCreateDistance = getDistance(createGroupDistance, false, multiplier);
                        objectCreated = true;
                    }
            }
            tesztCreateGroupDistance = nextGroupCreateDistance;
            tesztObstacleGroup = obstaclegroupControl.createGroup;
            tesztPlayMode = playMode;
            if (slowSpeed)
            {
                // Each slow pickup lowers the stored target by (1 + breakTimeUpdate) steps;
                // speedStep 0.1 with breakTimeUpdate 2 takes 0.3 off.
                gameModes[playMode].targetSpeed -= (1 + breakTimeUpdate) * speedStep;
                targetSpeed = gameModes[playMode].targetSpeed;
                lastAccTime = Time.time;
                slowSpeed = false;
            }

            // Only the first matching case runs: rocket start holds the target, flash holds the
            // timer, a mode change picks up the new mode's target, the first frame after
            // startingTime arms the timer, and after that the target rises by one speedStep every
            // timeStep seconds while canAccelerate allows.
            if (rocketStart)
            {
                targetSpeed = gameModes[playMode].targetSpeed;
                lastAccTime = Time.time;
            }
            else if (playerControl.flashMan == true)
            {
                lastAccTime = Time.time;
            }
            else if (playMode != playerControl.playMode)
            {
                playMode = playerControl.playMode;
                targetSpeed = gameModes[playMode].targetSpeed;
                lastAccTime = Time.time;
            }
            else if (Time.time > startingTime && lastAccTime == 0)
            {
                targetSpeed = gameModes[playMode].targetSpeed;
                lastAccTime = Time.time;
            }
            else if (Time.time > startingTime && Time.time > lastAccTime + timeStep && gameModes[playMode].canAccelerate())
            {
                gameModes[playMode].targetSpeed += speedStep;
                targetSpeed = gameModes[playMode].targetSpeed;
                // The superMan bonus is added to the local target only, so it is not built into
                // the mode's stored targetSpeed.
                if (playerControl.superMan == true)
                    targetSpeed += 1.2f;
                lastAccTime = Time.time;
            }



            // Final distance grows 8 times faster than world distance, so at Speed 5 one second
            // adds 40; the boost ends once the mode's final distance reaches 400 *
            // rocketStartMode.
            if (rocketStart && Time.time > rocketStartTime)
            {
                // Moves toward rocketStartSpeed at 20 times the normal acceleration.
                gameControl.Speed = Mathf.MoveTowards(gameControl.Speed, rocketStartSpeed, acceleration * 20 * Time.deltaTime);
                gameModes[playMode].distance += (Time.deltaTime * gameControl.Speed);
                finalDistances[playMode] = finalDistances[playMode] + (Time.deltaTime * gameControl.Speed * 8);
                if (finalDistances[playMode] >= (400 * rocketStartMode))
                {
                    rocketStart = false;
                    rocketStartEnd = true;
                    playerControl.rocketStartEnd = true;
                }
            }
            else if (rocketStartEnd)
            {
                gameControl.Speed = Mathf.MoveTowards(gameControl.Speed, gameModes[playMode].startSpeed, acceleration * 30 * Time.deltaTime);
                gameModes[playMode].distance += (Time.deltaTime * gameControl.Speed);
                finalDistances[playMode] = finalDistances[playMode] + (Time.deltaTime * gameControl.Speed * 8);
                // This test also holds when Speed is below startSpeed, so the speed snaps to start
                // and the acceleration timer starts again from now.
                if (Speed - gameModes[playMode].startSpeed < 0.5f)
                {
                    gameControl.Speed = gameModes[playMode].startSpeed;
                    gameModes[playMode].targetSpeed = gameModes[playMode].startSpeed;
                    targetSpeed = gameModes[playMode].targetSpeed;
                    lastAccTime = Time.time;
                    rocketStartEnd = false;

                }
            }
            else if (playerControl.flashMan == true)
            {
                // Flash speed grows with flashZoneUpdate; FlashSettings.speed 5 with
                // flashZoneUpdate 3 gives a target of 5 * 2.3 = 11.5.
                gameControl.Speed = Mathf.MoveTowards(gameControl.Speed, FlashSettings.speed * (2 + (flashZoneUpdate / 10f)), acceleration * 10 * Time.deltaTime);
                gameModes[playMode].distance += (Time.deltaTime * gameControl.Speed);
                finalDistances[playMode] = finalDistances[playMode] + (Time.deltaTime * gameControl.Speed * 8);
            }
            else
            {

                // Slowing down is 10 times faster than speeding up, so a slow pickup takes effect
                // quickly while gains come in gradually.
                if (gameControl.Speed > targetSpeed)
                    gameControl.Speed = Mathf.MoveTowards(gameControl.Speed, targetSpeed, acceleration * 10 * Time.deltaTime);
                else
                    gameControl.Speed = Mathf.MoveTowards(gameControl.Speed, targetSpeed, acceleration * Time.deltaTime);

                float tempKiloMeterMeghatarozasa = 1;
                if (playMode == 0)
                {
                    int gameDiff = gameModes[playMode].getDifficult();
                    if (gameDiff == 0)
                        tempKiloMeterMeghatarozasa = 1.85f;
                    else if (gameDiff == 1)
                        tempKiloMeterMeghatarozasa = 1.5f;
                    else if (gameDiff == 2)
                        tempKiloMeterMeghatarozasa = 1.25f;
                }
                else
                    tempKiloMeterMeghatarozasa = 0.75f;
                // Mode distance drives spawn scheduling and advances whether or not the player can
                // move; final and per-state distances only count while publicCanMove is true.
                gameModes[playMode].distance += (Time.deltaTime * gameControl.Speed);
                if (playerControl.publicCanMove)
                {
                    finalDistances[playMode] = finalDistances[playMode] + (Time.deltaTime * gameControl.Speed * 8);
                    if (playMode == 0 && playerControl.normalMan)
                    {
                        if (playerControl.onGround && !playerControl.gravityBoot)
                            distances[0] = distances[0] + (Time.deltaTime * gameControl.Speed * 8);

                        else if (playerControl.onGround && playerControl.gravityBoot)
                            distances[2] = distances[2] + (Time.deltaTime * gameControl.Speed * 8);
                        else
                            distances[1] = distances[1] + (Time.deltaTime * gameControl.Speed * 8);
                    }
                    else if (playMode == 1 && playerControl.superMan)
                        distances[3] = distances[3] + (Time.deltaTime * gameControl.Speed * 8);
                    // The public fields point at the live static arrays after every counted frame,
                    // including arrays made new by initialize.
                    defdistances = distances;
                    pubheadshot = headshot;
                    pubdeads = deads;
                    pubitems = items;
                    pubtransforms = transforms;
                    pubpowerup = powerup;
                }
            }
        }
        // Resets the run state for a full restart: lives from the string loaded in Awake, restart
        // flags for the other controllers, zeroed distances and coins, mode targets back to
        // startSpeed, the first group at its start offset, and repeating invokes and GUI turned
        // off; the initialize flag turns them back on.
        if (restart)
        {
            stopper = false;
            gameControl.Speed = localSpeed;
            obstacleTurnOn = true;
            playerControl.playerLife = int.Parse(this.playerLife);
	    playerControl.decreaseLife = false;
	    playerControl.restart = true;
            bgControl.restart = true;
            DisplayControl.Restart();
            luckywheelStart = false;
            playerControl.playerDeath = false;
            powerupControl.Restart();
            restart = false;
            targetSpeed = localSpeed;
            lastAccTime = 0;
            Speed = 0;
            distance = 0;
            gameModes[0].distance = 0;
            gameModes[1].distance = 0;
            gameModes[2].distance = 0;
            gameModes[0].targetSpeed = gameModes[0].startSpeed;
            gameModes[1].targetSpeed = gameModes[1].startSpeed;
            gameModes[2].targetSpeed = gameModes[2].startSpeed;
            coins = 0;
            xp = (int)localSpeed;
            // playMode is not reset here, so the offset is added to the distance of whichever mode
            // was last active, which was just set to 0.
            nextGroupCreateDistance = getDistance(createGroupDistance, true, 1);
            CancelInvoke();
            GUIgo.SetActiveRecursively(false);
            Vector3 transformPosition = gamePlace.position;
            transformPosition.x = 0;
            gamePlace.position = transformPosition;
        }


    }
    #endregion
    #endregion
    #region createpools
    /// <summary>
    /// Called once from Awake. Calls OT.PreFabricate for every prefab name with a count: 6 for most
    /// obstacles, 20 for ObstacleDown10 and each enemy, 45 shadows, 120 coins and 3 to 10 for the
    /// other entries.
    /// </summary>
    public virtual void CreateObjectPools()
    {
        //obstacle
        OT.PreFabricate("ObstacleDown1", 6);
        OT.PreFabricate("ObstacleDown2", 6);
        OT.PreFabricate("ObstacleDown3", 6);
        OT.PreFabricate("ObstacleDown4", 6);
        OT.PreFabricate("ObstacleDown5", 6);
        OT.PreFabricate("ObstacleDown6", 6);
        OT.PreFabricate("ObstacleDown7", 6);
        OT.PreFabricate("ObstacleDown8", 6);
        OT.PreFabricate("ObstacleDown9", 6);
        OT.PreFabricate("ObstacleDown10", 20);
        OT.PreFabricate("ObstacleDown11", 6);
        OT.PreFabricate("ObstacleDown12", 6);
        OT.PreFabricate("ObstacleDown13", 6);
        OT.PreFabricate("ObstacleDown16", 6);
        OT.PreFabricate("ObstacleDown17", 6);
        OT.PreFabricate("ObstacleDown18", 6);
        OT.PreFabricate("ObstacleUp1", 6);
        OT.PreFabricate("ObstacleUp2", 6);
        OT.PreFabricate("ObstacleUp3", 6);
        OT.PreFabricate("ObstacleUp4", 6);
        OT.PreFabricate("ObstacleUp5", 6);
        OT.PreFabricate("ObstacleUp6", 6);
        OT.PreFabricate("ObstacleUp7", 6);
        OT.PreFabricate("ObstacleUp8", 6);
        OT.PreFabricate("ObstacleUp9", 6);
        OT.PreFabricate("ObstacleUp10", 6);
        OT.PreFabricate("ObstacleUp11", 6);
        OT.PreFabricate("ObstacleUp14", 6);
        OT.PreFabricate("ObstacleUp15", 6);
        //enemy
        OT.PreFabricate("Enemy1", 20);
        OT.PreFabricate("Enemy2", 20);
        OT.PreFabricate("Enemy3", 20);
        OT.PreFabricate("Enemy4", 20);
        OT.PreFabricate("Enemy5", 20);
        OT.PreFabricate("Shadow", 45);
        OT.PreFabricate("Energysphere", 5);
        //bg moving
        OT.PreFabricate("mainBG_1_Layer1", 5);
        OT.PreFabricate("mainBG_1_Layer2", 3);
        OT.PreFabricate("mainBG_2", 10);
        OT.PreFabricate("mainBG_3", 10);
        OT.PreFabricate("mainBG_4", 10);
        OT.PreFabricate("mainBG_5", 10);
        OT.PreFabricate("mainBG_6", 10);
        OT.PreFabricate("mainBG_7", 10);
        OT.PreFabricate("mainBG_8", 10);
        OT.PreFabricate("mainBG_9", 10);
        OT.PreFabricate("mainBG_layer4", 3);
        OT.PreFabricate("Coin", 120);
        //items
        OT.PreFabricate("powerupJetpack", 3);
        OT.PreFabricate("powerupDeszka", 3);
        OT.PreFabricate("powerupSuper", 3);
        OT.PreFabricate("powerupFlash", 3);
        OT.PreFabricate("powerupMagnet", 3);
        OT.PreFabricate("powerupSlow", 3);
        OT.PreFabricate("powerupGodmode", 3);
        OT.PreFabricate("powerupBattery", 3);
        OT.PreFabricate("powerupHealthPack", 3);
        //drons
        OT.PreFabricate("Drone1", 5);
        OT.PreFabricate("Drone3", 5);
        //decorations
        OT.PreFabricate("Decor_1", 3);
        OT.PreFabricate("Decor_2", 3);
        OT.PreFabricate("Decor_3", 3);
        //decals
        OT.PreFabricate("Decal_1", 5);
        OT.PreFabricate("Decal_2", 5);
        OT.PreFabricate("Decal_3", 5);
        OT.PreFabricate("Decal_4", 5);
        OT.PreFabricate("Decal_5", 5);
        OT.PreFabricate("Decal_6", 5);
        OT.PreFabricate("Decal_7", 5);
        OT.PreFabricate("Decal_8", 5);
        OT.PreFabricate("Decal_9", 5);
        //decals ceil
        OT.PreFabricate("DecalCeil_1", 5);
        OT.PreFabricate("DecalCeil_2", 5);
        OT.PreFabricate("DecalCeil_3", 5);
        OT.PreFabricate("DecalCeil_4", 5);
        OT.PreFabricate("DecalCeil_5", 5);
        OT.PreFabricate("DecalCeil_6", 5);
        OT.PreFabricate("DecalCeil_7", 5);
        OT.PreFabricate("DecalCeil_8", 5);
        OT.PreFabricate("DecalCeil_9", 5);
    }
    #endregion
    #region RefreshGUI
    /// <summary>
    /// Called every 0.5 s; each label is only rewritten when its value has changed since the last
    /// write.
    /// </summary>
    public virtual void RefreshGUI()
    {
        if (this.prevCoins != gameControl.coins)
        {
            CoinGUI.text = "" + gameControl.coins;
            prevCoins = gameControl.coins;
        }
        if (this.prevXp != gameControl.xp)
        {
            xpGUI.text = "" + gameControl.xp;
            prevXp = gameControl.xp;
        }
    }

    /// <summary>
    /// Called every 0.1 s; shows the floored total of the three mode distances, so 123.7 + 0 + 50.2
    /// gives 173.9, shown as "173M".
    /// </summary>
    public virtual void RefreshDistGUI()
    {
        distance = Mathf.Floor(finalDistances[0] + finalDistances[1] + finalDistances[2]);
        if (this.prevDistance != distance)
        {
            DistGUI.text = distance + "M";
            prevDistance = (int)distance;
        }
    }
    #endregion
    #region getDistance
    /// <summary>
    /// Returns the mode distance at which the next group or item may appear. When start converts to
    /// true, the fixed dist.start offset is added to the current distance. Otherwise k measures how
    /// far Speed has moved from startSpeed toward maxSpeedHard, and a random gap between the
    /// interpolated min and max is added, multiplied by szorzo (0 is treated as 1). For example,
    /// speeds 2, 4 and Speed 3 give k = 0.5, and min1 10, min2 6, max1 20, max2 12 give a gap
    /// between 8 and 16. Mathf.Lerp clamps k, so speeds outside that range use the end values.
    /// </summary>
    public virtual float getDistance(Distance dist, object start, int szorzo)
    {
        if (szorzo == 0)
            szorzo = 1;
        float distance;
        distance = gameModes[playMode].distance;
        // start arrives as an object and is turned into a bool through the Boo runtime helper.
        if (!Boo.Lang.Runtime.RuntimeServices.ToBool(start))
        {
            float k = ((gameControl.Speed - gameModes[playMode].startSpeed) / (gameModes[playMode].maxSpeedHard - gameModes[playMode].startSpeed));
            float distToAdd = Random.Range(Mathf.Lerp(dist.min1, dist.min2, k), Mathf.Lerp(dist.max1, dist.max2, k));
            distance = distance + (distToAdd * szorzo);
        }
        else
        {
            distance = distance + dist.start;
        }
        return distance;
    }
    #endregion
    #region playerAuth
    /// <summary>
    /// Handler for the playerAuthenticated event added in Start; it asks for the player's scores on
    /// the "best_distance" leaderboard and shows the completion banners for achievements.
    /// </summary>
    public virtual void playerAuthenticated()
    {
        GameCenterBinding.retrieveScoresForPlayerId(GameCenterBinding.playerIdentifier(), "best_distance");
        GameCenterBinding.showCompletionBannerForAchievements();
    }
    public virtual void OnDestroy()
    {
        // Removes the handler added in Start.
        GameCenterManager.playerAuthenticated -= playerAuthenticated;
    }
    #endregion
    #region main
    /// <summary>
    /// Sets all three static game modes to new GameModeClass objects with fixed values for
    /// "Normal", "Jetpack" and "Deszka"; Awake and Start put the Settings modes in these same
    /// slots.
    /// </summary>
    public virtual void Main()
    {
        gameControl.gameModes[0] = new GameModeClass("Normal", 1.5f, 2f, 100, 2.5f, 250, 3f);
        gameControl.gameModes[1] = new GameModeClass("Jetpack", 2.2f, 2.5f, 100, 3f, 250, 3.5f);
        gameControl.gameModes[2] = new GameModeClass("Deszka", 2f, 2.2f, 100, 2.5f, 250, 3f);
    }
    #endregion
}
