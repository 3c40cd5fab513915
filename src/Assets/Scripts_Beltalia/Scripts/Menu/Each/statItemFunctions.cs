/*
 * Fills one row of a stats list: Checking copies an entry's name and value from PlayerStat into
 * two labels, or shows a per-game average instead of the value, and shows or hides the row
 * background. LateUpdate places both labels once against a screen width picked from the aspect
 * ratio whenever initialize is set.
 */
using UnityEngine;

[System.Serializable]
public class statItemFunctions : MonoBehaviour {

	public UISprite bg;
	public UILabel label;
	public UILabel val;
	
	public string tableId;
	public string itemId;
	
	public bool average;
	public bool initialize;
	
	public bool bgActive = true;
	
	private int games = 0;

	////// #start
	
		public void Start() {
			
		}
		
	////// #lateupdate
	
		public void LateUpdate() {
			if(initialize) {
				// Fallback width when the ratio is neither 3:2 nor 16:9; with 16:9 the label lands
				// at x -548 and the value at x 528.
				int screenWidth = 854;
				Vector3 tmpPosition;

				// 3:2 screen ratio
				if(gameControl.aspectRatio == "3:2") screenWidth = 960;

				// 16:9 screen ratio
				else if(gameControl.aspectRatio == "16:9") screenWidth = 1136;

				// label
				int tmpfl = -1 * (screenWidth / 2 - 20);
				tmpPosition = label.transform.localPosition;
				tmpPosition.x = tmpfl;
				label.transform.localPosition = tmpPosition;

				// value
				tmpfl = (screenWidth / 2 - 40);
				tmpPosition = val.transform.localPosition;
				tmpPosition.x = tmpfl;
				val.transform.localPosition = tmpPosition;
				
				// Cleared so the placement runs once per request.
				initialize = false;
			}
		}

	////// #Checking
	
		public void Checking() {
			string[] tData = PlayerStat.getData(tableId, itemId );
			
			// average
			if(average) {
				games = int.Parse(PlayerStat.getValue("sum", "game"));
				
				// Integer division of the sum table's entry for itemId by the game count, so 25
				// over 10 shows 2; zero games shows 0 rather than dividing.
				if(games != 0)  val.text = "" + (int.Parse(PlayerStat.getValue("sum", itemId)) / games);
				else val.text = "0";
				
			} else  val.text = tData[1];

			// labal
			label.text = tData[0];
			
			// bgActive
			bg.gameObject.active = bgActive;
		}
		
	////// #Main
	
		public void Main() {
			
		}

}
