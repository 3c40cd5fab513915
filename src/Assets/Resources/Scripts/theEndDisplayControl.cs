/*
 * Runs the end-of-run results screen. When enabled, it adds the run's distance, XP, coins and
 * counters to the stored player stats, reports scores to the leaderboards, lays out the panels for
 * the current aspect ratio and starts the looping background and XP count-up tweens. Its buttons
 * lead into Pressed, which either fades to another scene and hides the screen or starts a
 * screenshot flow. That flow runs through SavePic into saveToAlbum or postScreenToFb by method
 * name. The album and Facebook callbacks then reset the shared flags and rotate the save and share
 * buttons back into view.
 */
using UnityEngine;

public class theEndDisplayControl : MonoBehaviour {

	public UILabel coinText;
	
	public UILabel distText;
	public UILabel xpText;
	
	public Transform mainCamera;
	
	public GameObject datasheet;
	
	public Material screenMat;
	
	public GameObject smallPicHolder;
	public GameObject smallPic;
	public UITexture smallPicTexture;
	public GameObject smallPicText;
	
	public GameObject background;
	
	public Transform leftGroup;
	public Transform rightGroup;
	
	public GameObject freeCoinGo;
	
	/// <summary>
	/// Two ends of the background's back-and-forth scroll in local x: index 0 is the start position
	/// and index 1 is the far end, so the image's right edge lines up with the screen.
	/// </summary>
	private float[] bgPos=new float[2];
	
	public fadeFunction cameraFade;
	
	public AudioClip buttonSound;
	public AudioClip zoomupSound;
	public AudioClip zoomdownSound;
	
	public GameObject saveBtn;
	public GameObject fbBtn;
	
	/// <summary>
	/// Whether the screenshot preview is currently zoomed to full screen; ResizePic flips it on
	/// each call.
	/// </summary>
	private bool pictureBig;
	
	private int xp;
	
	/// <summary>
	/// Set after the first screenshot of this results screen, so later save or share requests reuse
	/// the same file instead of capturing again.
	/// </summary>
	private bool screenSaved = false;
	/// <summary>
	/// These flags mark a share that is waiting for a Facebook login; sessionOpenedEvent acts on at
	/// most one of them and then clears it.
	/// </summary>
	private bool wantToPostToFb = false;
	private bool wantToPostPicToFb = false;
	
	/// <summary>
	/// Set once the picture has been posted or saved; while set, the matching button is not rotated
	/// back into view.
	/// </summary>
	private bool postedToFb = false;
	private bool savedToAlbum = false;
	
	/// <summary>
	/// Name of the method that SavePic runs through Invoke, so it must exactly match one of this
	/// class's method names.
	/// </summary>
	private string targetFunction;
	
	private string[] permissions = new string[] { "publish_actions", "publish_stream" };
	
	/// <summary>
	/// lastAdvert is false until the first interstitial is shown; after that, the ad is shown again
	/// only when more than 60 seconds have passed.
	/// </summary>
	private bool lastAdvert;
	private float lastAdvertTime;
	
	/// <summary>
	/// Subscriptions made here must match the removals in OnDisable one for one, or handlers pile
	/// up each time the screen is shown again.
	/// </summary>
	public virtual void OnEnable () {
		screenSaved = false;
		postedToFb = false;
		savedToAlbum = false;
		wantToPostToFb = false;
		wantToPostPicToFb = false;
		
		if (Settings.AdEnabled) {
			if (!(lastAdvert) || Time.time>lastAdvertTime+60) {
				Chartboost.CBBinding.init();
				Chartboost.CBBinding.showInterstitial(null);
				lastAdvertTime = Time.time;
				lastAdvert = true;
			}
		}
		
		// listens to all the events.  All event listeners MUST be removed when this class is disabled!
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookManager.loginFailedEvent += loginFailedEvent;
		FacebookManager.dialogFailedEvent += dialogFailedEvent;
		
		EtceteraManager.saveImageToPhotoAlbumSucceededEvent += saveImageToPhotoAlbumSucceededEvent;
		EtceteraManager.saveImageToPhotoAlbumFailedEvent += saveImageToPhotoAlbumFailedEvent;
		
		EtceteraManager.alertButtonClickedEvent += alertButtonClickedEvent;
	
		FacebookBinding.init();
		
		// Centres this screen horizontally on the camera and keeps its own y and z.
		var cx = mainCamera.position.x;
		var ownPos = transform.position;
		ownPos.x = cx;
		transform.position = ownPos;
		audio.volume = Settings.soundVolume;
		
		// The run distance is the floored sum of the three final distances, for example 500.7 +
		// 300.2 + 100.4 = 901.
		float distCM = Mathf.Floor(gameControl.finalDistances[0]+gameControl.finalDistances[1]+gameControl.finalDistances[2]);
		distText.text = distCM+" m";
		
		GameCenterBinding.reportScore((long) distCM, "best_distance");
		
		// Keeps the run distance, because distCM is overwritten further down with the lifetime
		// total.
		float distFloat = distCM; // Using in google play game services
		
		// Reads the stored XP before the run's XP is added, so old + gained can be reported and
		// used as the count-up range.
		xp = int.Parse(PlayerStat.getValue("player", "xp"));
		// The run XP grows by a tenth of the distance and a tenth of the third distance entry,
		// truncated at each step; for example, 0 + 901/10 = 90, then 90 + 300/10 = 120.
		gameControl.xp = (int) (gameControl.xp + distCM/10);
		gameControl.xp = (int) (gameControl.xp + gameControl.distances[2]/10);
		
		GameCenterBinding.reportScore(gameControl.xp+xp, "totalxp");
			
		PlayerStat.increaseValue("player", "xp", gameControl.xp);
		PlayerStat.increaseValue("player", "coin", gameControl.coins);
			
		PlayerStat.increaseValue ("sum", "game", 1);
		PlayerStat.increaseValue("sum", "time", (int) gameControl.playingTime);
		PlayerStat.increaseValue("sum", "dist", (int) distCM);
		PlayerStat.increaseValue("sum", "distfloor", (int) gameControl.distances[0]);
		PlayerStat.increaseValue("sum", "distair", (int) gameControl.distances[1]);
		PlayerStat.increaseValue("sum", "distceil", (int) gameControl.distances[2]);
		PlayerStat.increaseValue("sum", "headshot", gameControl.headshot[0]);
		PlayerStat.increaseValue("sum", "doubleheadshot", gameControl.headshot[1]);
		PlayerStat.increaseValue("sum", "tripleheadshot", gameControl.headshot[2]);
		PlayerStat.increaseValue("sum", "distrocket", (int) (gameControl.finalDistances[1] - gameControl.distances[3]));
		PlayerStat.increaseValue("sum", "distairboard", (int) gameControl.finalDistances[2]);
		PlayerStat.increaseValue("sum", "distsuper", (int) gameControl.distances[3]);
		PlayerStat.increaseValue("sum", "item", gameControl.items);
		PlayerStat.increaseValue("sum", "coin", gameControl.collectedCoins);
		PlayerStat.increaseValue("sum", "transformrocket", gameControl.transforms[0]);
		PlayerStat.increaseValue("sum", "transformairboard", gameControl.transforms[1]);
		PlayerStat.increaseValue("sum", "transformflash", gameControl.transforms[2]);
		PlayerStat.increaseValue("sum", "transformsuper", gameControl.transforms[3]);
		PlayerStat.increaseValue("sum", "transformgod", gameControl.transforms[4]);
		PlayerStat.increaseValue ("sum", "powerupbreak", gameControl.powerup[0]);
		PlayerStat.increaseValue ("sum", "powerupmagnet", gameControl.powerup[1]);
		PlayerStat.increaseValue ("sum", "powerupbattery", gameControl.powerup[2]);
		
		// Each of these records is kept only when the new value is larger than the stored one.
		PlayerStat.setValueIfBigger ("best", "time", (int) gameControl.playingTime);
		PlayerStat.setValueIfBigger ("best", "dist", (int) distCM);
		PlayerStat.setValueIfBigger("best", "distfloor", (int) gameControl.distances[0]);
		PlayerStat.setValueIfBigger("best", "distair", (int) gameControl.distances[1]);
		PlayerStat.setValueIfBigger("best", "distceil", (int) gameControl.distances[2]);
		PlayerStat.setValueIfBigger("best", "headshot", gameControl.headshot[0]);
		PlayerStat.setValueIfBigger("best", "doubleheadshot", gameControl.headshot[1]);
		PlayerStat.setValueIfBigger("best", "tripleheadshot", gameControl.headshot[2]);
		PlayerStat.setValueIfBigger ("best", "distrocket", (int) (gameControl.gameModes[1].distance - gameControl.distances[3]));
		PlayerStat.setValueIfBigger ("best", "distairboard", (int) gameControl.finalDistances[2]);
		PlayerStat.setValueIfBigger ("best", "distsuper", (int) gameControl.distances[3]);
		PlayerStat.setValueIfBigger ("best", "item", gameControl.items);
		PlayerStat.setValueIfBigger ("best", "coin", gameControl.collectedCoins);
		PlayerStat.setValueIfBigger ("best", "transformrocket", gameControl.transforms[0]);
		PlayerStat.setValueIfBigger ("best", "transformairboard", gameControl.transforms[1]);
		PlayerStat.setValueIfBigger ("best", "transformflash", gameControl.transforms[2]);
		PlayerStat.setValueIfBigger ("best", "transformsuper", gameControl.transforms[3]);
		PlayerStat.setValueIfBigger ("best", "transformgod", gameControl.transforms[4]);
		PlayerStat.setValueIfBigger ("best", "powerupbreak", gameControl.powerup[0]);
		PlayerStat.setValueIfBigger ("best", "powerupmagnet", gameControl.powerup[1]);
		PlayerStat.setValueIfBigger ("best", "powerupbattery", gameControl.powerup[2]);
		
		PlayerStat.increaseValue ("shoes", "shoes"+Settings.playerFoot, (int) distCM);
		
		// At most one cause of death is counted, checked in the order alien, obstacle, energy.
		if (gameControl.deads[0]) {
			PlayerStat.increaseValue("death", "deathalien", 1);
		} else if (gameControl.deads[1]) {
			PlayerStat.increaseValue("death", "deathobstacle", 1);
		} else if (gameControl.deads[2]) {
			PlayerStat.increaseValue("death", "deathenergy", 1);
		}		
		
		coinText.text = ""+gameControl.coins;
		xpText.text = ""+gameControl.xp+" XP";
		
		gameControl.gameStarted = false;
		
		// Saves before the level and achievements refresh, and before the later reads of the
		// summed game count and distance.
		PlayerStat.Saving();
		
		musicControl.ChangeTo(1, 0);
		

		PlayerStat.RefreshLevel();
		
		AchievementsControl.RefreshAchievements();
		
		// Counts the XP display from the old total to the new one after a 2 second delay, calling
		// back on the datasheet. Speed is a fifth of the current level's XP span in integer
		// division, so a span of 1000 counts 200 per second.
		iTween.ValueTo (datasheet, iTween.Hash("from", xp, "to", xp+gameControl.xp, "delay", 2, "speed", (int.Parse(PlayerStat.getValue("player", "nextlevel"))-int.Parse(PlayerStat.getValue("player", "levelstart")))/5, "onupdatetarget", datasheet, "onupdate", "xpUpdateCallBack", "oncompletetarget", datasheet, "oncomplete", "xpCompleteCallBack", "easetype", iTween.EaseType.easeOutQuad));
		
		
		// Defaults to 854 wide when the aspect ratio is neither 3:2 nor 16:9.
		int screenW=854;
		int diff=0;
		if (gameControl.aspectRatio == "3:2") {
			screenW = 960;
			diff = 10;
		} else if (gameControl.aspectRatio == "16:9") {
			screenW = 1136;
			diff = 30;
		} 
		
		// Places the side groups near the screen edges; for 16:9, lPos = -(568 - 30) = -538 and
		// rPos = 538.
		var lPos = -1*(screenW/2-diff);
		var leftP = leftGroup.localPosition;
		leftP.x = lPos;
		leftGroup.localPosition = leftP;
		
		var rPos = screenW/2-diff;
		var rightP = rightGroup.localPosition;
		rightP.x = rPos;
		rightGroup.localPosition = rightP;
		
		var bgW = -1*screenW/2;
		var bgp = background.transform.localPosition;
		bgp.x = bgW;
		background.transform.localPosition = bgp;
		
		// For example, with a 16:9 screen and a background 2000 wide: bgPos[0] = -568 and bgPos[1]
		// = -(2000 - 568) = -1432.
		bgPos[0] = -1*screenW/2;
		bgPos[1] = -1*(background.transform.localScale.x+bgPos[0]);
		
		// The first leg takes 40 seconds and passes 1 to the callback. The callback then
		// alternates legs of 20 seconds; the shared name "bgAnim" lets HideThis stop the chain.
		iTween.MoveTo (background, iTween.Hash("name", "bgAnim", "x", bgPos[1], "time", 40, "islocal", true, "oncompletetarget", this.gameObject, "oncompleteparams", 1, "oncomplete", "bgMoveCompleteCallBack", "easetype", iTween.EaseType.easeInOutQuad));
		
		// Shows only a 228×210 region scaled by 2 relative to the texture size, matching the small
		// preview size used in ResizePic; a 1024-wide texture gives an x scale of about 0.445.
		screenMat.mainTextureScale = new Vector2 (228f/screenMat.mainTexture.width*2,210f/screenMat.mainTexture.height*2);
		
		var camera = Camera.main.GetComponent("UICamera") as MonoBehaviour;	
		camera.enabled = true;
		
		// The free-coin offer stays visible only while the review reward has not been claimed.
		if (PlayerStat.getValue("freecoins", "review") == "0") {
			freeCoinGo.SetActiveRecursively(true);
		} else {
			freeCoinGo.SetActiveRecursively(false);
		}
		
		// From here on, distCM holds the lifetime distance summed in the stats.
		distCM = int.Parse(PlayerStat.getValue("sum", "dist"));
		GameCenterBinding.reportScore((long) distCM, "total_distance");
		
		if (PlayerStat.getValue("freecoins", "review") == "0") {
		
			var gameCount = int.Parse(PlayerStat.getValue("sum", "game"));
			
			// Asks for a review every fifth game, counting this one, which was added above; for
			// example, on game 10 the popup opens after 2 seconds.
			if (gameCount > 0 && (gameCount % 5) == 0) {
				Invoke ("PopupReview", 2);
			}
		}

		GPGHandler.ReportScore(distFloat, GPGHandler.LB_BEST_DISTANCE);
		GPGHandler.ReportScore(gameControl.xp+xp, GPGHandler.LB_EXPERIENCE);
		GPGHandler.ReportScore(distCM, GPGHandler.LB_TOTAL_DISTANCE);
		
		if (smallPicHolder!=null) {
			smallPicHolder.SetActive(false);
		}
		if (smallPic!=null) {
			smallPic.SetActive(false);
		}
		if (smallPicText!=null) {
			smallPicText.SetActive(false);
		}
  
		
	}
	
	public virtual void OnDisable () {
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
		FacebookManager.loginFailedEvent -= loginFailedEvent;
		FacebookManager.dialogFailedEvent -= dialogFailedEvent;
		
		EtceteraManager.saveImageToPhotoAlbumSucceededEvent -= saveImageToPhotoAlbumSucceededEvent;
		EtceteraManager.saveImageToPhotoAlbumFailedEvent -= saveImageToPhotoAlbumFailedEvent;
		
		EtceteraManager.alertButtonClickedEvent -= alertButtonClickedEvent;
	}
	
	public virtual void Update () {
// On Android, a released back key is passed to the ad library's back-press handler.
if (Application.platform==RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape)) {
			if (Chartboost.CBBinding.onBackPressed()) {
			} 

		}
	}
	
	/// <summary>
	/// The first button label must equal the string that alertButtonClickedEvent compares against.
	/// </summary>
	public virtual void PopupReview() {
		var buttons = new string[]{"I want!","No, thanks"};
		EtceteraBinding.showAlertWithTitleMessageAndButtons("Free coins", "Review ShipBreaker and get 1000 coins!", buttons);
	}
	

	/// <summary>
	/// Waits 3 seconds after login before capturing, while the login path's activity view is still
	/// shown.
	/// </summary>
	public virtual void sessionOpenedEvent() {
		Debug.Log( "Successfully logged in to Facebook" );
		
		if (wantToPostToFb) {
			postToFb();	
			wantToPostToFb = false;
		} else if (wantToPostPicToFb) {
			targetFunction = "postScreenToFb";
			Invoke ("SavePic",3);
			wantToPostPicToFb = false;
		}
		
	}


	public virtual void loginFailedEvent( string error ) {
		Debug.Log( "Facebook login failed: " + error );
		EtceteraBinding.hideActivityView();
	}


	public virtual void dialogFailedEvent( string error ) {
		Debug.Log( "dialogFailedEvent: " + error );
	}
	
	/// <summary>
	/// Matches on the button label from PopupReview and reuses the Review navigation in Pressed.
	/// </summary>
	public virtual void alertButtonClickedEvent( string action ) {
		if (action == "I want!") {
			Pressed("Review");
		}
	}
	
	public virtual void completionHandler( string error, object result ) {
	}
	/// <summary>
	/// Called when the screenshot post finishes. It hides the wait view and, unless the picture was
	/// already saved, turns the save button back to 0 degrees so it is visible.
	/// </summary>
	public virtual void completionHandler2( string error, object result ) {
		EtceteraBinding.hideActivityView();
		postedToFb = true;
		if (!savedToAlbum) {
			iTween.RotateTo (saveBtn, iTween.Hash("time", 0.2f, "z", 0, "easetype", iTween.EaseType.easeOutQuad));
		}
	}
	
	/// <summary>
	/// After a save, success or failure, the Facebook button comes back unless the post already
	/// happened. Only success sets savedToAlbum.
	/// </summary>
	public virtual void saveImageToPhotoAlbumSucceededEvent() {
		EtceteraBinding.hideActivityView();
		savedToAlbum = true;

		if (!postedToFb) {
			iTween.RotateTo (fbBtn, iTween.Hash("delay", 0.7f, "time", 0.2f, "z", 0, "easetype", iTween.EaseType.easeOutQuad));
		}
		Debug.Log("Sikeres mentes!");
	}


	public virtual void saveImageToPhotoAlbumFailedEvent( string error ) {
		EtceteraBinding.hideActivityView();
		if (!postedToFb) {
			iTween.RotateTo (fbBtn, iTween.Hash("delay", 0.7f, "time", 0.2f, "z", 0, "easetype", iTween.EaseType.easeOutQuad));
		}
		Debug.Log( "Sikertelen mentes: " + error );
	}
	
	public virtual void postToFb() {
		// The posted message repeats the floored distance sum used in OnEnable and the run's coin
		// count.
		Facebook.instance.postMessageWithLinkAndLinkToImage(
			"I've just reached "+Mathf.Floor(gameControl.finalDistances[0]+gameControl.finalDistances[1]+gameControl.finalDistances[2])+"M and collect "+gameControl.coins+" coins in ShipBreaker",
			gameControl.HTTP_game, "ShipBreaker", "http://www.pelrinia.com/shipbreaker/shipbreaker.png", "Available in AppStore", completionHandler );

	}
	
	/// <summary>
	/// Toggles the screenshot preview between full screen and thumbnail. Full size is the screen
	/// width by 640, with the frame 32 and 74 larger. Both ways tween the material's texture scale,
	/// between 1 (the whole texture) and the thumbnail crop set in OnEnable.
	/// </summary>
	public virtual void ResizePic(string val) {
		if (!pictureBig) {
			audio.PlayOneShot(zoomupSound);
			TweenColor.Begin (smallPicText, 0.2f, new Color (1,1,1,0));
			
			var w=854;
			if (gameControl.aspectRatio == "3:2") {
				w = 960;
			} else if (gameControl.aspectRatio == "16:9") {
				w = 1136;
			}
			
			
			iTween.ScaleTo(smallPic, iTween.Hash("scale", new Vector3 (w, 640, 1), "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutQuad));
			iTween.MoveTo (smallPic, iTween.Hash("position", new Vector3 (0, 0, -20), "islocal", true, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutQuad));
			
			iTween.ScaleTo(smallPicHolder, iTween.Hash("scale", new Vector3 (w+32, 714, 1), "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutQuad));
			iTween.MoveTo (smallPicHolder, iTween.Hash("position", new Vector3 (0, 336, 0), "islocal", true, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutQuad));
			
			iTween.ValueTo (this.gameObject, iTween.Hash("from", screenMat.mainTextureScale.x, "to", 1f, "time", 0.5f, "delay", 0.2f, "onupdatetarget", this.gameObject, "onupdate", "matXUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad));
			
			iTween.ValueTo (this.gameObject, iTween.Hash("from", screenMat.mainTextureScale.y, "to", 1f, "time", 0.5f, "delay", 0.2f, "onupdatetarget", this.gameObject, "onupdate", "matYUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad));
			
			// Brings back only the buttons whose action has not been done yet, after the 0.7
			// second zoom finishes.
			if (!savedToAlbum) {
				iTween.RotateTo (saveBtn, iTween.Hash("delay", 0.7f, "time", 0.2f, "z", 0, "easetype", iTween.EaseType.easeOutQuad));
			}
			if (!postedToFb) {
				iTween.RotateTo (fbBtn, iTween.Hash("delay", 0.7f, "time", 0.2f, "z", 0, "easetype", iTween.EaseType.easeOutQuad));
			}
			
			pictureBig = true;
		} else {
			audio.PlayOneShot(zoomdownSound);
			iTween.ScaleTo(smallPic, iTween.Hash("scale", new Vector3 (228, 210, 1), "delay", 0.2f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
			iTween.MoveTo (smallPic, iTween.Hash("position", new Vector3 (56, -106, -10), "islocal", true, "delay", 0.2f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
			
			// Only the frame's scale tween carries the completion callback, so the caption fades
			// back in once per shrink.
			iTween.ScaleTo(smallPicHolder, iTween.Hash("scale", new Vector3 (258, 280, 1), "delay", 0.2f, "time", 0.5f, "oncompletetarget", this.gameObject, "oncomplete", "scaleCompleteCallBack", "easetype", iTween.EaseType.easeOutQuad));
			iTween.MoveTo (smallPicHolder, iTween.Hash("position", new Vector3 (56, 10, 0), "islocal", true, "delay", 0.2f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
			
			iTween.ValueTo (this.gameObject, iTween.Hash("from", 1f, "to", 228f/screenMat.mainTexture.width*2, "delay", 0.2f, "time", 0.5f, "onupdatetarget", this.gameObject, "onupdate", "matXUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad));
			
			iTween.ValueTo (this.gameObject, iTween.Hash("from", 1f, "to", 210f/screenMat.mainTexture.height*2, "delay", 0.2f, "time", 0.5f, "onupdatetarget", this.gameObject, "onupdate", "matYUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad));
			
			// Rotating to -90 and 90 degrees turns the buttons away; 0 degrees shows them again.
			iTween.RotateTo (saveBtn, iTween.Hash("time", 0.2f, "z", -90, "easetype", iTween.EaseType.easeOutQuad));
			iTween.RotateTo (fbBtn, iTween.Hash("time", 0.2f, "z", 90, "easetype", iTween.EaseType.easeOutQuad));
			
			pictureBig = false;
		}
	}
	
	/// <summary>
	/// Makes the caption opaque again after the preview returns to thumbnail size.
	/// </summary>
	public virtual void scaleCompleteCallBack() {
		TweenColor.Begin (smallPicText, 0.2f, new Color (1,1,1,1));
	}
	
	/// <summary>
	/// Mainly used as iTween update callbacks; each changes only one axis of the texture scale and
	/// keeps the other.
	/// </summary>
	public virtual void matXUpdateCallBack (float newValue) {
		var scale = screenMat.mainTextureScale;
		scale.x = newValue;
		screenMat.mainTextureScale = scale;
	}
	
	public virtual void matYUpdateCallBack (float newValue) {
		var scale = screenMat.mainTextureScale;
		scale.y = newValue;
		screenMat.mainTextureScale = scale;
	}
	
	/// <summary>
	/// The strings in mit come from the buttons. Navigation choices set the fade target and leave
	/// hideAfter true, which starts the fade and hides this screen after 1 second. The other
	/// choices keep the screen shown.
	/// </summary>
	public virtual void Pressed (string mit) {
		var hideAfter = true;
		audio.PlayOneShot(buttonSound);
		if (mit=="Restart") {
			cameraFade.gameObject.active = true;
			cameraFade.fadingTarget = "restart";
			var camera = Camera.main.GetComponent("UICamera") as MonoBehaviour;	
			camera.enabled = true;
		} else if (mit=="Home") {
			cameraFade.gameObject.active = true;
			cameraFade.fadingTarget = "mainpage";
		} else if (mit=="Shop") {
			cameraFade.gameObject.active = true;
			cameraFade.fadingTarget = "items";
		} else if (mit=="Review") {
			cameraFade.gameObject.active = true;
			cameraFade.fadingTarget = "freecoins";
		} else if (mit=="GameCenter") {
			// This button opens the Google Play Games leaderboards through GPGHandler.
			GPGHandler.ShowLeaderboards();
			hideAfter = false;
		} else if (mit=="Facebook") {
			Application.OpenURL("http://www.facebook.com/PelriNia");		
			hideAfter = false;
		} else if (mit == "SavePic") {
			hideAfter = false;
			iTween.RotateTo (saveBtn, iTween.Hash("time", 0.2f, "z", -90, "easetype", iTween.EaseType.easeOutQuad));
			iTween.RotateTo (fbBtn, iTween.Hash("time", 0.2f, "z", 90, "easetype", iTween.EaseType.easeOutQuad));
			targetFunction = "saveToAlbum";
			Invoke ("SavePic",0.3f);
		} else if (mit == "postPicToFb") {
			hideAfter = false;
			iTween.RotateTo (saveBtn, iTween.Hash("time", 0.2f, "z", -90, "easetype", iTween.EaseType.easeOutQuad));
			iTween.RotateTo (fbBtn, iTween.Hash("time", 0.2f, "z", 90, "easetype", iTween.EaseType.easeOutQuad));
			
			// With no valid session, the request is stored and replayed by sessionOpenedEvent
			// after login. The wait view stays up until a completion or failure handler hides it.
			if (FacebookBinding.isSessionValid()) {
				targetFunction = "postScreenToFb";
				Invoke ("SavePic",0.3f);
			} else {
				EtceteraBinding.showBezelActivityViewWithLabel("Please wait...");
				wantToPostPicToFb = true;
				FacebookBinding.loginWithReadPermissions(permissions );
			}

		}
		
		if (hideAfter) {
			cameraFade.fadingStart = true;
			Invoke ("HideThis",1);
		}
	}
	
	/// <summary>
	/// The first call captures the screen and allows 2.5 seconds for the file to be written before
	/// the target runs. Later calls reuse the file after 0.1 seconds. The wait view shown here is
	/// hidden by the save or post completion handlers.
	/// </summary>
	public virtual void SavePic() {
		if (!screenSaved) {
			StartCoroutine( EtceteraBinding.takeScreenShot( "shipbreaker.png" ) );
			Invoke (targetFunction, 2.5f);
			screenSaved = true;
		} else {
			Invoke (targetFunction, 0.1f);
		}
		
		EtceteraBinding.showBezelActivityViewWithLabel("Please wait...");
	
	}
	
	public virtual void saveToAlbum() {
		EtceteraBinding.saveImageToPhotoAlbum(Settings.ApplicationDir+"/shipbreaker.png");
	}
	
	public virtual void postScreenToFb() {
		// Reads the file the screenshot wrote; the path must match the name passed to
		// takeScreenShot.
		var theBytes = System.IO.File.ReadAllBytes(Settings.ApplicationDir+"/shipbreaker.png");
		
		Facebook.instance.postImage(theBytes, "The game that I am playing with is ShipBreaker. Availbale on The Appstore", completionHandler2);
	}
	
	/// <summary>
	/// Ping-pongs the background: each finished leg starts the next toward the other end of bgPos,
	/// using 20 second linear legs after a 1 second pause, and passes the new index on.
	/// </summary>
	public virtual void bgMoveCompleteCallBack (int id) {
		var nextIndex = 0;
		if (id==0) nextIndex=1;
		else nextIndex = 0;
		iTween.MoveTo (background, iTween.Hash("name", "bgAnim", "x", bgPos[nextIndex], "time", 20, "delay", 1,  "islocal", true, "oncompletetarget", this.gameObject, "oncompleteparams", nextIndex, "oncomplete", "bgMoveCompleteCallBack", "easetype", iTween.EaseType.linear));
	}
	
	public virtual void HideThis() {
		// Stops the named loop first so the background tween chain does not keep restarting.
		iTween.StopByName("bgAnim");
		this.gameObject.SetActiveRecursively(false);
	}
}
