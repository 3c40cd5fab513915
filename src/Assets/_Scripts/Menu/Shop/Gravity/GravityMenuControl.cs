using UnityEngine;

[System.Serializable]
public class GravityMenuControl : MonoBehaviour {
	
	public GameObject mainCam;
	public GameObject itemPrefab;
	public GameObject listRoot;
	public OutfitItemClass[] shoes;
	public GameObject parent;
	
	private bool initialize = false;
	
	//controling saving
	[System.NonSerialized] public static bool requestSave = false;
	
	/// <summary>
	/// Holds the same array as shoes, so purchase changes show through it.
	/// </summary>
	[System.NonSerialized] public static OutfitItemClass[] publicShoes;
	
	public void Awake() {
		for(int i=0; i<shoes.Length; i++) {
			// Keys built here must match those Save writes and Start reads back; Awake runs before
			// Start, so they exist before the load.
			shoes[i].shopId = shoes[i].type+"_"+shoes[i].id;
		}
	}
	
	//Set the items initial state and buy state to each item 
	public void Start () {
		
		//load save
		int count = 0;
		string loadedData = Settings.loadedData.GetData("Shoes");
		if(loadedData != string.Empty) {
			var entries = loadedData.Split("|"[0]);
			
			// Saved data is applied only when its header equals the name Save writes first;
			// otherwise items keep their inspector state.
			if(entries[0] == Settings.ApplicationName) {
				count = 1;	//start with index 1
				//validate the selected editor content/items
				for(count=1; count<entries.Length-1; count++) {
					// Each entry must contain "=", or pair[1] throws.
					var pair = entries[count].Split("="[0]);
					if(pair[0] == "SelectedFoot") {
						Settings.playerFoot = int.Parse(pair[1]);
					}
					else {					
						// Save writes only purchased items, so a missing key means not purchased.
						if(pair[1] == "true") {
							setValue(pair[0], true);
						}
					}
				}
			}
		}
		//---------
		
		publicShoes = shoes;
		
		//Add the items using prefab for each item and size the panel area according to how many items there in scroll box
		GameObject item = null;
		shoesItemFunctions tempItemFunctions = null;
		
		for(int i=0; i<shoes.Length;i++){
			//add item
			item = NGUITools.AddChild(listRoot, itemPrefab);
			item.name="Item - "+shoes[i].name;
			tempItemFunctions = item.GetComponent("shoesItemFunctions") as shoesItemFunctions;
			
			tempItemFunctions.type = shoes[i].type;
			tempItemFunctions.id = shoes[i].id;
			tempItemFunctions.shopId = shoes[i].shopId;
			tempItemFunctions.label = shoes[i].name;
			tempItemFunctions.price = shoes[i].price;
			tempItemFunctions.purchased = shoes[i].purchased;
			tempItemFunctions.description = shoes[i].description;
			tempItemFunctions.levelreq = shoes[i].levelreq;
			tempItemFunctions.initialize = true;	
		}
		initialize = true;
		
		//re-position all the items
		(listRoot.GetComponent("UIGrid") as UIGrid).Reposition();
	}
	
	public void LateUpdate () {
		
		if(initialize) {
			
			int xposWidth = 854;
			GameObject button = null;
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
			// Puts the button 10 units inside the left edge: 854/2 - 10 = 417, so x = -417.
			pos.x = (xposWidth/2 - 10) * -1;
			button.transform.localPosition = pos;
			
			//re-align coin
			button = GameObject.Find(gameObject.name+"/Coin");
			pos = button.transform.localPosition;
			pos.x = (xposWidth/2 - 10) * 1;
			button.transform.localPosition = pos;
			
			//re-align scrollbar
			button = GameObject.Find(gameObject.name+"/Scrollbar");
			pos = button.transform.localPosition;
			pos.x = (xposWidth/2 - 10) * 1;
			button.transform.localPosition = pos;
			
			initialize = false;
			// Layout runs once, then the menu hides itself; hiding calls OnDisable, which saves.
			gameObject.SetActiveRecursively(false);
		}
		
		//check save
		if(requestSave == true) {
			Save();
			requestSave = false;
		}
		
	}
	
	public void OnDisable() {
		Save();
	}
	
	public void OnApplicationPause(bool pause) {
		if(pause) {
			Save();
		}
	}
	
	public void OnApplicationQuit() {
		Save();
	}
	
	public void Pressed (string type) {
		
		if (type == "Back") {
			
			parent.SetActiveRecursively(true);
						
			var transX = -20;
			Vector3 camPos = mainCam.transform.position;
			camPos.x = transX;
			mainCam.transform.position = camPos;
			
			// Deactivating calls OnDisable, which saves.
			gameObject.SetActiveRecursively(false);
		}
		
		//play button sound
        gameObject.SendMessageUpwards("PlaySound", "Button");
	}
	
	public void Purchased(string id){
		
		//run the total list
		for(int i=0; i<shoes.Length; i++) {
			//find the ID
			if(shoes[i].shopId == id) {
				//mark purchased
				shoes[i].purchased = true;
				
				//call for checking
				gameObject.SendMessageUpwards("RequestChecking");
				// Only the first item with this key is updated.
				break;
			}//purchased
		}//for loop
	}
	
	public void setValue (string id, bool newValue) {
		//run the total list
		for(int i=0; i<shoes.Length; i++) {
			//find the ID
			if(shoes[i].shopId == id) {
				//mark purchased
				shoes[i].purchased = newValue;
				break;
			}//purchased
		}//for loop
	}
	
	//save to prepare for outside save
	public void Save() {
		string data = Settings.ApplicationName + "|";

		data = data + "SelectedFoot="+Settings.playerFoot+"|";
		
		//run the total list
		for(int i=0; i<shoes.Length; i++) {
			//find the purchased item
			if(shoes[i].purchased == true) {
				data = data + shoes[i].shopId + "=true|";
			}//purchased
		}//for loop
		
		//save into file
		SaveLoadData.SaveDataToFile(Settings.ApplicationDir, "shopshoes.dat",data);
		
	}

}
