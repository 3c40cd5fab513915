/*
 * Plays this object's audio clip once at Settings.soundVolume after another script sets the static
 * start flag.
 */
using System;

[Serializable]
public class startAnimSound : UnityEngine.MonoBehaviour
{
	public new virtual void Start()
	{
	}
	
	public new virtual void OnEnable()
	{
		start = false;
	}
	
	public new virtual void Update()
	{
		// The flag stays set until the clip exists, is ready and is not already playing, and only
		// then is it cleared.
		if(start && audio.clip && (!audio.isPlaying) && (audio.clip.isReadyToPlay == true))
		{
			audio.volume = Settings.soundVolume;
			audio.Play();
			start = false;
		}
	}
	
	[NonSerialized]
	public static bool start;
}
