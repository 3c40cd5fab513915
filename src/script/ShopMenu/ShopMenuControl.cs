/*
 * Builds the purchasable item list from the shopItem array set on the component. Start calls
 * CreateList, which spawns one row per item and passes the item's fields and array index to the
 * row's shopItemFunctions. CreateList then repositions the grid and raises
 * MenuControl.ShopMenuIsDone. The first LateUpdate pins the back button, coin and scrollbar to the
 * screen edges and hides the menu.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopMenuControl : MonoBehaviour
{
	private bool initialize;

	[NonSerialized]
	public static bool requestSave;

	[NonSerialized]
	public static ShopItemClass[] publicshopItem;

	public GameObject mainCam;

	public GameObject itemPrefab;

	public GameObject listRoot;

	public ShopItemClass[] shopItem;

	public GameObject parent;

	public virtual void Start()
	{
		CreateList();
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
			// With the default 854 width this gives -417 for the back button and +417 for the coin
			// and scrollbar.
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
			this.gameObject.SetActiveRecursively(false);
		}
	}

	public virtual void CreateList()
	{
		Debug.Log("Lista keszitese!");
		// Shares the same array reference, so other code reads the exact items this list was built
		// from.
		publicshopItem = shopItem;
		GameObject gameObject = null;
		shopItemFunctions itemFunctions = null;
		for (int i = 0; i < shopItem.Length; i++)
		{
			gameObject = NGUITools.AddChild(listRoot, itemPrefab);
			gameObject.name = "Item - " + shopItem[i].Name;
			itemFunctions = (gameObject.GetComponent("shopItemFunctions") as shopItemFunctions);
			itemFunctions.Name = shopItem[i].Name;
			itemFunctions.type = shopItem[i].type;
			itemFunctions.value = shopItem[i].value;
			itemFunctions.price = shopItem[i].price;
			itemFunctions.icon = shopItem[i].icon;
			itemFunctions.appstoreId = shopItem[i].appstoreId;
			// Each row receives its index into shopItem, which is also its index in
			// publicshopItem.
			itemFunctions.arrayId = i;
			itemFunctions.initialize = true;
		}
		initialize = true;
		((UIGrid)listRoot.GetComponent("UIGrid")).Reposition();
		MenuControl.ShopMenuIsDone = true;
	}

	public virtual void Pressed(string type)
	{
		if (type == "Back")
		{
			// Back re-shows the parent menu, moves the camera to a fixed x of -20 and hides this
			// menu. Every press plays the button sound.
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
	}

	public virtual void Main()
	{
	}
}
