/*
 * Shows the stored best distance, hiding the label when that distance is zero, and refreshes it
 * when Game Center score results arrive. The score handler is subscribed only while the panel is
 * enabled, and the label is refreshed 0.2 seconds after each enable or update.
 */
using UnityEngine;
using System.Collections.Generic;

public class BestDistancePanel : MonoBehaviour {
	public UILabel BestDistLabel;
	public virtual void OnEnable (){
		Invoke("Check", 0.2f);
		GameCenterManager.scoresForPlayerIdLoaded += scoresForPlayerIdLoaded;
	}
	
	public virtual void OnDisable (){
		GameCenterManager.scoresForPlayerIdLoaded -= scoresForPlayerIdLoaded;
	}
	
	public virtual void Check (){
		int dist = UnityScript.Lang.UnityBuiltins.parseInt(PlayerStat.getValue("best", "dist"));
		if(dist != 0){
			BestDistLabel.gameObject.active = true;
			BestDistLabel.text = dist.ToString();
		}
		else
			BestDistLabel.gameObject.active = false;
	}
	
	public virtual void scoresForPlayerIdLoaded (List<GameCenterScore> scores){
		// Only the first returned score is kept, and it overwrites the stored best.
		PlayerStat.setValue("best", "dist", scores[0].value.ToString());
		Invoke("Check", 0.2f);
	}
}
