/*
 * Fills in one achievement row and keeps its progress bar in step with a player stat. Setting
 * initialize makes the next Update place the Left and Right groups for the current screen width.
 * That pass copies icon, name, description and points into child widgets, sizes the bar and shows
 * or hides the finished mask, then clears the flag so it runs only once. Checking redoes the bar
 * and mask later and writes completion back into AchievementsControl.Achievements at arrayId.
 */
using UnityEngine;

public class achiItemFunctions : MonoBehaviour {
	
	public GameObject finishedMask;
	public GameObject barObj;
	
	public int arrayId;
	public string Name;
	public string desc;
	public string icon;
	public string refDb;
	public string refId;
	public int targetValue;
	public int point;
	public bool initialize = false;
	
	// Use this for initialization
	public void Start () {}
	
	
	// Update is called once per frame
	public void Update () {
		if(initialize){
			
			// The halves use integer division: at 854 wide, Left goes to x -407 and Right to 387;
			// at 960, Left goes to -460 and Right to 440.
			int screenSetter = 854;
			if(gameControl.aspectRatio == "3:2") screenSetter = 960;
			else if(gameControl.aspectRatio == "16:9") screenSetter = 1136;
			
			GameObject go = null;
				
			go = GameObject.Find(gameObject.name+"/Left");
			go.transform.localPosition = new Vector3(-1*(screenSetter/2-20),go.transform.localPosition.y,go.transform.localPosition.z);
			go = GameObject.Find(gameObject.name+"/Right");
			go.transform.localPosition = new Vector3(screenSetter/2-40,go.transform.localPosition.y,go.transform.localPosition.z);
			
			UISprite sp = null;
			
			sp = GameObject.Find(gameObject.name+"/Left/Icon").GetComponent("UISprite") as UISprite;
			sp.spriteName = icon;
			sp.MakePixelPerfect(); 
				
			UILabel label = null;
			label = GameObject.Find(gameObject.name+"/Left/Label").GetComponent("UILabel") as UILabel;
			label.text = Name;
			label = GameObject.Find(gameObject.name+"/Left/Description").GetComponent("UILabel") as UILabel;
			label.text = desc;
			label = GameObject.Find(gameObject.name+"/Right/Value").GetComponent("UILabel") as UILabel;
			label.text = point + " Pt";
			
			float tempProgress = float.Parse(PlayerStat.getValue(refDb,refId));
			
			// Lerp clamps the ratio to 0..1, so progress past the target still stops at 79;
			// progress 30 of a target of 60 gives 39.505.
			float barIo = Mathf.Lerp(0.01f,79,tempProgress/targetValue);
			Vector3 temp = barObj.transform.localScale;
			temp.y = barIo;
			barObj.transform.localScale = temp;
			
			if(tempProgress >= targetValue){
				finishedMask.active = true;
			}else{
				finishedMask.active = false;
			}
			
			initialize = false;
		}
	}
	
	public void Checking(int val){
		// Once finish is set, the stat is no longer read and the bar stays at the full 79.
		if(AchievementsControl.Achievements[arrayId].finish)
		{
			int barIo = 79;
			Vector3 temp = barObj.transform.localScale;
			temp.y = barIo;
			barObj.transform.localScale = temp;
			finishedMask.active = true;
		}
		else
		{
			float tempProgress = float.Parse(PlayerStat.getValue(refDb,refId));
			
			float barIo = Mathf.Lerp(0.01f,79,tempProgress/targetValue);
			Vector3 temp = barObj.transform.localScale;
			temp.y = barIo;
			barObj.transform.localScale = temp;
			
			if(tempProgress >= targetValue){
				finishedMask.active = true;
				AchievementsControl.Achievements[arrayId].finish = true;
			}else{
				finishedMask.active = false;
			}
		}
	}
}
