/*
 * Start sets the static Instance and fades in the first track. ChangeTo stores a 1-based track
 * number, and after the given delay it restarts audio at volume 0 with that track's first clip,
 * then tweens up to Settings.musicVolume. TurnOff fades to zero.
 */
using UnityEngine;

[System.Serializable]
public class musicControl : MonoBehaviour {

	[System.NonSerialized]
	public static musicControl Instance;
	public AudioClips[] musics;
	
	private int changeto;

	/* === BUILTINS === */
	public void Start () {
		
		audio.clip = musics[0].audio[0];
		audio.volume = Settings.musicVolume;
		Instance = this;
		changeto = 1;
		myChangeTo();
		
	}

	/* === OWN === */
	/* === SINGLETON === */
	public void myTurnOff() {
		
		TweenVolume.Begin(gameObject, 0.25f, 0);
		
	}
	
	public void myChangeTo() {
		
		audio.volume = 0;
		audio.clip = musics[changeto - 1].audio[0];
		audio.Play();
			
		TweenVolume.Begin(gameObject, 1f, Settings.musicVolume);
		
	}

	public void myChangeTo2() {
		
		audio.volume = 0;
		audio.clip = musics[changeto - 1].audio[0];
		audio.Play();
			
		TweenVolume.Begin(gameObject, 1f, Settings.musicVolume);
		
	}
	
	/* === STATIC === */
	public static void TurnOff() {
		Instance.myTurnOff();
	}
	
	public static void ChangeTo(int id, float mytime) {
		Instance.changeto = id;
		// Invoke finds myChangeTo by name, so renaming that method breaks the delayed switch.
		Instance.Invoke("myChangeTo", mytime);
	}
}
