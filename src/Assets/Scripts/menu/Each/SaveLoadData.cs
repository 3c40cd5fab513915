/*
 * Saves game text to a file in a key-shifted form and reads it back. Awake builds a static byte
 * key from CryptWord. Saving encodes the string as UTF-8, subtracts the repeating key from each
 * byte, and writes the result. Loading joins the file's lines and adds the key back. Awake must
 * run before any save or load, since the static methods read that key.
 */
using UnityEngine; 
using System.Text; 


[System.Serializable]
public class SaveLoadData : MonoBehaviour {

// *** Variables ***
	public string CryptWord = "ALMA";

	public static UTF8Encoding encoding = new UTF8Encoding();
	public static byte[] cryptWord;


// *** Functions ***
	
	public void Awake() {
		cryptWord = encoding.GetBytes(CryptWord);
		// Each key byte is lowered by 55 in place; byte arithmetic wraps around modulo 256.
		for (int i = 0, l = cryptWord.Length; i < l; i++) cryptWord[i] -= 55;
	}

	// ** Saving **
	
	public static bool SaveDataToFile(string filePath, string fileName, string saveData) {
		P31CloudFile.writeAllText(fileName, CreateSaveDataFromData(saveData));
		
		return true;
	}


	// ** Loading **
	
	public static string LoadDataFromFile(string filePath, string fileName) {
		string tRETURN = "";

		if(P31CloudFile.exists(fileName)) {
			string[] lines = P31CloudFile.readAllLines(fileName);
		
			for(int l = 0; l < lines.Length; l++) {
				if(l != 0)  tRETURN += "\n";
				
				tRETURN += lines[l];
			}
		
			tRETURN = CreateDataFromSaveData(tRETURN);
		}

		return tRETURN;
	}


	// ** Conv funcs **
	
	public static string CreateSaveDataFromData(string data) {
		return DecodeData(CryptData(EncodeData(data)));
	}
	
	public static string CreateDataFromSaveData(string data) {
		return DecodeData(DecryptData(EncodeData(data)));
	}

	public static byte[] EncodeData(string saveData) {
		return encoding.GetBytes(saveData);
	}

	public static string DecodeData(byte[] loadData) {
		return encoding.GetString(loadData);
	}

	public static byte[] CryptData(byte[] data) {
		int j = 0;
		for (int i = 0, l = data.Length; i < l; i++) {
			// The key index wraps: with a 4-byte key, data byte 4 uses key byte 0 again.
			if (j >= cryptWord.Length) j = 0;
			data[i] -= cryptWord[j];
			j++;
		}
		return data;
	}

	public static byte[] DecryptData(byte[] cryptedData) {
		int j = 0;
		for (int i = 0, l = cryptedData.Length; i < l; i++) {
			if (j >= cryptWord.Length) j = 0;
			// Adding the key bytes that CryptData subtracted cancels the shift byte for byte.
			cryptedData[i] += cryptWord[j];
			j++;
		}
		return cryptedData;
	}

}
