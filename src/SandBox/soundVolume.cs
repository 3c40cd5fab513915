using UnityEngine;

[System.Serializable]
public class soundVolume : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start ()
	{
		GetComponent<AudioSource>().volume = Settings.soundVolume;
	}
}
