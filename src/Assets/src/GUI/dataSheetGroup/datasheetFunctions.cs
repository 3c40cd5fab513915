/*
 * Shows the player's level, XP, XP target, head icon and a row of stars that fills with progress
 * through the current level. Checking reads these values from PlayerStat and Settings. LateUpdate
 * snaps the panel to (0, -120) once after construction.
 */
using UnityEngine;

public class datasheetFunctions : MonoBehaviour {
	
	public UISprite headIcon;
	public UILabel lvlLabel;
	public UILabel xpLabel;
	public UILabel xplimitLabel;
	public GameObject[] stars;
	
	private bool initialize;
	
	// Use this for initialization

	public datasheetFunctions()
	{
		initialize = true;
	}
	
	public void Start () {
	}
	
	// Update is called once per frame
	public void LateUpdate () {
		if(initialize)
		{
			int PosX = 0;
			transform.localPosition = 
			new Vector3(PosX,transform.localPosition.y,transform.localPosition.z);
			
			int PosY = -120;
			transform.localPosition = new Vector3(transform.localPosition.x,PosY,transform.localPosition.z);
			
			initialize = false;
		}
	}
	
	public void Checking()
	{
		int xp = int.Parse(PlayerStat.getValue("player","xp"));
		int nextlevel = int.Parse(PlayerStat.getValue("player","nextlevel"));
		int levelstart = int.Parse(PlayerStat.getValue("player","levelstart"));
		
		
		// At most 85 percent of the stars can fill, rounded down: 10 stars gives 8, so xp 150
		// between 100 and 200 yields 4.0, and the three stars whose i+1 is below that light up.
		float starStep = ((xp-levelstart) * (stars.Length * 85/100))/(float)(nextlevel-levelstart); 
		
		for(int i = 0;i < stars.Length;i++)
		{
			if(i+1 < starStep){
				stars[i].active = true;
			}else{
				stars[i].active = false;
			}
		}
		
		xpLabel.text = "" + xp.ToString();
		lvlLabel.text = PlayerStat.getValue("player","level");
		xplimitLabel.text = "/ " + nextlevel.ToString();
		// Head numbers are padded to two digits, so 4 gives head_04 and 12 gives head_12.
		headIcon.spriteName = "head_" + ((Settings.playerHead >= 10) ? Settings.playerHead.ToString() : ("0"+Settings.playerHead) );
	}
}
