/*
 * Pins a back button near the camera's left edge at start. When clicked, it returns the main
 * camera to the game's stored position and disables the camera's UICamera component.
 */
using UnityEngine;

public class skinBackBtnFunctions : MonoBehaviour {
	
	public UISprite teszt;
	// Use this for initialization
	public void Start () {
		float cameraX = -20 - gameControl.cameraRight/2 + 0.7500f;
		transform.position = new Vector3(cameraX,transform.position.y,transform.position.z);
		teszt.spriteName = "head_04";
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	public void OnMouseUpAsButton()
	{
		Camera.main.transform.position = gameControl.cameraPosition;
	
		((UICamera)Camera.main.GetComponent("UICamera")).enabled = false;
	}
	
}
