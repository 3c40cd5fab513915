/*
 * Centres this HUD on the main camera's x position and spreads its Left and Right children to 40%
 * of screen width either side of centre. A "Pause" press freezes time, turns on UI camera input,
 * shows the pause panel and plays this object's sound. The static pauseActive flag is shared with
 * pauseControl, which clears it again on any pause-menu press.
 */
using UnityEngine;

public class guiControl : MonoBehaviour {
	public GameObject pauseObj;
	[System.NonSerialized]
	public static bool pauseActive;
	public virtual void Start (){
		Vector3 pos = transform.position;
		pos.x = Camera.main.transform.position.x;
		transform.position = pos;
		int width = 854;
		GameObject game_obj = null;
		
		// Example: on an 800-pixel-wide screen width becomes 640, so Left sits at x -320 and Right
		// at x 320.
		width = (int)(Screen.width * 0.8f);
		game_obj = GameObject.Find(gameObject.name + "/Left");
		Vector3 localPos = game_obj.transform.localPosition;
		localPos.x = (-1 * width / 2);
		game_obj.transform.localPosition = localPos;
		game_obj = GameObject.Find(gameObject.name + "/Right");
		localPos = game_obj.transform.localPosition;
		localPos.x = (width / 2 );
		game_obj.transform.localPosition = localPos;
		audio.volume = Settings.soundVolume;
	}
	
	public virtual void OnEnable (){
		Vector3 pos = transform.position;
		pos.x = Camera.main.transform.position.x;
		transform.position = pos;
		audio.volume = Settings.soundVolume;
	}
	
	public virtual void Pressed (string type){
		if(type == "Pause"){
			pauseActive = true;
			(Camera.main.GetComponent("UICamera") as MonoBehaviour).enabled = true;
			Time.timeScale = 0;
			pauseObj.SetActiveRecursively(true);
						
			audio.Play();
		}
	}
}
