/*
 * Lays out and routes the shop's category screen. On its first LateUpdate it places the back
 * button, coin display and item buttons for the current aspect ratio, then deactivates its own
 * object so the screen stays hidden until opened. While active it hides the Item2 and Item_right2
 * buttons each frame. Pressed activates a sub-menu, slides the main camera along x, deactivates
 * this screen and asks a parent to play the button sound.
 */
using UnityEngine;


[System.Serializable]
public class ItemsMenuControl : MonoBehaviour {
	
    /// <summary>
    /// Camera whose x position selects which menu screen is in view; its y and z are left
    /// unchanged.
    /// </summary>
    public GameObject mainCam;
	/// <summary>
	/// Sub-menus indexed by button type: 0 Outfit, 1 Gravity, 2 Updates, 3 More_chance, 4 Buy, so
	/// Buy needs five entries.
	/// </summary>
	public GameObject[] menus;
	
	[System.NonSerialized] public static bool RemoveAdsIsDisabled = false;
	
	private bool initialize = true;
	
	/// <summary>
	/// Sets only y: the first row of three buttons to -230 and the second row to -485; Item_right2
	/// may be absent and is skipped, but the others must exist.
	/// </summary>
	public void RePosition() {
		
		GameObject button = null;
		Vector3 pos;
		
		//move up the items
		button = GameObject.Find(gameObject.name+"/Item_left1");
		pos = button.transform.localPosition;
		pos.y = -230;
		button.transform.localPosition = pos;
		button = GameObject.Find(gameObject.name+"/Item");
		pos = button.transform.localPosition;
		pos.y = -230;
		button.transform.localPosition = pos;
		button = GameObject.Find(gameObject.name+"/Item_right1");
		pos = button.transform.localPosition;
		pos.y = -230;
		button.transform.localPosition = pos;
		
		button = GameObject.Find(gameObject.name+"/Item_left2");
		pos = button.transform.localPosition;
		pos.y = -485;
		button.transform.localPosition = pos;
		button = GameObject.Find(gameObject.name+"/Item2");
		pos = button.transform.localPosition;
		pos.y = -485;
		button.transform.localPosition = pos;
		button = GameObject.Find(gameObject.name+"/Item_right2");
		if(button != null) {
			pos = button.transform.localPosition;
			pos.y = -485;
			button.transform.localPosition = pos;
		}
		
	}
	
	// Update is called once per frame
	public void LateUpdate () {
		
		GameObject button = null;
		
		// Layout runs once; deactivating the object at the end also stops LateUpdate until the
		// screen is enabled again, and initialize stays false afterwards.
		if(initialize) {
			
			int xposWidth = 854;
			Vector3 pos;
			
			//get the right resolution
			if(gameControl.aspectRatio == "3:2") {
				xposWidth = 960;
			}
			else if(gameControl.aspectRatio == "16:9") {
				xposWidth = 1136;
			}			
			
			//re-align back button 
			button = GameObject.Find(gameObject.name+"/btnBack");
			pos = button.transform.localPosition;
			// For a width of 854 this gives -(427 - 10) = -417, for 960 it gives -470 and for 1136
			// it gives -558; the coin gets the same value, positive.
			pos.x = (xposWidth/2 - 10) * -1;
			button.transform.localPosition = pos;
			
			//re-align coin
			button = GameObject.Find(gameObject.name+"/Coin");
			pos = button.transform.localPosition;
			pos.x = (xposWidth/2 - 10) * 1;
			button.transform.localPosition = pos;
			
			//re-align left item (even no)
			button = GameObject.Find(gameObject.name+"/Item_left1");
			pos = button.transform.localPosition;
			// Integer division: 854/4 is 213, plus 55 gives -268; 960 gives -295 and 1136 gives
			// -339.
			pos.x = (xposWidth/4 + 55) * -1;
			button.transform.localPosition = pos;
			button = GameObject.Find(gameObject.name+"/Item_left2");
			pos = button.transform.localPosition;
			pos.x = (xposWidth/4 + 55) * -1;
			button.transform.localPosition = pos;
			
			//re-align right item (even no)
			button = GameObject.Find(gameObject.name+"/Item_right1");
			pos = button.transform.localPosition;
			pos.x = (xposWidth/4 + 55) * 1;
			button.transform.localPosition = pos;
			button = GameObject.Find(gameObject.name+"/Item_right2");
			if(button != null) {
				pos = button.transform.localPosition;
				pos.x = (xposWidth/4 + 55) * 1;
				button.transform.localPosition = pos;
			}
			
			RePosition();
			
			initialize = false;
			gameObject.SetActiveRecursively(false);
		}
		
		//show/hide more chance buy
		button = GameObject.Find(gameObject.name+"/Item_right2");
		// GameObject.Find returns only active objects, so once these buttons are hidden they are
		// no longer found and the check does nothing.
		if(button != null && button.active == true) {
			button.SetActiveRecursively(false);
		}
		button = GameObject.Find(gameObject.name+"/Item2");
		if(button != null && button.active == true) {
			button.SetActiveRecursively(false);
		}
		
	}
	
	public void Pressed (string type) {
		
		// Back returns the camera to the main menu's stored x; an unknown type changes nothing but
		// still plays the sound.
		if (type == "Back") {
			
			//main menu
			float transX = MainMenuControl.cameraMenuPosition.x;
			Vector3 camPos = mainCam.transform.position;
			camPos.x = transX;
			mainCam.transform.position = camPos;
			
			gameObject.SetActiveRecursively(false);
			
		}
		else if (type == "Outfit") {
			
			//shop item list
			menus[0].SetActiveRecursively(true);
			
			var transX = -40;
			Vector3 camPos = mainCam.transform.position;
			camPos.x = transX;
			mainCam.transform.position = camPos;
			
			gameObject.SetActiveRecursively(false);
			
		}
		else if (type == "Gravity") {
			
			//shop item list
			menus[1].SetActiveRecursively(true);
			
			var transX = -60;
			Vector3 camPos = mainCam.transform.position;
			camPos.x = transX;
			mainCam.transform.position = camPos;
			
			gameObject.SetActiveRecursively(false);
			
		}
		else if (type == "Updates") {
			
			//shop item list
			menus[2].SetActiveRecursively(true);
			
			var transX = -80;
			Vector3 camPos = mainCam.transform.position;
			camPos.x = transX;
			mainCam.transform.position = camPos;
			
			gameObject.SetActiveRecursively(false);
			
		}
		
		else if (type == "More_chance") {
			
			//shop item list
			menus[3].SetActiveRecursively(true);
			
			var transX = -120;
			Vector3 camPos = mainCam.transform.position;
			camPos.x = transX;
			mainCam.transform.position = camPos;
			
			gameObject.SetActiveRecursively(false);
			
		}
		else if (type == "Buy") {
			
			//shop item list
			menus[4].SetActiveRecursively(true);
			
			var transX = -200;
			Vector3 camPos = mainCam.transform.position;
			camPos.x = transX;
			mainCam.transform.position = camPos;
			
			gameObject.SetActiveRecursively(false);
			
		}
		
		//play button sound
        gameObject.SendMessageUpwards("PlaySound", "Button");
		
	}
	
}
