/*
 * Lays out a scrolling statistics screen and handles resetting the stored statistics. Each
 * StatListClass entry gives a section title and the PlayerStat.StatsDb table to list. Start stacks
 * a header, one row per table entry and a footer downward from y -200, then places the reset
 * button and sizes the drag area to the total height. LateUpdate does the one-time edge layout and
 * refreshes children after a reset. Pressed drives the reset confirmation popup.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StatListClass
{
	public int id;

	public string text;
}

[Serializable]
public class StatsMenuControl : MonoBehaviour
{
	private bool initialize;

	public GameObject mainCam;

	public GameObject headerPrefab;

	public GameObject itemPrefab;

	public GameObject bottomPrefab;

	public GameObject listRoot;

	/// <summary>
	/// Vertical space in local units taken by a header, a data row and a footer; the constructor
	/// sets these to 30, 36 and 50.
	/// </summary>
	public int headerHeight;

	public int itemHeight;

	public int bottomHeight;

	public StatListClass[] itemList;

	public GameObject dragHelper;

	public GameObject resetBtn;

	public GameObject popupObj;

	public StatsMenuControl()
	{
		headerHeight = 30;
		itemHeight = 36;
		bottomHeight = 50;
	}

	public virtual void Awake()
	{
	}

	public virtual void OnEnable()
	{
		// The confirmation popup starts hidden each time the screen is enabled.
		popupObj.SetActiveRecursively(false);
	}

	public virtual void Start()
	{
		int posY = -200;
		GameObject gameObject = null;
		UILabel titleLabel = null;
		statItemFunctions itemFunctions = null;
		int tableIndex = 0;
		bool average = false;
		for (int j = 0; j < itemList.Length; j++)
		{
			gameObject = NGUITools.AddChild(listRoot, headerPrefab);
			gameObject.name = "Header - " + j;
			Vector3 localPosition = gameObject.transform.localPosition;
			localPosition.y = posY;
			gameObject.transform.localPosition = localPosition;
			titleLabel = (GameObject.Find(gameObject.name + "/Title").GetComponent(typeof(UILabel)) as UILabel);
			titleLabel.text = itemList[j].text;
			posY -= headerHeight;
			// An id of -1 reads table 7 and marks its rows as averages. Any other id is used
			// directly as the table index.
			if (itemList[j].id == -1)
			{
				tableIndex = 7;
				average = true;
			}
			else
			{
				tableIndex = itemList[j].id;
				average = false;
			}
			for (int k = 0; k < PlayerStat.StatsDb[tableIndex].data.Length; k++)
			{
				gameObject = NGUITools.AddChild(listRoot, itemPrefab);
				gameObject.name = "Item - " + j + " - " + k;
				localPosition = gameObject.transform.localPosition;
				localPosition.y = posY;
				gameObject.transform.localPosition = localPosition;
				posY -= itemHeight;
				itemFunctions = (gameObject.GetComponent("statItemFunctions") as statItemFunctions);
				// Odd rows turn their background off, which gives alternating row shading.
				if (k % 2 != 0)
				{
					itemFunctions.bgActive = false;
				}
				itemFunctions.tableId = PlayerStat.StatsDb[tableIndex].id;
				itemFunctions.itemId = PlayerStat.StatsDb[tableIndex].data[k].id;
				itemFunctions.average = average;
				itemFunctions.initialize = true;
			}
			gameObject = NGUITools.AddChild(listRoot, bottomPrefab);
			gameObject.name = "Bottom - " + j;
			localPosition = gameObject.transform.localPosition;
			localPosition.y = posY;
			gameObject.transform.localPosition = localPosition;
			posY -= bottomHeight;
		}
		// For one section with three rows, the header sits at -200, the rows at -230, -266 and
		// -302 and the footer at -338, leaving posY at -388. The reset button then goes to -408,
		// and the drag helper's y scale becomes 468.
		posY -= 20;
		Vector3 resetPosition = resetBtn.transform.localPosition;
		resetPosition.x = 0;
		resetBtn.transform.localPosition = resetPosition;
		resetPosition = resetBtn.transform.localPosition;
		resetPosition.y = posY;
		resetBtn.transform.localPosition = resetPosition;
		posY -= 60;
		Vector3 dragPosition = dragHelper.transform.localPosition;
		dragPosition.x = 0;
		dragHelper.transform.localPosition = dragPosition;
		Vector3 dragScale = dragHelper.transform.localScale;
		// posY is negative here, so negating it gives a positive height that covers all the
		// content.
		dragScale.y = -1 * posY;
		dragHelper.transform.localScale = dragScale;
		initialize = true;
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
		if (PlayerStat.resetIsDone)
		{
			// Sends the current coin count as a number to this object and its children. The flag
			// is then cleared, so this runs once per reset.
			this.BroadcastMessage("Checking", UnityBuiltins.parseInt(PlayerStat.getValue("player", "coin")));
			PlayerStat.resetIsDone = false;
		}
	}

	public virtual void Pressed(string type)
	{
		if (type == "Back")
		{
			float menuX = MainMenuControl.cameraMenuPosition.x;
			Vector3 position = mainCam.transform.position;
			position.x = menuX;
			mainCam.transform.position = position;
			this.gameObject.SetActiveRecursively(false);
		}
		else if (type == "Reset")
		{
			popupObj.SetActiveRecursively(true);
		}
		else if (type == "ResetRevoke")
		{
			popupObj.SetActiveRecursively(false);
		}
		else if (type == "ResetAllowed")
		{
			// Only the confirm choice resets the database; the popup is hidden after either
			// confirm or cancel.
			PlayerStat.ResetDB();
			popupObj.SetActiveRecursively(false);
		}
		this.gameObject.SendMessageUpwards("PlaySound", "Button");
	}

	public virtual void Main()
	{
	}
}
