using UnityEngine;

[System.Serializable]
public class MoreChanceMenuControl : MonoBehaviour {
	
	public GameObject mainCam;
	public GameObject itemPrefab;
	public GameObject listRoot;
	public MoreChanceItemClass[] itemlist;
	public GameObject parent;
	
	private bool initialize = false;
	
	//controling saving
	[System.NonSerialized] public static bool requestSave = false;
	
	[System.NonSerialized] public static MoreChanceItemClass[] publicitemlist;
	
	public void Awake() {
		MoreChance.itemlist = itemlist;
	}
	
	//Set the items initial state and buy state to each item 
	public void Start () {
		//Add the items using prefab for each item and size the panel area according to how many items there in scroll box
		GameObject item = null;
		morechanceItemFunctions tempItemFunctions = null;
		
		for(int i=0; i<itemlist.Length;i++){
			//add item
			item = NGUITools.AddChild(listRoot, itemPrefab);
			item.name="Item - "+itemlist[i].name;
			tempItemFunctions = item.GetComponent("morechanceItemFunctions") as morechanceItemFunctions;
			
			tempItemFunctions.pack = itemlist[i].pack;
			tempItemFunctions.shopId = itemlist[i].shopId;
			tempItemFunctions.label = itemlist[i].name;
			tempItemFunctions.price = itemlist[i].price;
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
			gameObject.SetActiveRecursively(false);
		}
	}
	
	public void Pressed (string type) {
		
		if (type == "Back") {
			
			parent.SetActiveRecursively(true);
						
			var transX = -20;
			Vector3 camPos = mainCam.transform.position;
			camPos.x = transX;
			mainCam.transform.position = camPos;
			
			gameObject.SetActiveRecursively(false);
		}
		
		//play button sound
        gameObject.SendMessageUpwards("PlaySound", "Button");
	}
	
	public void Purchased(string id){
		
		//run the total list
		for(int i=0; i<MoreChance.itemlist.Length; i++) {
			//find the ID
			if(MoreChance.itemlist[i].shopId == id && MoreChance.itemlist[i].pack == false) {
				//mark purchased
				MoreChance.itemlist[i].purchased = MoreChance.itemlist[i].purchased + 1;
				
				//call for checking
				gameObject.SendMessageUpwards("RequestChecking");
				break;
			}//purchased
		}//for loop
	}
	
	public void PurchasedPack(string id){
		
		//run the total list
		for(int i=0; i<MoreChance.itemlist.Length; i++) {
			//find the ID
			if(MoreChance.itemlist[i].shopId == id && MoreChance.itemlist[i].pack == false) {
				//mark purchased
				MoreChance.itemlist[i].purchased = MoreChance.itemlist[i].purchased + 5;
				
				//call for checking
				gameObject.SendMessageUpwards("RequestChecking");
				break;
			}//purchased
		}//for loop
	}
	
}
