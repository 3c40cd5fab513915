/*
 * Spawns the settings prefab named Settings, unless an object with that name already exists.
 */
using UnityEngine;

public class MainPage : MonoBehaviour {
	public Transform settingJs;
	public virtual void Start (){
		if(!GameObject.Find("Settings")){
			Transform settings = (Transform)Instantiate(settingJs, new Vector3(0, 0, 0), Quaternion.identity);
			settings.name = "Settings";
		}
	}
}
