/*
 * Keeps a static achievement table seeded from inspector defaults in Awake, marks entries finished
 * when Game Center reports them completed, and reports percentage progress for unfinished ones
 * from player stats; RefreshAchievements reads that static table, so Awake must run first.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AchievementsControl : MonoBehaviour {

	public AchievementsClass[] defAchievements;
	
	[System.NonSerialized]
	 public static AchievementsClass[] Achievements;

	public virtual void  Awake (){
		Achievements = defAchievements;
		}


	public virtual void  achievementsLoaded ( List<GameCenterAchievement> achievements   ){
		
		Debug.Log("achievementsLoaded");
		
		var foundid = 0;
		
		foreach (GameCenterAchievement achievement in achievements)
		{			
			if (achievement.completed) {
				// Entries are matched by gcId; the scan restarts for each completed achievement
				// and stops at the first match.
				foundid = 0;
				while (foundid < Achievements.Length) {
					if (Achievements[foundid].gcId == achievement.identifier) {
						Achievements[foundid].finish = true;
						break;
						}
					
					foundid++;
					}
				}
			}
		
		}
	
	
	public static  void  RefreshAchievements (){
		
		if (GameCenterBinding.isGameCenterAvailable()) {
			
			var itemtotal = 0;
			var percent = 0;
			
			
			 var i = 0;
			while (i < Achievements.Length) {
			
				// Finished entries are skipped, so they are not reported again.
				if (Achievements[i].finish)
					{
					i++;
					continue;
					}
				else{
				
				itemtotal = (int)UnityScript.Lang.UnityBuiltins.parseFloat(PlayerStat.getValue(Achievements[i].refDb, Achievements[i].refid));
				
				if (itemtotal >= Achievements[i].targetValue) {
					
					Achievements[i].finish = true;
					
					percent = 100;
					}
				else{						
					// Multiplying before the integer division keeps precision: 3 of 8 gives 300 /
					// 8 = 37.
					percent =100 * itemtotal / Achievements[i].targetValue;		
					}
				
				GameCenterBinding.reportAchievement(Achievements[i].gcId, percent);
				
				}				
				i++;
				}
			}
		}
	
	public virtual void  Main (){
		
		
		}
	
	}
