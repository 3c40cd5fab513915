/*
 * Keeps purchase counts for items of a static item list shared by all callers, matched by shopId
 * among entries that are not packs. Start loads counts from saved text of the form name|id=count|,
 * and Save writes them back when the component is disabled, the app pauses or it quits.
 */
using UnityEngine; 

[System.Serializable]
public class MoreChance : MonoBehaviour {

	public MoreChanceItemClass[] g;
	
	public static MoreChanceItemClass[] itemlist;

	public void Start() {
		// g refers to the same array as the static list, so the inspector field and the static
		// calls share one set of data.
		g = itemlist;

		int i = 0;
		string loadData = Settings.loadedData.GetData("MoreChance");
		if(loadData != "") {
			string[] tLoadArr = loadData.Split('|');
			if(tLoadArr[0] == Settings.ApplicationName) {
				// Skips the application name and the empty piece after the trailing '|'.
				for(i = 1; i < tLoadArr.Length - 1; i++) {
					string[] tSubLoadArr = tLoadArr[i].Split('=');
					setValue(tSubLoadArr[0], int.Parse(tSubLoadArr[1]));
				}
			}
		}
	}

	public void OnDisable() {
		Save();
	}

	public void OnApplicationPause(bool pause) {
		if(pause) Save();
	}

	public void OnApplicationQuit() {
		Save();
	}

	////
	public static int getValue(string id) {
		int tRETURN = 0;
		for(int i = 0; i < itemlist.Length; i++)
			if(itemlist[i].shopId == id && !itemlist[i].pack) {
				tRETURN = itemlist[i].purchased;
				// Moving i past the end stops at the first match; with no match the result stays
				// 0.
				i = itemlist.Length;
			}
		return tRETURN;
	}

	public static void setValue(string id, int newValue) {
		for(int i = 0; i < itemlist.Length; i++)
			if(itemlist[i].shopId == id && !itemlist[i].pack) {
				itemlist[i].purchased = newValue;
				i = itemlist.Length;
			}
	}

	public static void increaseValue(string id) {
		for(int i = 0; i < itemlist.Length; i++)
			if(itemlist[i].shopId == id && !itemlist[i].pack) {
				itemlist[i].purchased = itemlist[i].purchased + 1;
				i = itemlist.Length;
			}
	}

	public static void decreaseValue(string id) {
		for(int i = 0; i < itemlist.Length; i++)
			if(itemlist[i].shopId == id && !itemlist[i].pack) {
				itemlist[i].purchased = itemlist[i].purchased - 1;
				i = itemlist.Length;
			}
	}

	public void Save() {
		string saveContent = Settings.ApplicationName+"|";
		// Packs and zero counts are left out, so on load those items keep whatever count the list
		// already holds.
		for(int i = 0; i < itemlist.Length; i++) 
			if(!itemlist[i].pack)
				if(itemlist[i].purchased != 0)
					saveContent += itemlist[i].shopId+"="+itemlist[i].purchased+"|";
		SaveLoadData.SaveDataToFile(Settings.ApplicationDir, "shopmorechance.dat", saveContent);
	}

}
