using UnityEngine;

[System.Serializable]
public class masterVolume : MonoBehaviour {

	public bool settings;

	public void Start () {
		// Non-settings instances set the OT sound volume once. The settings instance copies the
		// master volume to AudioListener every frame.
		if (!settings) {
			OT.sound.volume = Settings.masterVolume;
		}
	}

	public void Update () {
		if (settings) {
			AudioListener.volume = Settings.masterVolume; // changing setting settings volume in settings only
		}
	}
}
