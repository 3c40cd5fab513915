/*
 * Drives one equipment row. Update lays out its children and fills the icon, label, price and
 * three stat bars once when initialize is set. Select stores the item as the player's head, body
 * or foot choice and sends a re-check request upward. Purchase spends coins and reports the shop
 * id upward. Checking shows one of four states: level locked, selected, owned or for sale, and in
 * the for-sale state the buy button is disabled when the passed value is below the price.
 */
using UnityEngine;

public class shoesItemFunctions : MonoBehaviour {
	
	public GameObject shopGroup;
	public GameObject normalGroup;
	public GameObject selectedGroup;
	
	public GameObject normalMask;
	public GameObject selectedMask;
	
	public GameObject levelReq;
	public UILabel lvlReq;
	
	public UISprite itemBg;
	
	public string type;
	public int id;
	public string shopId;
	public string label;
	public int price;
	public bool purchased;
	public string description;
	
	public bool initialize;
	
	public int levelreq;
	// Use this for initialization
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		if(initialize){
			
			// The row width is 854 by default, 960 for 3:2 and 1136 for 16:9; all four Right
			// groups share one X, for example 440 at 960.
			int screenSetter = 854;
			if(gameControl.aspectRatio == "3:2") screenSetter = 960;
			else if(gameControl.aspectRatio == "16:9") screenSetter = 1136;
			
			GameObject go = null;
				
			go = GameObject.Find(gameObject.name+"/Left");
			go.transform.localPosition = new Vector3(-1*(screenSetter/2-20),go.transform.localPosition.y,go.transform.localPosition.z);
			go = GameObject.Find(gameObject.name+"/Right");
			go.transform.localPosition = new Vector3(screenSetter/2-40,go.transform.localPosition.y,go.transform.localPosition.z);
			go = GameObject.Find(gameObject.name+"/Right2");
			go.transform.localPosition = new Vector3(screenSetter/2-40,go.transform.localPosition.y,go.transform.localPosition.z);
			go = GameObject.Find(gameObject.name+"/Right3");
			go.transform.localPosition = new Vector3(screenSetter/2-40,go.transform.localPosition.y,go.transform.localPosition.z);
			go = GameObject.Find(gameObject.name+"/Right4");
			go.transform.localPosition = new Vector3(screenSetter/2-40,go.transform.localPosition.y,go.transform.localPosition.z);
			
			
			UISprite sp = null;
			
			sp = GameObject.Find(gameObject.name+"/Left/Icon").GetComponent("UISprite") as UISprite;
			// Ids are zero-based but sprites are numbered from 01 and padded to two digits: id 0
			// gives type_01 and id 9 gives type_10.
			sp.spriteName = type + "_" + ((id < 9 ) ? "0"+ (id+1) : (id+1).ToString() );
			sp.MakePixelPerfect(); 
			
			UILabel labelSprite;
			labelSprite = GameObject.Find(gameObject.name+"/Left/Label").GetComponent("UILabel") as UILabel;
			labelSprite.text = label;
			
			labelSprite = GameObject.Find(gameObject.name+"/Right/Price").GetComponent("UILabel") as UILabel;
			labelSprite.text = Classes.PriceForm(price);
			
			
			//Bar1
			go = GameObject.Find(gameObject.name+"/Left/Bar1/Bar");
			// Bar length is 40 plus 10 per stat point, so a stat of 2 gives 60 and a stat of -1
			// gives 30.
			int PosX = 40 + (10 * shoesControl.publicShoes[id].increase);
			go.transform.localScale = new Vector3(PosX,go.transform.localScale.y,go.transform.localScale.z);
			
			sp = go.GetComponent("UISprite") as UISprite;
			// Positive stats shift from yellow toward green and negative ones toward red: a stat
			// of 1 gives (0.5, 1, 0), -1 gives (1, 0.5, 0), and zero stays yellow.
			float tempcolor = shoesControl.publicShoes[id].increase/2f;
			if(shoesControl.publicShoes[id].increase > 0) sp.color = new Color(1-tempcolor,1,0);
			else if(shoesControl.publicShoes[id].increase < 0) sp.color = new Color(1,1+tempcolor,0);
			else sp.color = new Color(1,1,0);
			
			//Bar2
			go = GameObject.Find(gameObject.name+"/Left/Bar2/Bar");
			PosX = 40 + (10 * shoesControl.publicShoes[id].decrease);
			go.transform.localScale = new Vector3(PosX,go.transform.localScale.y,go.transform.localScale.z);
			
			sp = go.GetComponent("UISprite") as UISprite;
			tempcolor = shoesControl.publicShoes[id].decrease/2f;
			if(shoesControl.publicShoes[id].decrease > 0) sp.color = new Color(1-tempcolor,1,0);
			else if(shoesControl.publicShoes[id].decrease < 0) sp.color = new Color(1,1+tempcolor,0);
			else sp.color = new Color(1,1,0);
			
			//Bar3
			go = GameObject.Find(gameObject.name+"/Left/Bar3/Bar");
			PosX = 40 + (10 * shoesControl.publicShoes[id].power);
			go.transform.localScale = new Vector3(PosX,go.transform.localScale.y,go.transform.localScale.z);
			
			sp = go.GetComponent("UISprite") as UISprite;
			tempcolor = shoesControl.publicShoes[id].power/2f;
			if(shoesControl.publicShoes[id].power > 0) sp.color = new Color(1-tempcolor,1,0);
			else if(shoesControl.publicShoes[id].power < 0) sp.color = new Color(1,1+tempcolor,0);
			else sp.color = new Color(1,1,0);
			
			// Cleared so the path lookups and layout run only once per request.
			initialize = false;
		}
	}
	
	public void Select(){
		// Stored ids are one-based to match the sprite numbering; any other type changes no
		// setting but still sends the re-check.
		if(type == "head")
		{
			Settings.playerHead = id + 1;
		}
		else if(type == "body")
		{
			Settings.playerBody = id + 1;
		}
		else if(type == "foot")
		{
			Settings.playerFoot = id + 1;
		}
		
		// Passes RequestChecking to this object and its ancestors; nothing here refreshes the row
		// directly.
		gameObject.SendMessageUpwards("RequestChecking");
	}
	
	public void Purchase(){
		int coins = int.Parse(PlayerStat.getValue("player","coin"));
		// With too few coins nothing changes and no message is sent; otherwise the new balance is
		// written back as a string.
		if(coins >= price)
		{
			PlayerStat.setValue("player","coin",""+(coins - price));
			
			purchased = true;
			
			gameObject.SendMessageUpwards("Purchased",shopId);
		}
	}
	
	/// <summary>
	/// val is used only in the for-sale branch, where it is compared with price to decide whether
	/// the buy button works.
	/// </summary>
	public void Checking(int val){
		GameObject btnObj = null;
		
		// Branch order sets priority: a level lock hides every group and mask, even for a selected
		// or purchased item, and tints the row background grey.
		if(levelreq > int.Parse(PlayerStat.getValue("player","level")))
		{
			lvlReq.text = "" + levelreq;
			
			levelReq.SetActiveRecursively(true);
			selectedGroup.SetActiveRecursively(false);
			shopGroup.SetActiveRecursively(false);
			normalGroup.SetActiveRecursively(false);
			normalMask.active = false;
			selectedMask.active = false;
			itemBg.spriteName = "itembg"; 
			
			TweenColor.Begin(itemBg.gameObject,0.5f,new Color(0.5f,0.5f,0.5f,1));
		}
		else if(type == "foot" && Settings.playerFoot == id+1)
		{
			levelReq.SetActiveRecursively(false);
			selectedGroup.SetActiveRecursively(true);
			shopGroup.SetActiveRecursively(false);
			normalGroup.SetActiveRecursively(false);
			
			normalMask.active = false;
			selectedMask.active = true;
			
			itemBg.spriteName = "itembg_select"; 
			
			TweenColor.Begin(itemBg.gameObject,0.5f,new Color(1,1,1));
		}
		else if(purchased == true)
		{
			levelReq.SetActiveRecursively(false);
			selectedGroup.SetActiveRecursively(false);
			shopGroup.SetActiveRecursively(false);
			normalGroup.SetActiveRecursively(true);
			
			normalMask.active = true;
			selectedMask.active = false;
			
			itemBg.spriteName = "itembg"; 
			
			TweenColor.Begin(itemBg.gameObject,0.5f,new Color(1,1,1));
		}
		else
		{
			TweenColor.Begin(itemBg.gameObject,0.5f,new Color(1,1,1));
			
			
			
			levelReq.SetActiveRecursively(false);
			selectedGroup.SetActiveRecursively(false);
			shopGroup.SetActiveRecursively(true);
			normalGroup.SetActiveRecursively(false);
			
			normalMask.active = false;
			selectedMask.active = false;
			
			itemBg.spriteName = "itembg"; 
			
			btnObj = GameObject.Find(gameObject.name + "/Right/btnBuy");
			
			// A value below the price disables the buy collider and greys the button; an equal or
			// higher value enables it.
			if(val < price)
			{
				btnObj.collider.enabled = false;
				TweenColor.Begin(btnObj,0.5f,new Color(0.5f,0.5f,0.5f,0.5f));
			}
			else
			{
				btnObj.collider.enabled = true;
				TweenColor.Begin(btnObj,0.5f,new Color(1,1,1));
			}
		}
		
		
	}
	
	
}
