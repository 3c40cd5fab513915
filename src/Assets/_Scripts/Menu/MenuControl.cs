using UnityEngine;


[System.Serializable]
//this script should be in the parent of all menu
public class MenuControl : MonoBehaviour {
	
	public AudioClip btnSound;
	public AudioClip menuFadeSound;
	
	public GameObject mainMenu;
	public GameObject shopMenu;
	private bool initialize = true;
	private bool firstRun = true;
	
	//broadcast from shop, for NGUI scrolling item button issue
	[System.NonSerialized] public static bool ShopMenuIsDone = false;
	
	public void OnEnable () {
		initialize = true;
		firstRun = true;
		
		mainMenu.SetActiveRecursively(true);
	}
	
	public void OnDisable () {
	}
	
	//refresh checking for in-apps
	public void RequestChecking () {
		if (firstRun == false) {
			//ButtonSound
			PlaySound("Button");
			
			BroadcastMessage("Checking", int.Parse(PlayerStat.getValue("player", "coin")) );
		}	
		//avoid duplicate, onEnable run fist time
		else {
			firstRun = false;
		}
	}
	
	public void RequestCheckingWoSound () {
		BroadcastMessage("Checking", int.Parse(PlayerStat.getValue("player", "coin")) );
	}
	
	public void purchaseCancelled (string error) {
	}
	
	public void purchaseFailed (string error) {
	}
	
	public void Start () {
	}
	
	public void LateUpdate () {
		
		//first time init
		if(initialize == true) {
			//initialize requested
			RequestChecking();
			
			initialize = false;
		}
		
		//apply sound volume changes, default is 1
		audio.volume = Settings.soundVolume;
		
	}
	
	//play sound
	public void PlaySound (string val) {
		
		print("val: "+val);
		
		if(val == "MenuFade") {
			audio.clip = menuFadeSound;
			audio.Play();
		}
		else if(val == "Button") {
			audio.clip = btnSound;
			audio.Play();
		}
	}
	
}
