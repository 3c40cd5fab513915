/*
 * Loads obstacle group text assets from Resources into the shared groupList: one entry per
 * obstacle kind, each with easy, medium and hard string arrays. Each of nine index files lists
 * further asset names, one per line, and the text of each named asset is stored at that line's
 * index. Settings.grouplist is set to 1 on the first Update after loading.
 */
using UnityEngine;

[System.Serializable]
public class grouplistControl : MonoBehaviour {
	
	[System.NonSerialized]
	public static groupListClass[] groupList = new groupListClass[3];
	public groupListClass[] privateGroupList = new groupListClass[3];
	
	private bool loadingIsDone = false;
	
	public void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	
	public void Start () {
		
		// The static and inspector fields now share one array, so entries filled below appear
		// through both.
		groupList = privateGroupList;
		int i = 0;
		int k = 0;
		TextAsset load = null;
		TextAsset loadRead = null;
		string subfolder = string.Empty;
		string[] list = null;
		
		for (i = 0; i < 3; i++) { // WHICH OBSTACLE SELECTED: NORMAL - ROCKETER - DESZIKA
			
			if (i == 2) {
				subfolder = "_deszkas";
			} else if (i == 1) {
				subfolder = "_rocketeer";
			} else {
				subfolder = string.Empty;
			}
			
			for (k = 0; k < 3; k++) {
				
				// For example, with i = 1 and k = 0 the path is Grouplist/list_rocketeer_1.
				load = Resources.Load("Grouplist/list" + subfolder + "_" + (k + 1), typeof(TextAsset)) as TextAsset;
				
				list = load.text.Split("\n"[0]);
								
				switch (k) {
					case 0: {
						groupList[i].assetEasy = new string[list.Length];
						break;
					} case 1: {
						groupList[i].assetMedium = new string[list.Length];
						break;
					} case 2: {
						groupList[i].assetHard = new string[list.Length];
						break;
					}
				}
				
				for (int j = 0; j < list.Length; j++) {
					
					// A blank line, such as one left by a trailing newline, is still counted in
					// the array length, so its slot stays null.
					if (list[j] == string.Empty) { continue; }
					
					loadRead = Resources.Load("Grouplist/" + list[j], typeof(TextAsset)) as TextAsset;
					
					switch (k) {
						case 0: {
							groupList[i].assetEasy[j] = loadRead.text;
							break;
						} case 1: {
							groupList[i].assetMedium[j] = loadRead.text;
							break;
						} case 2: {
							groupList[i].assetHard[j] = loadRead.text;
							break;
						}
					}
				}
				
			}
		}
		loadingIsDone = true;
	}
	
	public void Update () {
		if (loadingIsDone) {
			Settings.grouplist = 1;
			loadingIsDone = false;
		}
	}
}
