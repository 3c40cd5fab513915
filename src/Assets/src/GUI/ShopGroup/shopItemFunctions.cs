/*
 * Lays out and fills one shop row in the first frame after its initialize flag is set, then clears
 * the flag so the work runs once. The Left and Right children are pushed toward the screen edges
 * using a width chosen from the aspect ratio. The icon, name and price are copied into child
 * sprites and labels found by path under this object's name.
 */
using UnityEngine;

public class shopItemFunctions : MonoBehaviour {
	
	public string Name;
	public string type;
	public int value;
	public string price;
	public string icon;
	public string appstoreId;
	
	public bool initialize = false;
	
	public int arrayId;
	// Use this for initialization
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		if(initialize){
			
			// The width is 854 by default, 960 for 3:2 and 1136 for 16:9; at 960, Left sits at x
			// -460 and Right at 440.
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
			
			UILabel labelSprite;
			labelSprite = GameObject.Find(gameObject.name+"/Left/Label").GetComponent("UILabel") as UILabel;
			labelSprite.text = Name;
			
			labelSprite = GameObject.Find(gameObject.name+"/Right/Price").GetComponent("UILabel") as UILabel;
			labelSprite.text = "" + price;
			
			initialize = false;
		}
	}
	
	public void Purchase(){
		
	}
}
