/*
 * Steps through two tutorial hints whose pending state is kept in Settings.tutorials, where a
 * non-zero entry means that hint still has to be shown. Start centres the object on the camera and
 * arms the first pending trigger zone. ShowHint and ShowSecondHint freeze time, enable UI camera
 * input and show the hint sprite. Pressed closes the open hint, restores time and advances
 * tutorial_id.
 */
using UnityEngine;

public class TutorialControl : MonoBehaviour {
	public GameObject bigZone;
	public GameObject tutorial1_zone;
	public GameObject tutorial2_zone;
	public UISprite titleSprite;
	private int tutorial_id = 1;
	[System.NonSerialized]
	public static TutorialControl Instance;
	public virtual void Start (){
		Vector3 pos = transform.position;
		pos.x = Camera.main.transform.position.x;
		transform.position = pos;
		Instance = this;
		// If both entries are zero, no zone is armed and tutorial_id stays at 1.
		if(Settings.tutorials[0] != 0){
			tutorial1_zone.active = true;
			tutorial_id = 1;
		}
		else if(Settings.tutorials[1] != 0){
			tutorial2_zone.active = true;
			tutorial_id = 2;
		}
	}
	public static void ShowHint(int id){
		Instance._ShowHint(id);
	}
	
	public virtual void _ShowHint(int id){
		tutorial1_zone.active = false;
		titleSprite.gameObject.active = true;
		titleSprite.spriteName = "tutorial1";
		bigZone.active = true;
		Time.timeScale = 0;
		(Camera.main.GetComponent("UICamera") as MonoBehaviour).enabled = true;
	}
	
	public virtual void ShowSecondHint(){
		tutorial2_zone.active = false;
		titleSprite.gameObject.active = true;
		titleSprite.spriteName = "tutorial2";
		titleSprite.MakePixelPerfect();
		bigZone.active = true;
		Time.timeScale = 0;
		(Camera.main.GetComponent("UICamera") as MonoBehaviour).enabled = true;
	}
	public virtual void ActivateSecondZone(){
		tutorial2_zone.active = true;
	}
	public virtual void Pressed(string mi){
		titleSprite.gameObject.active = false;
		bigZone.active = false;
		Time.timeScale = 1;
		(Camera.main.GetComponent("UICamera") as MonoBehaviour).enabled = false;
		// After hint 1 is closed, zone 2 is armed one second later, but only if hint 2 is still
		// pending.
		if(tutorial_id == 1){
			tutorial_id = tutorial_id + 1;
			Settings.tutorials[0] = 0;
			if(Settings.tutorials[1] != 0) Invoke("ActivateSecondZone", 1.0f);
			
		}
		else if(tutorial_id == 2){
			Settings.tutorials[1] = 0;
			tutorial_id = tutorial_id + 1;
			// With tutorial_id at 2, closing sets it to 3 and shows the second hint 0.5 seconds
			// later; closing that hint then only restores play.
			Invoke("ShowSecondHint", 0.5f);
		}
	}
}
