/*
 * Holds the game's global tuning values as static fields and runs the startup load sequence. Start
 * restores volumes, the ad flag and tutorial flags from a pipe-separated settings file, writing
 * defaults first if none exists. It then reads every listed file into the load list and publishes
 * it as loadedData. Update loads the "game" scene asynchronously once loading is done and reports
 * its progress. Settings are saved on disable, pause and quit.
 */
using UnityEngine;

[System.Serializable]
public class LoadClass
{
	public LoadItemClass[] loadIsDone;
	
	/// <summary>
	/// Returns the rounded percentage of finished items; for example 3 of 4 finished gives 0.75 *
	/// 100 = 75.
	/// </summary>
	public virtual int Status()
	{
		float tmp = 0;
		for(int i = 0; i < loadIsDone.Length; i++)
			if(loadIsDone[i].finish) tmp += 1;
		return (int)Mathf.Round(tmp / loadIsDone.Length * 100);
	}
	
	/// <summary>
	/// Returns empty when the list was never assigned, null when no name matches, and the first
	/// match on duplicate names.
	/// </summary>
	public virtual string GetData(string id)
	{
		if(loadIsDone == null)
			return string.Empty;
		
		for(int i = 0; i < loadIsDone.Length; i++)
			if(loadIsDone[i].name == id)
				return loadIsDone[i].data;
		
		return null;
	}
}

[System.Serializable]
public class LoadItemClass
{
	public string name;
	public string file;
	public bool finish;
	public string data;
}

[System.Serializable]
public class Settings : MonoBehaviour
{
	public static bool AdEnabled = true; //default isFree
	
	public GUISkin mySkin;
	public string[] tips;
	public float loadTime = 2;
	public static string[] publicTips;
	public static string playerLife = "3";
	public static string playerMaxLife = "3";
	public static float timeStep = 6;
	public static float speedStep = 0.1f;
	public static float acceleration = 0.5f;
	public static SpeedClass[] speeds = new SpeedClass[3];
	public static DifficultClass[] difficults = new DifficultClass[3];
	public static UnityScript.Lang.Array gameModes = new UnityScript.Lang.Array(new object[] {
									/* 00 */ new GameModeClass(
												"Normal",
												1.7f,
												2.2f, 
												60, 
												2.9f, 
												150, 
												3.6f ),
									/* 01 */ new GameModeClass(
												"Jetpack", 3.5f, 4.5f, 
												60, 5, 
												120, 6),
									/* 02 */ new GameModeClass(
												"Deszka",
												3, 4,
												100, 4.5f,
												250, 5)
									});
	public static int[] tutorials = new int[2]; // 0. index - normal // 1. index jetpack
	public static float musicVolume = 0.5f;
	public static float masterVolume = 1.0f;
	public static float soundVolume = 1.0f;
	public static MagnetClass Magnet = new MagnetClass(2.0f,5.0f,10.0f);
	public static float godmodeTime = 5;
	public static Distance createGroupDist = new Distance(2, 3, 4, 4, 5);
	public static Distance createTransformDist = new Distance(50, 40, 60, 60, 80);
	public static Distance createPowerupDist = new Distance(25, 20, 30, 50, 60);
	public static FlashClass FlashSettings = new FlashClass(5,5,2);
	public static bool gameStarted = true;
	public static bool developerMode = false;
	public static string ApplicationName = "ShipBreaker";
	public static string ApplicationVersion = "v1.0";
	public static string ApplicationDir = "";
	public static int playerHead = 1;
	public static int playerBody = 1;
	public static int playerFoot = 1;
	public LoadClass loading;
	/// <summary>
	/// Shared load list for other code; Start and Update both point it at this component's loading
	/// instance.
	/// </summary>
	public static LoadClass loadedData = new LoadClass();
	private bool loadedGame = false;
	private AsyncOperation async = null;
	public static int loadingProgress = 0;
	private bool nextLevelLoaded = false;
	
	private string mytimeStep = "6.0";
	
	private string myspeedStep = "0.1";
	
	private string myacceleration = "0.5";
	
	private string myplayerHead = "1";
	
	private string myplayerBody = "1";
	
	private string myplayerFoot = "1";
		
	private CustomResolution customRes = new CustomResolution(false,"1136","640");
	
	public static int grouplist;
	
	private WWW www;
	
	/// <summary>
	/// Treats an empty field as 0 instead of passing it to the parser.
	/// </summary>
	public virtual float myparseFloat(string str)
	{
	  if(str.Length == 0)
	    return 0;
	  else
	    return UnityScript.Lang.UnityBuiltins.parseFloat(str);
	}
	
	public virtual void Awake()
	{
		// Surviving the scene change lets Update keep reporting async load progress for the "game"
		// scene.
		DontDestroyOnLoad(transform.gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		ApplicationDir = Application.dataPath;
		Application.targetFrameRate = 60;
	}
	
	public virtual void Start()
	{
		publicTips = tips;
		string tmpFile = null;
		// An empty result is treated as no file, so defaults are saved and the returned string is
		// parsed below as if read from disk.
		tmpFile = SaveLoadData.LoadDataFromFile(ApplicationDir,"settings.dat");
		if (tmpFile == string.Empty) // Ha nem létezik create new
		{
			tmpFile = SaveSettings();
			WWWForm gameData = new WWWForm();
			gameData.AddField("action","checkAdvert");
		  	gameData.AddField("game","ShipBreaker");
		  	gameData.AddField("pass","YOUR_PASSWORD");
		  	www = new WWW("http://www.games.example/shipbreaker/check.php", gameData);
		  	Invoke("CheckAdvert",2);
		}
		// Fields follow the SaveSettings order: 0 name, 1 version, 2-4 volumes, 5 ad flag, 6-7
		// tutorials. Parsing starts at 2, and a shorter line leaves later values at their
		// defaults.
		string[] tmpValue = tmpFile.Split("|"[0]);
		for(int i = 2; i < tmpValue.Length; i++)
		{
			if(i == 2) musicVolume = myparseFloat(tmpValue[i]);
			if(i == 3) masterVolume = myparseFloat(tmpValue[i]);
			if(i == 4) soundVolume = myparseFloat(tmpValue[i]);
			if(i == 5) AdEnabled = (tmpValue[i] == "true") ? true : false;
			if(i == 6) tutorials[0] = (tmpValue[i] == "0") ? 1 : 1;
			if(i == 7) tutorials[1] = (tmpValue[i] == "0") ? 1 : 1;
		}
		
		// Entry 0 holds the settings text itself; every later entry is read synchronously, so all
		// are finished by the end of Start.
		loading.loadIsDone[0].data = tmpFile;
		loading.loadIsDone[0].finish = true;
		
		for(int i = 1; i < loading.loadIsDone.Length; i++)
		{
			loading.loadIsDone[i].data = SaveLoadData.LoadDataFromFile(ApplicationDir,loading.loadIsDone[i].file);
			loading.loadIsDone[i].finish = true;
		}
		loadedData = loading;
	}
	
	public virtual void CheckAdvert()
	{
		    // Polls every second until the request completes; AdEnabled is only ever set true, on
		    // a successful "Free" reply.
		    if(www.isDone) 
			{
				if(www.error == null)
				{ 
					Debug.Log(www.text);
					if(www.text == "Free")
					{
						AdEnabled = true;
					}
				}
			}
		    else Invoke("CheckAdvert",1f);
	}
	
	public virtual void Update()
	{
		// Runs once, after every item is finished, gameStarted is set and loadTime seconds have
		// passed in this scene.
		if(!loadedGame && loading.Status() == 100 && gameStarted && Time.timeSinceLevelLoad > loadTime)
		{
			tutorials[0] = 0;
			tutorials[1] = 0;
			
			loadedData = loading;
			async = Application.LoadLevelAsync("game");
			loadedGame = true;
		}
		
		if(!nextLevelLoaded && loadedGame)
		{
			// Status()/20 gives up to 5, each grouplist unit adds 20 and scene progress adds up to
			// 60; e.g. 100, 0 and 0.5 give 5 + 0 + 30 = 35.
			loadingProgress = (int)(loading.Status() / 20f + grouplist * 20 + async.progress * 60);
			if(async.isDone)
				nextLevelLoaded = true;
		}
	}
	
	public virtual void OnDisable()
	{
		SaveSettings();
	}
	
	public virtual void OnApplicationPause(bool pause)
	{
		if(pause)
			SaveSettings();
	}
	
	public virtual void OnApplicationQuit()
	{
		SaveSettings();
	}
	
	public virtual string SaveSettings()
	{
		// Writes the ad flag as literal "true"/"false" so Start's string comparison reads it back;
		// the trailing separator adds an empty last field.
		string saveData = ApplicationName+"|"+
						ApplicationVersion+"|"+
						musicVolume+"|"+
						masterVolume+"|"+
						soundVolume+"|"+
						((!AdEnabled) ? "false" : "true")+"|"+
						tutorials[0]+"|"+
						tutorials[1]+"|";
		
		SaveLoadData.SaveDataToFile(ApplicationDir,"settings.dat",saveData);
		return saveData;
	}
	
	public virtual void Main()
	{
		speeds[0] = new SpeedClass("normal",1.7f,2.2f,2.9f, 4.5f);
		speeds[1] = new SpeedClass("jetpack",3,4.5f,4.5f, 5);
		speeds[2] = new SpeedClass("deszka",2.2f,2.6f,2.6f, 3.2f);
		
		difficults[0] = new DifficultClass("normal",60,150);
		difficults[1] = new DifficultClass("jetpack",60,120);
		difficults[2] = new DifficultClass("deszka",100,250);
		
		tutorials[0] = 1;
		tutorials[1] = 1;
	}
}
