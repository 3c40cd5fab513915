/*
 * Builds the achievement list once in Start by adding one item under listRoot per
 * AchievementsControl entry, copying that entry's fields into the item's achiItemFunctions, and
 * then laying out the grid. On the first LateUpdate it places the back button, level label and
 * scrollbar at the screen edges for the current aspect ratio, then deactivates itself so the menu
 * starts hidden. Later enables broadcast Checking with the player's coin count to the menu and its
 * children. A Back press returns the camera to the main menu's x position.
 */
using UnityEngine;

public class AchievementMenuControl : MonoBehaviour {
	public GameObject mainCam;
	public GameObject itemPrefab;
	public GameObject listRoot;
	private UILabel levelLabel;
	private bool initialize = true;
	public virtual void OnEnable(){
		// Skipped on the first enable, which comes before Start has built the items and found
		// levelLabel.
		if(!initialize)
			BroadcastMessage("Checking", UnityScript.Lang.UnityBuiltins.parseInt(PlayerStat.getValue("player", "coin")));
	}
	public virtual void Start (){
		GameObject obj = null;
		achiItemFunctions act = null;
		
		for (var i = 0; i < AchievementsControl.Achievements.Length; i++) {
			obj = NGUITools.AddChild(listRoot, itemPrefab);
			obj.name = "Achi - "+AchievementsControl.Achievements[i].name;
			act = obj.GetComponent("achiItemFunctions") as achiItemFunctions;
			act.arrayId = i;
			act.Name = AchievementsControl.Achievements[i].name;
			act.desc = AchievementsControl.Achievements[i].description;
			act.icon = AchievementsControl.Achievements[i].icon;
			act.refDb = AchievementsControl.Achievements[i].refDb;
			act.refId = AchievementsControl.Achievements[i].refid;
			act.point = AchievementsControl.Achievements[i].point;
			act.targetValue = UnityScript.Lang.UnityBuiltins.parseInt(AchievementsControl.Achievements[i].targetValue);
			act.initialize = true;
		}
		initialize = true;
		levelLabel = GameObject.Find(gameObject.name + "/Level/Text").GetComponent("UILabel") as UILabel;
		
		(listRoot.GetComponent("UIGrid") as UIGrid).Reposition();
	}
	
	public virtual void LateUpdate (){
		if(initialize){
			int width = 854;
			GameObject game_obj = null;
			// Example: 16:9 gives width 1136, placing btnBack at x -558 and Level and Scrollbar at
			// x 558; any ratio not listed keeps 854.
			if(gameControl.aspectRatio == "3:2") width = 960;
			else if(gameControl.aspectRatio == "16:9") width = 1136;
			
			game_obj = GameObject.Find(gameObject.name + "/btnBack");
			Vector3 localPos = game_obj.transform.localPosition;
			localPos.x = (-1 * width / 2 + 10);
			game_obj.transform.localPosition = localPos;
			game_obj = GameObject.Find(gameObject.name + "/Level");
			localPos = game_obj.transform.localPosition;
			localPos.x = (width / 2 - 10);
			game_obj.transform.localPosition = localPos;
			game_obj = GameObject.Find(gameObject.name + "/Scrollbar");
			localPos = game_obj.transform.localPosition;
			localPos.x = (width / 2 - 10);
			game_obj.transform.localPosition = localPos;
			initialize = false;
			gameObject.SetActiveRecursively(false);
		}
	}
	
	public virtual void Pressed (string type){
		if(type == "Back"){
			Vector3 camPos = mainCam.transform.position;
			camPos.x = MainMenuControl.cameraMenuPosition.x;
			mainCam.transform.position = camPos;
			gameObject.SetActiveRecursively(false);
		}
		gameObject.SendMessageUpwards("PlaySound", "Button");
	}
	
	/// <summary>
	/// Refreshes the level text from the stored player level each time the menu is re-enabled.
	/// </summary>
	public virtual void Checking (int val){
		levelLabel.text = "Level "+PlayerStat.getValue("player", "level");
	}
}
