/*
 * Swaps the attached UISprite to its default name plus "_pressed" on Pressed and back on Released;
 * Start must run first to cache both.
 */
using UnityEngine;

[System.Serializable]
public class MenuItemBg : MonoBehaviour {
	
	private UISprite mySprite;
	private string defSpriteName = string.Empty;
	
	public void Start () {
		
		mySprite = gameObject.GetComponent("UISprite") as UISprite;
		defSpriteName = mySprite.spriteName;
		
	}
	
	public void Pressed (){
		
		mySprite.spriteName = defSpriteName+"_pressed";
		
	}
	
	public void Released (){
		
		mySprite.spriteName = defSpriteName;
		
	}
	
}
