/*
 * Builds the outfit shop list and persists which outfits are bought, along with the selected head
 * and body. Awake derives each item's shopId. Start restores saved state from the "Outfits" data
 * by matching those keys, then spawns one list row per outfit and copies its fields into the row.
 * The first LateUpdate pins the edge widgets to the screen width and hides the menu. Save writes
 * the same state on disable, pause or quit, or when requestSave is set.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class OutfitMenuControl : MonoBehaviour
{
	private bool initialize;

	[NonSerialized]
	public static bool requestSave;

	[NonSerialized]
	public static OutfitItemClass[] publicOutfits;

	public GameObject mainCam;

	public GameObject itemPrefab;

	public GameObject listRoot;

	public OutfitItemClass[] outfits;

	public GameObject parent;

	public virtual void Awake()
	{
		int index = 0;
		OutfitItemClass[] items = outfits;
		while (index < items.Length)
		{
			// Keys take the form type_id, so type x with id 3 gives x_3. Awake runs before Start,
			// so these keys exist when saved entries are matched against them.
			items[index].shopId = items[index].type + "_" + items[index].id;
			index++;
		}
	}

	public virtual void Start()
	{
		int i = 0;
		string data = Settings.loadedData.GetData("Outfits");
		if (data != string.Empty)
		{
			string[] entries = data.Split("|"[0]);
			if (entries[0] == Settings.ApplicationName)
			{
				int j;
				// Saved text always ends with "|", so the final split entry is empty. Starting at
				// 1 skips the application name, and stopping one short skips that empty tail.
				for (j = 1; j < entries.Length - 1; j++)
				{
					string[] pair = entries[j].Split("="[0]);
					if (pair[0] == "SelectedHead")
					{
						Settings.playerHead = UnityBuiltins.parseInt(pair[1]);
					}
					else if (pair[0] == "SelectedBody")
					{
						Settings.playerBody = UnityBuiltins.parseInt(pair[1]);
					}
					else if (pair[1] == "true")
					{
						setValue(pair[0], true);
					}
				}
			}
		}
		publicOutfits = outfits;
		GameObject gameObject = null;
		skinItemFunctions itemFunctions = null;
		for (i = 0; i < outfits.Length; i++)
		{
			gameObject = NGUITools.AddChild(listRoot, itemPrefab);
			gameObject.name = "Item - " + outfits[i].name;
			itemFunctions = (gameObject.GetComponent("skinItemFunctions") as skinItemFunctions);
			itemFunctions.type = outfits[i].type;
			itemFunctions.id = outfits[i].id;
			itemFunctions.shopId = outfits[i].shopId;
			itemFunctions.label = outfits[i].name;
			itemFunctions.price = outfits[i].price;
			itemFunctions.purchased = outfits[i].purchased;
			itemFunctions.initialize = true;
		}
		initialize = true;
		((UIGrid)listRoot.GetComponent("UIGrid")).Reposition();
	}

	public virtual void LateUpdate()
	{
		if (initialize)
		{
			int screenWidth = 854;
			GameObject gameObject = null;
			if (gameControl.aspectRatio == "3:2")
			{
				screenWidth = 960;
			}
			else if (gameControl.aspectRatio == "16:9")
			{
				screenWidth = 1136;
			}
			gameObject = GameObject.Find(this.gameObject.name + "/btnBack");
			// For 16:9, 1136 / 2 - 10 = 558, so the back button sits at x -558 and the coin and
			// scrollbar sit at +558.
			int backX = -1 * (screenWidth / 2 - 10);
			Vector3 localPosition = gameObject.transform.localPosition;
			localPosition.x = backX;
			gameObject.transform.localPosition = localPosition;
			gameObject = GameObject.Find(this.gameObject.name + "/Coin");
			int coinX = screenWidth / 2 - 10;
			localPosition = gameObject.transform.localPosition;
			localPosition.x = coinX;
			gameObject.transform.localPosition = localPosition;
			gameObject = GameObject.Find(this.gameObject.name + "/Scrollbar");
			int scrollbarX = screenWidth / 2 - 10;
			localPosition = gameObject.transform.localPosition;
			localPosition.x = scrollbarX;
			gameObject.transform.localPosition = localPosition;
			initialize = false;
			// The menu is built while active and hidden only after layout; hiding it also raises
			// OnDisable, which saves.
			this.gameObject.SetActiveRecursively(false);
		}
		if (requestSave)
		{
			Save();
			requestSave = false;
		}
	}

	public virtual void OnDisable()
	{
		Save();
	}

	public virtual void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			Save();
		}
	}

	public virtual void OnApplicationQuit()
	{
		Save();
	}

	public virtual void Pressed(string type)
	{
		if (type == "Back")
		{
			parent.SetActiveRecursively(true);
			int cameraX = -20;
			Vector3 position = mainCam.transform.position;
			position.x = cameraX;
			mainCam.transform.position = position;
			this.gameObject.SetActiveRecursively(false);
		}
		this.gameObject.SendMessageUpwards("PlaySound", "Button");
	}

	public virtual void Purchased(string id)
	{
		int index = 0;
		OutfitItemClass[] items = outfits;
		while (index < items.Length)
		{
			if (items[index].shopId == id)
			{
				items[index].purchased = true;
				this.gameObject.SendMessageUpwards("RequestChecking");
				break;
			}
			index++;
		}
	}

	public virtual void setValue(string id, bool newValue)
	{
		int index = 0;
		OutfitItemClass[] items = outfits;
		while (index < items.Length)
		{
			if (items[index].shopId == id)
			{
				items[index].purchased = newValue;
				break;
			}
			index++;
		}
	}

	public virtual void Save()
	{
		string text = Settings.ApplicationName + "|";
		text = text + ("SelectedHead=" + Settings.playerHead + "|");
		text = text + ("SelectedBody=" + Settings.playerBody + "|");
		int index = 0;
		OutfitItemClass[] items = outfits;
		while (index < items.Length)
		{
			if (items[index].purchased)
			{
				text = text + (items[index].shopId + "=true|");
			}
			index++;
		}
		SaveLoadData.SaveDataToFile(Settings.ApplicationDir, "shopoutfits.dat", text);
	}

	public virtual void Main()
	{
	}
}
