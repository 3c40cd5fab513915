/*
 * Spawns the entries of text-defined obstacle groups as the run distance passes each entry's
 * trigger point. A group is a string of lines, and each line splits on semicolons into a distance
 * field, a kind and kind-specific fields. When the static createGroup flag is set, Update selects
 * a group, in order in developer mode and at random by difficulty otherwise. It fires the current
 * line once gameControl.gameModes[playMode].distance reaches nextDistance while
 * gameControl.objectCreated is false. Restart, a play-mode change, player death and the end of the
 * group each clear the selection.
 */
using UnityEngine;

[System.Serializable]
class developerClass{
	public	int	actualFileId;
	public	int	actualDifficult; //0 easy 1 Medium 2 Hard
	public	developerClass (int file, int difficult){
		actualFileId = file;
		actualDifficult = difficult;
	}
}
[System.Serializable]
public class obstaclegroupControl : MonoBehaviour {
	
	public GameObject	helperGUI;
	public static 	bool	createGroup;
	public static	bool	restart;
	private	int[]	difDist = new int[2];
	
	/// <summary>
	/// The absolute distance at which the current line fires, built by adding the line's offset to
	/// the distance at the moment the previous line was read.
	/// </summary>
	private	float	nextDistance;
	private	int		actualLineId;
	private	bool	assetIsSelected;
	private	int		selectedAsset;
	
	private	int		playMode = 0;
	
	
	private	string[]	@params;
	private	string[]	lines;
	private	string[]	ids;
	private	int itemId;
	private	float posY;
	private	float posYdif;
	
	private	float coinTimeShift;
	/// <summary>
	/// A coinCreatedTime of 0 means no coin run is in progress, and the next coin line starts a new
	/// one.
	/// </summary>
	private	float coinCreatedTime;
	private	int	coinRow;
	
	int		rand;
	/// <summary>
	/// Holds one sequential file position per play mode for developer mode; Main fills it.
	/// </summary>
	developerClass[]	developerProfile =	new developerClass[3];
	
	
	public	virtual void  Update (){
		// Only one of these branches runs per frame, and spawning happens only in the last one.
		if ((Settings.developerMode) && (Input.GetKeyUp("n"))){
			createGroup = false;
			assetIsSelected = false;
			developerProfile[playMode].actualFileId++;
		} else	if (restart){
			createGroup = false;
			assetIsSelected = false;
			playMode = 0;
			restart = false;
		}else	if (playMode != playerControl.playMode){
			assetIsSelected = false;
			playMode = playerControl.playMode;
			createGroup = false;
		}else		if (createGroup){
			if (!assetIsSelected){
				
			actualLineId = 0;
				
//Load this profile
				if (Settings.developerMode){
					// Developer mode walks the easy, then medium, then hard files, moving to the
					// next difficulty at file 0 when the id passes the end of a list and wrapping
					// from hard back to easy. Example: with 3 easy files, id 3 at easy switches to
					// medium id 0, and medium[0] loads in the same pass because the checks run in
					// sequence.
					if (developerProfile[playMode].actualDifficult == 0){
						if (developerProfile[playMode].actualFileId >= grouplistControl.groupList[playMode].assetEasy.Length){
							developerProfile[playMode].actualDifficult++;
							developerProfile[playMode].actualFileId = 0;
						}else	lines = grouplistControl.groupList[playMode].assetEasy[developerProfile[playMode].actualFileId].Split("\n"[0]);
					}
					if (developerProfile[playMode].actualDifficult == 1){
						if (developerProfile[playMode].actualFileId >= grouplistControl.groupList[playMode].assetMedium.Length){
							developerProfile[playMode].actualDifficult++;
							developerProfile[playMode].actualFileId = 0;
						}else	lines = grouplistControl.groupList[playMode].assetMedium[developerProfile[playMode].actualFileId].Split("\n"[0]);
					}
					if (developerProfile[playMode].actualDifficult == 2){
						if (developerProfile[playMode].actualFileId >= grouplistControl.groupList[playMode].assetHard.Length){
							developerProfile[playMode].actualDifficult = 0;
							developerProfile[playMode].actualFileId = 0;
						}else	lines = grouplistControl.groupList[playMode].assetHard[developerProfile[playMode].actualFileId].Split("\n"[0]);
					}
				}else{
//Load a random profile
					if (grouplistControl.groupList == null) Debug.LogError("Nincs grouplist!");
					if (grouplistControl.groupList[playMode] == null) Debug.LogError("Nincs groupList[playMode]! playMode:" + playMode);
					if (grouplistControl.groupList[playMode].assetMedium == null) Debug.LogError("Nincs groupList[playMode].assetMedium!");
					if (grouplistControl.groupList[playMode].assetEasy == null) Debug.LogError("Nincs groupList[playMode].assetEasy!");
										
					if (gameControl.gameModes[playMode].getDifficult() == 0){
						// While either of the first two tutorial flags is non-zero, the first easy
						// group is always used.
						if ((Settings.tutorials[0] != 0) || (Settings.tutorials[1] != 0)) rand = 0;else	rand = Random.Range(0,grouplistControl.groupList[playMode].assetEasy.Length);
						lines = grouplistControl.groupList[playMode].assetEasy[rand].Split("\n"[0]);	
					}else if (gameControl.gameModes[playMode].getDifficult() == 1){
						if (grouplistControl.groupList == null) Debug.LogError("Nincs grouplist!");
						if (grouplistControl.groupList[playMode] == null) Debug.LogError("Nincs groupList[playMode]!");
						if (grouplistControl.groupList[playMode].assetMedium == null) Debug.LogError("Nincs groupList[playMode].assetMedium!");							
						rand = Random.Range(0,grouplistControl.groupList[playMode].assetMedium.Length);
						lines = grouplistControl.groupList[playMode].assetMedium[rand].Split("\n"[0]);
					}else{
						rand = Random.Range(0,grouplistControl.groupList[playMode].assetHard.Length);
						lines = grouplistControl.groupList[playMode].assetHard[rand].Split("\n"[0]);		
					}
					//Load a random profile end
				}
				
//Load this profile end				
			
				if (lines.Length != 0){
					@params = lines[actualLineId].Split(";"[0]);
					ids = @params[0].Split("-"[0]);					
					// The distance field is either a float offset or an integer range a-b. Integer
					// Random.Range excludes its upper bound, hence the +1. Example: 5-8 adds 5, 6,
					// 7 or 8 to the current distance.
					if (ids.Length > 1) nextDistance = gameControl.gameModes[playMode].distance+Random.Range(parseInt(ids[0]), parseInt(ids[1])+1); else nextDistance = gameControl.gameModes[playMode].distance+parseFloat(@params[0]);

					assetIsSelected = true;
				}else{
					assetIsSelected = false;
					createGroup = false;					
				}
				
			}
			
			if (playerControl.playerDeath){
				createGroup = false;
				assetIsSelected = false;
				
			}else if ((!gameControl.objectCreated) && (gameControl.gameModes[playMode].distance >= nextDistance)){
				if (@params[1] == "obstacle"){
				}else if (@params[1] == "obstacledown"){
					// Item fields can take these forms: a-b picks an inclusive integer, a comma
					// list picks one entry, * gives 0 (which obstacleControl turns into a random
					// pick), and anything else is parsed as a single id. Example: 2,5,9 yields 2,
					// 5 or 9.
					ids = @params[2].Split("-"[0]);
					if (ids.Length > 1) itemId = Random.Range(parseInt(ids[0]), parseInt(ids[1])+1); else {
						ids = @params[2].Split(","[0]);
						if (ids.Length > 1) itemId = parseInt(ids[Random.Range(0,ids.Length)]); else if (ids[0]=="*") itemId = 0; else itemId = parseInt(ids[0]);
					}
					obstacleControl.CreateObstacleDown(itemId);
				}else if (@params[1] == "decals_ground"){
					ids = @params[2].Split("-"[0]);
					if (ids.Length > 1) itemId = Random.Range(parseInt(ids[0]), parseInt(ids[1])+1); else {
						ids = @params[2].Split(","[0]);
						if (ids.Length > 1) itemId = parseInt(ids[Random.Range(0,ids.Length)]); else if (ids[0]=="*") itemId = 0; else itemId = parseInt(ids[0]);
					}
					decalsControl.CreateDecalDown(itemId);
				}else if (@params[1] == "decals_ceil"){
					ids = @params[2].Split("-"[0]);
					if (ids.Length > 1) itemId = Random.Range(parseInt(ids[0]), parseInt(ids[1])+1); else {
						ids = @params[2].Split(","[0]);
						if (ids.Length > 1) itemId = parseInt(ids[Random.Range(0,ids.Length)]); else if (ids[0]=="*") itemId = 0;else itemId = parseInt(ids[0]);
					}
					decalsControl.CreateDecalUp(itemId);
				}else if (@params[1] == "obstacleup"){
					ids = @params[2].Split("-"[0]);
					if (ids.Length > 1) itemId = Random.Range(parseInt(ids[0]), parseInt(ids[1])+1); else {
						ids = @params[2].Split(","[0]);
						if (ids.Length > 1) itemId = parseInt(ids[Random.Range(0,ids.Length)]); else if (ids[0]=="*") itemId = 0; else itemId = parseInt(ids[0]);
					}
					obstacleControl.CreateObstacleUp(itemId);
				}else if (@params[1] == "coin"){
					// Consecutive coin lines whose distance field is 0 or less are spawned
					// together this frame as one column. A positive distance, another kind, a
					// short line or the end of the group ends the column.
					bool lineStopped = false;
					if (coinCreatedTime == 0){
						coinTimeShift =0;
						coinCreatedTime = Time.time;
						coinRow = 0;
					}else{
						// Each later column shifts by coinRow tenths minus the time since the run
						// began, raised by 1.5 until it is non-negative. Example: coinRow 3 at 0.5
						// s gives -0.2, then 1.3.
						coinTimeShift = coinRow*0.1f-(Time.time - coinCreatedTime);
						while (coinTimeShift < 0) coinTimeShift+=1.5f;
					}
					coinRow++;
					
					while (!lineStopped){
						itemId = parseInt(@params[2]);					
						posY = parseFloat(@params[3]);
						coinControl.Create(posY, itemId, coinTimeShift);
						actualLineId++;
						if (actualLineId < lines.Length){
							@params = lines[actualLineId].Split(";"[0]);
							if (@params.Length >1 ){
								if (@params[1] != "coin"){
									lineStopped = true;							
									coinCreatedTime = 0;
								}else{
									if (parseFloat(@params[0]) > 0)	lineStopped = true;
								}
							}else{
								lineStopped = true;
								coinCreatedTime = 0;
							}
						}else{
							lineStopped = true;
							coinCreatedTime = 0;
						}
					}
					// Steps back one line so that the shared advance loop below lands on the first
					// line the column did not consume.
					actualLineId--;
				}else	if (@params[1] == "items"){
					
				}else	if (@params[1] == "powerup"){
					ids = @params[2].Split("-"[0]);
					if (ids.Length > 1) itemId = Random.Range(parseInt(ids[0]), parseInt(ids[1])+1); else {
						ids = @params[2].Split(","[0]);
						if (ids.Length > 1) itemId = parseInt(ids[Random.Range(0,ids.Length)]); else if (ids[0]=="*") itemId = 0; else itemId = parseInt(ids[0]);
					}
					ids = @params[3].Split("-"[0]);
					// The y value is a float range a-b or a single value, and float Random.Range
					// can return either bound.
					if (ids.Length > 1) posY = Random.Range(parseFloat(ids[0]), parseFloat(ids[1])); else posY = parseFloat(@params[3]);
					powerupControl.Create(posY, itemId);
				}else	if (@params[1] == "enemy"){
					ids = @params[2].Split("-"[0]);
					if (ids.Length > 1) itemId = Random.Range(parseInt(ids[0]), parseInt(ids[1])+1); else {
						ids = @params[2].Split(","[0]);
						if (ids.Length > 1) itemId = parseInt(ids[Random.Range(0,ids.Length)]); else if (ids[0]=="*") itemId = 0; else itemId = parseInt(ids[0]);
					}
					enemyControl.Create(itemId, parseFloat(@params[3]), 1);
					
				}else	if (@params[1] == "esphere"){
					
				}else	if (@params[1] == "scdrone"){
					ids = @params[2].Split("-"[0]);
					if (ids.Length > 1) itemId = Random.Range(parseInt(ids[0]), parseInt(ids[1])+1); else {
						ids = @params[2].Split(","[0]);
						if (ids.Length > 1) itemId = parseInt(ids[Random.Range(0,ids.Length)]); else if (ids[0]=="*") itemId = 0; else itemId = parseInt(ids[0]);
					}
					ids = @params[3].Split("-"[0]);
					if (ids.Length > 1) posY = Random.Range(parseFloat(ids[0]), parseFloat(ids[1])); else posY = parseFloat(@params[3]);
					// Drone lines carry an item, a y and a second y value in fields 2 to 4, and
					// each of these allows an a-b range.
					ids = @params[4].Split("-"[0]);
					if (ids.Length > 1) posYdif = Random.Range(parseFloat(ids[0]), parseFloat(ids[1])); else posYdif = parseFloat(@params[4]);
					droneControl.Create(posY, itemId, posYdif);
				}
				
				// Skips lines with fewer than two fields, such as blank ones, and sets
				// nextDistance from the next full line. Reaching the end closes the group and, in
				// developer mode, moves to the next file.
				var	lineStopped2 = false;
				while (!lineStopped2){
					actualLineId++;
					if (actualLineId < lines.Length){
						@params = lines[actualLineId].Split(";"[0]);
						if (@params.Length >1 ){
							lineStopped2 = true;
							ids = @params[0].Split("-"[0]);					
							if (ids.Length > 1) nextDistance = gameControl.gameModes[playMode].distance+Random.Range(parseInt(ids[0]), parseInt(ids[1])+1); else nextDistance = gameControl.gameModes[playMode].distance+parseFloat(@params[0]);
							
						}
					}else{
						createGroup = false;
						assetIsSelected = false;
						lineStopped2 = true;
						if (Settings.developerMode) developerProfile[playMode].actualFileId++;
					}
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Creates the three developer profiles at file 0 and easy difficulty; Update dereferences them
	/// in developer mode, so this must run first.
	/// </summary>
	public	virtual void  Main (){
		
		
		developerProfile[0] = new developerClass(0,0);
		developerProfile[1] = new developerClass(0,0);
		developerProfile[2] = new developerClass(0,0);		
	}
	
	/// <summary>
	/// parseInt and parseFloat forward to the UnityScript builtin parsers.
	/// </summary>
	private	static int  parseInt ( string value  ){
		return UnityScript.Lang.UnityBuiltins.parseInt(value);
	}
	
	private	static float  parseFloat ( string value  ){
		return UnityScript.Lang.UnityBuiltins.parseFloat(value);
	}
	
}
