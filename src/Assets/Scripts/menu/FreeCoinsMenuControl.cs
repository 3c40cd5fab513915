/*
 * Offers a one-time reward of 1000 coins. Start posts a form to a remote check page, and
 * LateUpdate polls that request and stores the reply text once it finishes without error. On the
 * first LateUpdate after the check completes, the menu shows the review offer if the reply is
 * exactly "Internet is alive!", the social-page offer otherwise, or the empty panel if the reward
 * was already claimed. It then positions its edge controls and deactivates itself. Pressing either
 * offer opens a page, marks the reward claimed, adds the coins and asks a parent to re-check half
 * a second later.
 */
using UnityEngine;

public class FreeCoinsMenuControl : MonoBehaviour {
	public GameObject mainCam;
	public GameObject reviewGo;
	public GameObject emptyGo;
	public GameObject facebookGo;
	public GameObject freeCoinBtn;
	
	private bool initialize = true;
	private bool checkInternet;
	private WWW www;
	private string internetStatus;
	private bool firstRun = true;
	[System.NonSerialized]
	public static bool requestSave = false;
	public virtual void OnEnable(){
	}
	
	public virtual void Start (){
		WWWForm form = new WWWForm();
		form.AddField("action", "checkInternet");
		form.AddField("game", "ShipBreaker");
		form.AddField("pass", "PASSWORD_PLACEHOLDER");
		www = new WWW("http://www.studio.example/shipbreaker/check.php", form);
	}
	
	public virtual void LateUpdate (){
		// Layout waits for checkInternet, so the panel stays active until the request finishes; a
		// failed request leaves internetStatus null and so selects the social-page offer.
		if(initialize && checkInternet){
			int width = 854;
			GameObject game_obj = null;
			if(gameControl.aspectRatio == "3:2") width = 960;
			else if(gameControl.aspectRatio == "16:9") width = 1136;
			
			if(PlayerStat.getValue("freecoins", "review") == "0"){
				if(internetStatus == "Internet is alive!"){
					reviewGo.SetActiveRecursively(true);
					facebookGo.SetActiveRecursively(false);
				}
				else{
					reviewGo.SetActiveRecursively(false);
					facebookGo.SetActiveRecursively(true);
				}
				emptyGo.SetActiveRecursively(false);
				(freeCoinBtn.GetComponent("TweenColor") as MonoBehaviour).enabled = true;
			}
			else{
				reviewGo.SetActiveRecursively(false);
				facebookGo.SetActiveRecursively(false);
				emptyGo.SetActiveRecursively(true);
			}
			
			game_obj = GameObject.Find(gameObject.name + "/btnBack");
			Vector3 localPos = game_obj.transform.localPosition;
			localPos.x = (-1 * width / 2 + 10);
			game_obj.transform.localPosition = localPos;
			game_obj = GameObject.Find(gameObject.name + "/Coin");
			localPos = game_obj.transform.localPosition;
			localPos.x = (width / 2 - 10);
			game_obj.transform.localPosition = localPos;
			initialize = false;
			gameObject.SetActiveRecursively(false);
		}
		if(!checkInternet && www.isDone){
			if(www.error == null) internetStatus = www.text;
			checkInternet = true;
		}
	}
	
	public virtual void Pressed (string type){
		if(type == "Back"){
			Vector3 camPos = mainCam.transform.position;
			camPos.x = MainMenuControl.cameraMenuPosition.x;
			mainCam.transform.position = camPos;
			gameObject.SetActiveRecursively(false);
		}
		else if(type == "Review"){
			Application.OpenURL("http://www.studio.example/shipbreaker/forward/shipbreaker.html");
			// Both offer buttons set the same claim flag, so after either press both offers are
			// hidden and the empty panel shows on the next check.
			PlayerStat.setValue("freecoins", "review", "1");
			PlayerStat.increaseValue("player", "coin", 1000);
			Invoke("Reviewed", 0.5f);
		}
		else if(type == "Facebook"){
			Application.OpenURL("http://www.facebook.com/SampleStudio");
			PlayerStat.setValue("freecoins", "review", "1");
			PlayerStat.increaseValue("player", "coin", 1000);
			Invoke("Reviewed", 0.5f);
		}
		gameObject.SendMessageUpwards("PlaySound", "Button");
	}
	
	public virtual void Checking (int val){
		// Does nothing until the connection check has finished; because the outer if has no
		// braces, the else pairs with the claim test.
		if(checkInternet)
		if(PlayerStat.getValue("freecoins", "review") == "0"){
			if(internetStatus == "Internet is alive!"){
				reviewGo.SetActiveRecursively(true);
				facebookGo.SetActiveRecursively(false);
			}
			else{
				reviewGo.SetActiveRecursively(false);
				facebookGo.SetActiveRecursively(true);
			}
			emptyGo.SetActiveRecursively(false);
		}
		else{
			reviewGo.SetActiveRecursively(false);
			facebookGo.SetActiveRecursively(false);
			emptyGo.SetActiveRecursively(true);
		}
	}
	
	public virtual void Reviewed (){
		// SendMessageUpwards reaches this object and its ancestors; the half-second delay before
		// this call comes from the Invoke in Pressed.
		gameObject.SendMessageUpwards("RequestCheckingWoSound");
	}
}
