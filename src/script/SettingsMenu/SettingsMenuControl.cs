/*
 * Drives the settings panel. Start copies the stored music and sound volumes into the sliders, and
 * the slider callbacks write changes back to Settings and to the live audio sources. The first
 * LateUpdate pins the back button and coin to the screen edges and then hides the panel.
 */
using System;
using UnityEngine;

[Serializable]
public class SettingsMenuControl : MonoBehaviour
{
	private bool initialize;

	private bool startIsDone;

	[NonSerialized]
	public static bool requestSave;

	public GameObject mainCam;

	public UISlider musicVolumeGUI;

	public UISlider soundVolumeGUI;

	public GameObject helperTop;

	public GameObject helperBottom;

	public AudioSource Music;

	public GameObject restoreButton;

	public virtual void Start()
	{
		musicVolumeGUI.sliderValue = Settings.musicVolume;
		soundVolumeGUI.sliderValue = Settings.soundVolume;
		// The slider callbacks check this flag, so any callback that arrives before the stored
		// volumes are loaded leaves Settings untouched.
		startIsDone = true;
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
			int offsetX = -1 * (screenWidth / 2 - 10);
			Vector3 localPosition = gameObject.transform.localPosition;
			localPosition.x = offsetX;
			gameObject.transform.localPosition = localPosition;
			gameObject = GameObject.Find(this.gameObject.name + "/Coin");
			offsetX = screenWidth / 2 - 10;
			localPosition = gameObject.transform.localPosition;
			localPosition.x = offsetX;
			gameObject.transform.localPosition = localPosition;
			initialize = false;
			this.gameObject.SetActiveRecursively(false);
		}
		// This check runs every frame, so the restore button is hidden again whenever anything
		// activates it.
		if (restoreButton != null && restoreButton.active)
		{
			restoreButton.SetActiveRecursively(false);
		}
	}

	public virtual void Pressed(string type)
	{
		if (type == "Back")
		{
			// Returns the camera to the x position published by MainMenuControl and hides this
			// panel.
			float menuX = MainMenuControl.cameraMenuPosition.x;
			Vector3 position = mainCam.transform.position;
			position.x = menuX;
			mainCam.transform.position = position;
			this.gameObject.SetActiveRecursively(false);
		}
		else if (type == "Restore")
		{
		}
		this.gameObject.SendMessageUpwards("PlaySound", "Button");
	}

	public virtual void OnSliderSoundVolume(float val)
	{
		if (startIsDone)
		{
			Settings.soundVolume = val;
			// The sound volume goes to the audio sources on both helper objects as well as to the
			// stored setting.
			helperTop.audio.volume = val;
			helperBottom.audio.volume = val;
		}
	}

	public virtual void OnSliderMusicVolume(float val)
	{
		if (startIsDone)
		{
			Settings.musicVolume = val;
			Music.volume = val;
		}
	}

	public virtual void Main()
	{
	}
}
