/*
 * Keeps the coin label current: each enable after the first broadcasts Checking with the stored
 * coin count to this object and its children.
 */
using UnityEngine;


public class coinRefreshMenuFunction : MonoBehaviour {
	
	private UILabel coinLabel;
	private bool firstRun;
	
	public coinRefreshMenuFunction()
	{
		firstRun = true;
	}
	
	public void OnEnable()
	{
		// The first OnEnable runs before Start assigns coinLabel, so it is skipped.
		if(firstRun)
		{
			firstRun = false;
		}
		else
		{
			BroadcastMessage("Checking",int.Parse(PlayerStat.getValue("player","coin")));
		}	
	}
	
	public void Start () {
		coinLabel = GameObject.Find(gameObject.name + "/Coin/Text").GetComponent("UILabel") as UILabel;
	}
	
	public void Checking(int val)
	{
		coinLabel.text = Classes.PriceForm(val);
	}
	
}
