/*
 * Runs one upgrade row in the shop, with the same one-time layout, Purchase and message flow as
 * the skin rows plus a description label. Checking reads the current upgrade level for this row's
 * type from gameControl and shows the row as selected when that level equals id, as owned when
 * purchased, or otherwise for sale. The buy button is enabled only when val covers the price and
 * the current level is at least id - 1.
 */
using UnityEngine;

[System.Serializable]
public class updatesItemFunctions : MonoBehaviour {
	
	public GameObject shopGroup;
	public GameObject selectedGroup;
	public GameObject normalMask;
	public GameObject selectedMask;
	public UISprite itemBg;
	
	// shopitematributes
	public string type;
	/// <summary>
	/// Compared directly with the upgrade level in Checking and appended unpadded to type for the
	/// icon name.
	/// </summary>
	public int id;
	public string shopId;
	public string label;
	public int price;
	public bool purchased;
	/// <summary>
	/// Shown in the Left/Description child during layout.
	/// </summary>
	public string description;
	
	// call
	public bool initialize;
	
	////// #start

		public void Start() {

		}

	////// #update
		
		public void Update() {
			if (initialize) {
				// Fallback width when the ratio is neither 3:2 nor 16:9.
				int screenWidth = 854;
				GameObject tmpObject;
				UISprite tmpIcon;
				UILabel tmpLabel;
				Vector3 tmpPosition;
				// 3:2 screen ratio
				if (gameControl.aspectRatio == "3:2") screenWidth = 960;
				// 16:9 screen ratio
				else if (gameControl.aspectRatio == "16:9") screenWidth = 1136;

				// left
				tmpObject = GameObject.Find(gameObject.name+"/Left");
				// The left group sits 20 units in from the left edge, x -407 with the fallback
				// width of 854.
				int tmpflLeft = -(screenWidth / 2 - 20);
				tmpPosition = tmpObject.transform.localPosition;
				tmpPosition.x = tmpflLeft;
				tmpObject.transform.localPosition = tmpPosition;

				// right item
				tmpObject = GameObject.Find(gameObject.name+"/Right");
				// Right and Right3 both get x = width/2 - 40, which is 387 with the fallback
				// width.
				int tmpfl = (screenWidth / 2 - 40);
				tmpPosition = tmpObject.transform.localPosition;
				tmpPosition.x = tmpfl;
				tmpObject.transform.localPosition = tmpPosition;

				// right selected
				tmpObject = GameObject.Find(gameObject.name+"/Right3");
				tmpfl = (screenWidth / 2 - 40);
				tmpPosition = tmpObject.transform.localPosition;
				tmpPosition.x = tmpfl;
				tmpObject.transform.localPosition = tmpPosition;

				// icon
				tmpIcon = GameObject.Find(gameObject.name+"/Left/Icon").GetComponent("UISprite") as UISprite;
				// No padding or separator: type god_time with id 2 gives god_time2.
				tmpIcon.spriteName = type + id;
				tmpIcon.MakePixelPerfect();

				// label
				tmpLabel = GameObject.Find(gameObject.name+"/Left/Label").GetComponent("UILabel") as UILabel;
				tmpLabel.text = label;

				// description
				tmpLabel = GameObject.Find(gameObject.name+"/Left/Description").GetComponent("UILabel") as UILabel;
				tmpLabel.text = description;
				
				// price
				tmpLabel = GameObject.Find(gameObject.name+"/Right/Price").GetComponent("UILabel") as UILabel;
				tmpLabel.text = Classes.PriceForm(price);

				// Cleared so the layout and child lookups run once per request.
				initialize = false;
			}
		}

	////// #Select

		public void Select() {
			// set playerskin
			if (type == "head") Settings.playerHead = id + 1;
			else if (type == "body") Settings.playerBody = id + 1;
			else if (type == "foot") Settings.playerFoot = id + 1;
			// call checking
			gameObject.SendMessageUpwards("RequestChecking");
		}

	////// #Purchase

		public void Purchase() {
			// Coins are read fresh each time; when they fall short of price nothing changes and no
			// message is sent.
			int coin = int.Parse(PlayerStat.getValue("player", "coin"));
			// purchase
			if (coin >= price) {
				// save coin value
				PlayerStat.setValue("player", "coin", "" + ( coin - price ));
				// status
				purchased = true;
				// send signal
				gameObject.SendMessageUpwards("Purchased", shopId);
			}
		}

	////// #Checking

		public void Checking(int val) {
			// refresh bgs
			int curlevel = 0;
			// A type not listed here leaves curlevel at 0.
			switch(type) {
				case "break_time":
					curlevel = gameControl.breakTimeUpdate;
					break;
				case "flash_zone":
					curlevel = gameControl.flashZoneUpdate;
					break;
				case "god_time":
					curlevel = gameControl.godTimeUpdate;
					break;
				case "magnet_time":
					curlevel = gameControl.magnetTimeUpdate;
					break;
				case "magnet_zone":
					curlevel = gameControl.magnetZoneUpdate;
					break;
			}
			// Matched against id itself, not id + 1 as the skin rows do.
			if (curlevel == id) {
				// selected status
				selectedGroup.SetActiveRecursively(true);
				shopGroup.SetActiveRecursively(false);
				normalMask.active = false;
				selectedMask.active = true;
				itemBg.spriteName = "itembg_select";
			} else if (purchased) {
				// purchased status
				selectedGroup.SetActiveRecursively(false);
				shopGroup.SetActiveRecursively(false);
				normalMask.active = true;
				selectedMask.active = false;
				itemBg.spriteName = "itembg";
			} else {
				// n purchased status
				selectedGroup.SetActiveRecursively(false);
				shopGroup.SetActiveRecursively(true);
				normalMask.active = false;
				selectedMask.active = false;
				itemBg.spriteName = "itembg";
				// buy button color
				GameObject btnBuy = GameObject.Find(gameObject.name+"/Right/btnBuy");
				// Only the next level can be bought: at level 1, id 2 can be enabled but id 3
				// stays blocked because 1 < 2, whatever val is.
				if (val < price || curlevel < id - 1) {
					btnBuy.collider.enabled = false;
					TweenColor.Begin(btnBuy, 0.5f, new Color(0.5f,0.5f,0.5f,0.5f));
				} else {
					btnBuy.collider.enabled = true;
					TweenColor.Begin(btnBuy, 0.5f, new Color(1,1,1,1));
				}
			}
		}

	////// #Main

		public void Main() {

		}
}
