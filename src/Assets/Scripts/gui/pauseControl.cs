/*
 * Runs the pause panel. On enable it hides the pause button and silences every AudioSource except
 * the music and this panel's own source. Any button press restores normal time and then resumes
 * play, starts a faded restart or quits to the main page. Every press also clears
 * guiControl.pauseActive, restores sound volume and deactivates the panel.
 */
using UnityEngine;

public class pauseControl : MonoBehaviour {
	public GameObject pauseBtn;
	public fadeFunction cameraFade;
	public virtual void OnEnable (){
		pauseBtn.active = false;
		AudioSource[] audioComs = null;
		audioComs = Resources.FindObjectsOfTypeAll(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource go in audioComs){
			if(go.name != "Music" && go.name != gameObject.name)
				go.volume = 0;
		}
		
		Vector3 pos = transform.position;
		pos.x = Camera.main.transform.position.x;
		transform.position = pos;
	}
	
	public virtual void Pressed (string type){
		Time.timeScale = 1;
		audio.Play();
		if(type == "Resume"){
			pauseBtn.active = true;
			(Camera.main.GetComponent("UICamera") as MonoBehaviour).enabled = false;
		}
		else if(type == "Restart"){
			// Restart and Quit share the same fade steps and differ in the fadingTarget string
			// handed to the fade object; Quit also switches the music.
			cameraFade.gameObject.active = true;
			gameControl.gameStarted = false;
			cameraFade.fadingTarget = "restartfrompause";
			cameraFade.fadingStart = true;
			(Camera.main.GetComponent("UICamera") as MonoBehaviour).enabled = false;
		}
		else if(type == "Quit"){
			cameraFade.gameObject.active = true;
			gameControl.gameStarted = false;
			cameraFade.fadingTarget = "mainpagefrompause";
			cameraFade.fadingStart = true;
			musicControl.ChangeTo(1, 0);
		}
		
		guiControl.pauseActive = false;
		AudioSource[] audioComs = null;
		audioComs = Resources.FindObjectsOfTypeAll(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource go in audioComs){
			// Uses the same name filter as OnEnable, so Music keeps its own volume and this
			// panel's button sound is left as it was.
			if(go.name != "Music" && go.name != gameObject.name)
				go.volume = Settings.soundVolume;
		}
		gameObject.SetActiveRecursively(false);
	}
}
