/*
 * Drives one row of the extra-chance shop. Setting initialize makes the next Update lay out the
 * Left, Right and Right3 groups for the screen width, show the icon named by shopId, toggle the
 * pack badge and write the label and price. Purchase spends coins from the player stat and reports
 * the item upwards. Checking is given a coin amount; it restyles the row from the MoreChance count
 * and enables the buy button only when that amount covers the price.
 */
using UnityEngine;

public class morechanceItemFunctions : MonoBehaviour {
	
	public GameObject shopGroup;
	public GameObject selectedGroup;
	
	public GameObject normalMask;
	public GameObject selectedMask;
	
	private UILabel labelSprite;
	
	public UISprite itemBg;
	
	public GameObject packIcon;
	
	public bool pack;
	public string shopId;
	
	public string label;
	public int price;
	
	public bool initialize = false;

	
	
	// Update is called once per frame
	public void Update () {
		if(initialize){
			
			int screenSetter = 854;
			if(gameControl.aspectRatio == "3:2") screenSetter = 960;
			else if(gameControl.aspectRatio == "16:9") screenSetter = 1136;
			
			GameObject go = null;
				
			go = GameObject.Find(gameObject.name+"/Left");
			go.transform.localPosition = new Vector3(-1*(screenSetter/2-20),go.transform.localPosition.y,go.transform.localPosition.z);
			go = GameObject.Find(gameObject.name+"/Right");
			go.transform.localPosition = new Vector3(screenSetter/2-40,go.transform.localPosition.y,go.transform.localPosition.z);
			go = GameObject.Find(gameObject.name+"/Right3");
			go.transform.localPosition = new Vector3(screenSetter/2-40,go.transform.localPosition.y,go.transform.localPosition.z);
			
			UISprite sp = null;
			
			sp = GameObject.Find(gameObject.name+"/Left/Icon").GetComponent("UISprite") as UISprite;
			sp.spriteName = shopId;
			sp.MakePixelPerfect(); 
			
			go = GameObject.Find(gameObject.name+"/Left/packIcon");
			if(pack)
				go.active = true;
			else
				go.active = false;
				
			// labelSprite is only assigned here, so this pass must run before Checking writes to
			// it.
			labelSprite = GameObject.Find(gameObject.name+"/Left/Label").GetComponent("UILabel") as UILabel;
			labelSprite.text = label;
			
			UILabel priceLabel = null;
			priceLabel = GameObject.Find(gameObject.name+"/Right/Price").GetComponent("UILabel") as UILabel;
			priceLabel.text = Classes.PriceForm(price);
			
			initialize = false;
		}
	}
	
	public void Purchase(){
		int coins = int.Parse(PlayerStat.getValue("player","coin"));
		// With 150 coins and a price of 100, the stat is rewritten as "50"; with too few coins
		// nothing happens.
		if(coins >= price)
		{
			PlayerStat.setValue("player","coin",""+(coins - price));
			
			if(pack)
				gameObject.SendMessageUpwards("PurchasedPack",shopId);
			else
				gameObject.SendMessageUpwards("Purchased",shopId);
			
			PlayerStat.increaseValue("buy",shopId,(!pack) ? 1 : 5);
		}
	}
	
	public void Checking(int val){
		
		selectedGroup.SetActiveRecursively(false);
		shopGroup.SetActiveRecursively(true);
		
		GameObject btnObj = null;
		
		btnObj = GameObject.Find(gameObject.name + "/Left/packIcon");
		
		if(btnObj != null) 
			if(pack)
				btnObj.active = true;
			else
				btnObj.active = false;
		
		
	//------------Changing------------//
		
	
		if(MoreChance.getValue(shopId) != 0){
			
			int countItem = MoreChance.getValue(shopId);
			
			if(pack == false){
				normalMask.active = false;
				selectedMask.active = true;

				itemBg.spriteName = "itembg_select"; 

				labelSprite.text = label + "    x" + countItem;
			}else{
				// A pack only shows as owned once the count reaches 5. Below that, but above zero,
				// the masks, background and label keep their previous state.
				if(countItem >= 5){
					normalMask.active = false;
					selectedMask.active = true;

					itemBg.spriteName = "itembg_select"; 
	
					// The count is shown in packs, rounded up: 7 items gives 1.4, shown as x2.
					labelSprite.text = label + "    x" + (Mathf.Ceil(countItem/5f));
				}
			}
			
		}else{
			normalMask.active = false;
			selectedMask.active = false;
			
			itemBg.spriteName = "itembg"; 
			
			
			labelSprite.text = label;
		}
		
		//-----------Price-----------//
		btnObj = GameObject.Find(gameObject.name + "/Right/btnBuy");
		
		// With 90 coins and a price of 100, the button loses its collider and fades to half grey.
		if(val < price)
		{
			btnObj.collider.enabled = false;
			TweenColor.Begin(btnObj,0.5f,new Color(0.5f,0.5f,0.5f,0.5f));
		}
		else
		{
			btnObj.collider.enabled = true;
			TweenColor.Begin(btnObj,0.5f,new Color(1,1,1,1));
		}
	}
	
	
}
