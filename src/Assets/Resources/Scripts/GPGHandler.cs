/*
 * Asks the player once whether to use Google Play Game Services for leaderboards and achievements,
 * saves the answer in PlayerPrefs and signs in through Unity's Social API when allowed. Start
 * reads the saved choice and either raises the dialog or signs in. OnGUI draws the dialog and
 * records a button press, and LateUpdate then hides it. The static helpers report scores and
 * achievements only while the local user is signed in.
 */
using UnityEngine;

public class GPGHandler : MonoBehaviour {

	public GUISkin dialogSkin;
	
	public static bool showGPGWindow;
	
	/// <summary>
	/// Set in OnGUI and applied in LateUpdate, so the window closes only after this frame's GUI
	/// passes have run.
	/// </summary>
	private bool disableGPGWindow;
	
	private string GPGKey;
	/// <summary>
	/// DEFAULT is never assigned, so it stays 0, which is what PlayerPrefs returns when no choice
	/// was saved.
	/// </summary>
	private int DEFAULT;
	private int ALLOWED;
	private int NOT_ALLOWED;
	
	private static string GPGWindowTitle = "Allow Google Play Game Services\n to handle Leaderboards and Achievements?\n(Note: Without it these features won't be available.)";
	
	public static string LB_BEST_DISTANCE = "YOUR_LEADERBOARD_ID_BEST_DISTANCE";
	public static string LB_EXPERIENCE = "YOUR_LEADERBOARD_ID_EXPERIENCE";
	public static string LB_TOTAL_DISTANCE = "YOUR_LEADERBOARD_ID_TOTAL_DISTANCE";
	
	public GPGHandler () {
		GPGKey = "AllowGPG";
		ALLOWED = 1;
		NOT_ALLOWED = 2;
	}

	public virtual void Start () {
		var check = PlayerPrefs.GetInt(GPGKey, DEFAULT);
		
		// With no saved choice (0) the dialog appears. NOT_ALLOWED (2) does nothing, so a player
		// who declined is not asked again.
		if (check == DEFAULT) {
			showGPGWindow = true;
		} else if (check == ALLOWED) {
			Authenticate();
		}
	}

	public virtual void OnGUI () {
		if (showGPGWindow) {
			// Saving and restoring GUI.skin keeps dialogSkin from affecting other OnGUI code.
			var tmpSkin = GUI.skin;
			GUI.skin = dialogSkin;
			
			// On a 1920x1080 screen the box is 960x432 at (480, 324), and each button is 336 wide,
			// placed at 75% of the box height.
			var width = Screen.width*0.5f;
			var height = Screen.height*0.4f;
			
			var centerX = (Screen.width-width) / 2;
			var centerY = (Screen.height-height) / 2;
			
			GUI.Box(new Rect(centerX, centerY, width, height), GPGWindowTitle);
			GUI.Box(new Rect(centerX, centerY, width, height), GPGWindowTitle);
			GUI.Box(new Rect(centerX, centerY, width, height), GPGWindowTitle);
			
			if (GUI.Button(new Rect(centerX+width*0.1f, centerY+height*0.75f, width*0.35f, height*0.2f), "No")) {
				PlayerPrefs.SetInt(GPGKey, NOT_ALLOWED);
				disableGPGWindow = true;
			}
			
			if (GUI.Button(new Rect(centerX+width*0.55f, centerY+height*0.75f, width*0.35f, height*0.2f), "Yes")) {
				PlayerPrefs.SetInt(GPGKey, ALLOWED);
				Authenticate();
				disableGPGWindow = true;
			}
			
			
			GUI.skin = tmpSkin;
		}
	
	}
	
	public virtual void LateUpdate () {
		if (disableGPGWindow) {
			showGPGWindow = false;
			disableGPGWindow = false;
		}
	}
	
	public virtual void Authenticate () {
		// A null callback means the result isn't observed here, so each reporting helper checks
		// authenticated itself.
		Social.localUser.Authenticate(null);
	}
	
	public static void ShowLeaderboards () {
		Social.ShowLeaderboardUI();
	}
	
	public static void ReportScore (float score, string boardID) {
		if (Social.localUser.authenticated) {
			// The cast truncates toward zero, so 123.9 is reported as 123.
			Social.ReportScore((long) score, boardID, null);
		}
	}
	
	public static void ShowAchievements () {
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI();
		}
	}
	
	public static void ReportAchievement (float progress, string achievementID) {
		if (Social.localUser.authenticated) {
			Social.ReportProgress(achievementID, progress, null);
		}
	}
	
}
