/*
 * Runs one skin row in the shop: when initialize is set, Update lays out the row's children for
 * the current aspect ratio and fills in icon, label and price once. Select stores this skin as the
 * player's head, body or foot, Purchase spends coins through PlayerStat, and both send a message
 * up the hierarchy. Checking puts the row into one of three states, selected, owned or for sale,
 * and greys out the buy button when val is below the price.
 */
using UnityEngine;

[System.Serializable]
public class skinItemFunctions : MonoBehaviour {
	
	public GameObject shopGroup;
	public GameObject normalGroup;
	public GameObject selectedGroup;
	public GameObject normalMask;
	public GameObject selectedMask;
	public UISprite itemBg;
	
	// shopitematributes
	public string type;
	/// <summary>
	/// Zero-based index; the player settings and the icon name both use id + 1.
	/// </summary>
	public int id;
	public string shopId;
	public string label;
	public int price;
	/// <summary>
	/// Set to true by Purchase in this class; Checking reads it to show the owned state.
	/// </summary>
	public bool purchased;
	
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
				// Children are found by path from this object's name; the left group sits 20 units
				// in from the left edge, x -460 for the 3:2 width of 960.
				int tmpflLeft = -(screenWidth / 2 - 20);
				tmpPosition = tmpObject.transform.localPosition;
				tmpPosition.x = tmpflLeft;
				tmpObject.transform.localPosition = tmpPosition;

				// right item
				tmpObject = GameObject.Find(gameObject.name+"/Right");
				// Right, Right2 and Right3 all get x = width/2 - 40, which is 440 for 3:2.
				int tmpfl = (screenWidth / 2 - 40);
				tmpPosition = tmpObject.transform.localPosition;
				tmpPosition.x = tmpfl;
				tmpObject.transform.localPosition = tmpPosition;

				// right purchased
				tmpObject = GameObject.Find(gameObject.name+"/Right2");
				tmpfl = (screenWidth / 2 - 40);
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
				// Ids below 9 get a leading zero, so id 0 gives head_01 for a head skin and id 9
				// gives head_10.
				tmpIcon.spriteName = type+"_"+((id < 9)? "0" : "")+(id + 1);
				tmpIcon.MakePixelPerfect();

				// label
				tmpLabel = GameObject.Find(gameObject.name+"/Left/Label").GetComponent("UILabel") as UILabel;
				tmpLabel.text = label;
				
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
			if ((type == "head" && Settings.playerHead == id + 1) ||
				(type == "body" && Settings.playerBody == id + 1) ||
				(type == "foot" && Settings.playerFoot == id + 1)) {
				// selected status
				selectedGroup.SetActiveRecursively(true);
				// The selected check comes first, so a row matching the current head, body or foot
				// setting shows as selected whether or not purchased is set.
				shopGroup.SetActiveRecursively(false);
				normalGroup.SetActiveRecursively(false);
				normalMask.active = false;
				selectedMask.active = true;
				itemBg.spriteName = "itembg_select";
			} else if (purchased) {
				// purchased status
				selectedGroup.SetActiveRecursively(false);
				shopGroup.SetActiveRecursively(false);
				normalGroup.SetActiveRecursively(true);
				normalMask.active = true;
				selectedMask.active = false;
				itemBg.spriteName = "itembg";
			} else {
				// n purchased status
				selectedGroup.SetActiveRecursively(false);
				shopGroup.SetActiveRecursively(true);
				normalGroup.SetActiveRecursively(false);
				normalMask.active = false;
				selectedMask.active = false;
				itemBg.spriteName = "itembg";
				// buy button color
				GameObject btnBuy = GameObject.Find(gameObject.name+"/Right/btnBuy");
				// Below price the button stops taking clicks through its collider and fades to
				// half-transparent grey over 0.5 seconds; otherwise it is re-enabled and tweened
				// to full white.
				if (val < price) {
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
