// Stand-in for Prime31's Etcetera plug-in (EtceteraBinding, EtceteraManager): native alerts, activity view,
// screenshot and photo album are not rebuilt; calls are recorded, an alert's button is clicked by the host and
// a screenshot writes a blank PNG into Application.dataPath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class EtceteraManager
{
	static EtceteraManager() { Engine.ResetStatics += () => { alertButtonClickedEvent = saveImageToPhotoAlbumFailedEvent = null; saveImageToPhotoAlbumSucceededEvent = null; }; }
	public static event Action<string> alertButtonClickedEvent;
	public static event Action<string> saveImageToPhotoAlbumFailedEvent;
	public static event Action saveImageToPhotoAlbumSucceededEvent;
	internal static void AlertClicked(string b) { alertButtonClickedEvent?.Invoke(b); }
	internal static void SaveFailed(string e) { saveImageToPhotoAlbumFailedEvent?.Invoke(e); }
	internal static void SaveSucceeded() { saveImageToPhotoAlbumSucceededEvent?.Invoke(); }
}

public static class EtceteraBinding
{
	/// <summary>The buttons of the alert on screen, or null.</summary>
	public static string[] alertButtons;
	public static string activityLabel;
	public static List<string> album = new List<string>();
	static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");

	static EtceteraBinding() { Engine.ResetStatics += () => { alertButtons = null; activityLabel = null; album.Clear(); }; }

	public static void showBezelActivityViewWithLabel(string label) { activityLabel = label; Debug.Log("Activity: " + label); }
	public static void hideActivityView() { activityLabel = null; Debug.Log("Activity hidden"); }

	public static void showAlertWithTitleMessageAndButtons(string title, string message, string[] buttons)
	{
		alertButtons = buttons;
		Debug.Log("Alert: " + title + " - " + message + " [" + string.Join(" | ", buttons) + "]");
	}

	/// <summary>Host: clicks the alert button with this caption; false when no such alert is shown.</summary>
	public static bool ClickAlert(string button)
	{
		if (alertButtons == null || Array.IndexOf(alertButtons, button) < 0) return false;
		alertButtons = null;
		EtceteraManager.AlertClicked(button);
		return true;
	}

	public static IEnumerator takeScreenShot(string filename)
	{
		yield return null;
		File.WriteAllBytes(Path.Combine(Application.dataPath, filename), BlankPng);
		Debug.Log("Screenshot saved: " + filename);
	}

	public static void saveImageToPhotoAlbum(string path)
	{
		if (File.Exists(path)) { album.Add(path); Engine.Later(EtceteraManager.SaveSucceeded); }
		else Engine.Later(() => EtceteraManager.SaveFailed("no file at " + path));
	}
}
