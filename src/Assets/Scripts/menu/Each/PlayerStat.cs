/*
 * Keeps the player's statistics as tables of string id/value pairs in one static array, so any
 * script can use the static accessors once an instance's Start has pointed that array at its
 * inspector data. Start restores each table from saved text and then recomputes the level bounds;
 * Save and Saving write every table back, one file per table, skipping index 7 in both directions.
 * Values stay strings, so the numeric helpers parse and reformat them on each call. Every accessor
 * finds the table by id, then the entry by id, and prints an error when either is missing.
 */
using UnityEngine; 


[System.Serializable]
public class PlayerStat : MonoBehaviour { 


// *** Variables ***
	public PlayerStatsDbClass[] defStatsDb;
	/// <summary>
	/// Refers to the same array as the inspector field of whichever instance last ran Start, so
	/// changes through the static helpers edit that array directly.
	/// </summary>
	public static PlayerStatsDbClass[] StatsDb;
	/// <summary>
	/// Becomes true once ResetDB finishes; nothing in this class sets it back to false.
	/// </summary>
	public static bool resetIsDone;


// *** Functions ***

	public void Start() {
		StatsDb = defStatsDb;
		
		string loadData;
		for (int i = 0; i < StatsDb.Length; i++) {
			if (i == 7) continue;//countdown
			loadData = Settings.loadedData.GetData(StatsDb[i].name);
			if (loadData != "") {
				// Saved text looks like name|id=value|id=value|, and the table is ignored unless
				// name equals Settings.ApplicationName.
				string[] tLoadArr = loadData.Split('|');
				if (tLoadArr[0] == Settings.ApplicationName) {
					// Starts at 1 to skip the name and stops before the last piece, the empty
					// string after the trailing '|'; "A|xp=5|level=2|" splits into four pieces, of
					// which only xp=5 and level=2 are applied.
					for (int j = 1; j < tLoadArr.Length - 1; j++) {
						string[] tSubLoadArr = tLoadArr[j].Split('=');
						setValue(StatsDb[i].id, tSubLoadArr[0], tSubLoadArr[1]);
					}
				}
			}
		}
		// Runs after loading so levelstart and nextlevel match the loaded level, and any level-ups
		// already earned by the loaded xp are granted.
		RefreshLevelLimits();
	}

	public void OnApplicationPause( bool pause ) {
		if (pause) {
			Save();
		}
	}

	public void OnApplicationQuit() {
		Save();
	}

	/// <summary>
	/// Derives the xp range from the level alone: start is (level-1)^2*225+200 above level 1, else
	/// 0, and next is level^2*225+200, so level 3 gives 1100 and 2225; the stored values read first
	/// are overwritten.
	/// </summary>
	public static void RefreshLevelLimits() {
		int curlevel = int.Parse(getValue("player", "level"));
		int curxpstart = int.Parse(getValue("player", "levelstart"));
		int curnextlevel = int.Parse(getValue("player", "nextlevel"));

		if ( curlevel > 1 ) curxpstart = (curlevel - 1) * (curlevel - 1) * 225 + 200;
		else curxpstart = 0;
		setValue("player", "levelstart", "" + curxpstart);
		
		curnextlevel = curlevel * curlevel * 225 + 200;
		setValue("player", "nextlevel", "" + curnextlevel);
		
		RefreshLevel();
	}

	/// <summary>
	/// Grants one level when xp reaches nextlevel and recurses through RefreshLevelLimits, so
	/// several levels can be gained at once: at level 1 with 1200 xp the thresholds 425 and 1100
	/// are passed and it stops at level 3 with nextlevel 2225.
	/// </summary>
	public static void RefreshLevel() {
		int curxp = int.Parse(getValue("player", "xp"));
		int curnextlevel = int.Parse(getValue("player", "nextlevel"));

		if( curxp >= curnextlevel ) {
			increaseValue("player", "level", 1);
			RefreshLevelLimits();
		}
	}

	public static void ResetDB() {
		print("Reset is running!");
		// Starts at table 1, so the first table keeps its values; every entry of the other tables
		// becomes "0".
		for (int i = 1; i < StatsDb.Length; i++) {
			for (int j = 0; j < StatsDb[i].data.Length; j++) {
				StatsDb[i].data[j].value = "0";
			}
		}
		resetIsDone = true;
		print("Reset is done!");
	}

	/// <summary>
	/// Returns {name, value} of the entry; when the table or entry is not found both slots stay
	/// null and only an error is printed.
	/// </summary>
	public static string[] getData(string db, string id) {
		string[] tRETURN = new string[2];
		int i;
		bool found = false;
		int tableId = 0;

		for(i = 0; i < StatsDb.Length; i++) {
			if (StatsDb[i].id == db) {
				found = true;
				tableId = i;
				break;
			}
		}
		if (!found) 
			print("ERROR: There is no '"+db+"' table!");
		else {
			found = false;
			for (i = 0; i < StatsDb[tableId].data.Length; i++) {
				if (StatsDb[tableId].data[i].id == id) {
					found = true;
					tRETURN[0] = StatsDb[tableId].data[i].name;
					tRETURN[1] = StatsDb[tableId].data[i].value;
					break;
				}
			}
		
			if (!found) 
				print("ERROR: Wrong data! db: "+db+", id: "+id);
		}

		return tRETURN;
	}

	/// <summary>
	/// Same lookup as getData but returns just the value, or null when not found, so callers that
	/// parse the result need the entry to exist.
	/// </summary>
	public static string getValue(string db, string id) 
	{
		string tRETURN = null;
		int i;
		bool found = false;
		int tableId = 0;

		for(i = 0; i < StatsDb.Length; i++) 
		{
			if (StatsDb[i].id == db) 
			{
				found = true;
				tableId = i;
				break;
			}
		}
		if (!found) 
			print("ERROR: There is no '"+db+"' table!");
		else 
		{
			found = false;
			for (i = 0; i < StatsDb[tableId].data.Length; i++) 
			{
				if (StatsDb[tableId].data[i].id == id)
				{
					found = true;
					tRETURN = StatsDb[tableId].data[i].value;
					break;
				}
			}
		
			if (!found) 
				print("ERROR: Wrong data! db: "+db+", id: "+id);
		}

		return tRETURN;
	}

	/// <summary>
	/// Stores the given string as is, with no numeric check.
	/// </summary>
	public static void setValue(string db, string id, string newValue) 
	{
		int i;
		bool found = false;
		int tableId = 0;

		for(i = 0; i < StatsDb.Length; i++) 
		{
			if (StatsDb[i].id == db) 
			{
				found = true;
				tableId = i;
				break;
			}
		}
		if (!found) 
			print("ERROR: There is no '"+db+"' table!");
		else
		{
			found = false;
			for (i = 0; i < StatsDb[tableId].data.Length; i++) 
			{
				if (StatsDb[tableId].data[i].id == id)
				{
					found = true;
					StatsDb[tableId].data[i].value = newValue;
					break;
				}
			}
		
			if (!found) 
				print("ERROR: Wrong data! db: "+db+", id: "+id+", newValue: "+newValue);
		}
	}

	public static void increaseValue (string db, string id, int val) 
	{
		// Adding zero changes nothing, so both lookups are skipped.
		if(val == 0) return;
		int i;
		bool found = false;
		int tableId = 0;

		for(i = 0; i < StatsDb.Length; i++) 
		{
			if (StatsDb[i].id == db) 
			{
				found = true;
				tableId = i;
				break;
			}
		}
		if (!found) 
			print("ERROR: There is no '"+db+"' table!");
		else
		{
			found = false;
			for (i = 0; i < StatsDb[tableId].data.Length; i++) 
			{
				if (StatsDb[tableId].data[i].id == id)
				{
					found = true;
					// The stored text must parse as an int; the sum goes back as text, so "40"
					// plus 5 becomes "45".
					StatsDb[tableId].data[i].value = "" + (int.Parse(StatsDb[tableId].data[i].value) + val);
					break;
				}
			}
		
			if (!found) 
				print("ERROR: Wrong data! db: "+db+", id: "+id+", val: "+val);
		}
	}

	// val set, if difference is positive
	public static void setValueIfBigger(string db, string id, int newValue) 
	{
		// Only ever raises the stored number: with "50" stored, 40 leaves it unchanged and 60
		// writes "60".
		int i;
		bool found = false;
		int tableId = 0;

		for(i = 0; i < StatsDb.Length; i++) 
		{
			if (StatsDb[i].id == db) 
			{
				found = true;
				tableId = i;
				break;
			}
		}
		if (!found) 
			print("ERROR: There is no '"+db+"' table!");
		else
		{
			found = false;
			for (i = 0; i < StatsDb[tableId].data.Length; i++) 
			{
				if (StatsDb[tableId].data[i].id == id)
				{
					found = true;
					if (newValue > int.Parse(StatsDb[tableId].data[i].value))
						StatsDb[tableId].data[i].value = "" + newValue;
					break;
				}
			}
		
			if (!found) 
				print("ERROR: Wrong data! db: "+db+", id: "+id+", newValue: "+newValue);
		}
	}

	// Save at app events
	public void Save() {
		// Nothing to write until the shared array has been assigned.
		if (StatsDb == null) return;
		string tSave;
		for (int i = 0;i < StatsDb.Length; i++) {
			if (i == 7) continue;//countdown
			// Builds the same name|id=value|...| text that Start parses, written to a file named
			// after the table id followed by stats.dat.
			tSave = Settings.ApplicationName+"|";
			for (int j = 0;j < StatsDb[i].data.Length; j++) 
				tSave += StatsDb[i].data[j].id+"="+StatsDb[i].data[j].value+"|";
			SaveLoadData.SaveDataToFile( Settings.ApplicationDir, StatsDb[i].id+"stats.dat", tSave);
		}
	}

	// Save in other functions
	public static void Saving() {
		// Writes exactly what Save writes, as a static method for callers without a component
		// instance.
		string tSave;
		for (int i = 0;i < StatsDb.Length; i++) {
			if (i == 7) continue;//countdown
			tSave = Settings.ApplicationName+"|";
			for (int j = 0;j < StatsDb[i].data.Length; j++) 
				tSave += StatsDb[i].data[j].id+"="+StatsDb[i].data[j].value+"|";
			SaveLoadData.SaveDataToFile( Settings.ApplicationDir, StatsDb[i].id+"stats.dat", tSave);
		}
	}

}
