/*
 * Reacts to the player touching this ground. On entry it plays a random clip from sounds[0], and
 * impacts faster than 2 also show the puff at the player's x and shake the camera. On exit it
 * plays a clip from sounds[1]. All of this is skipped while deszkaMan, rocketMan or superMan is
 * set.
 */
using UnityEngine;

[System.Serializable]
public class groundFunction : MonoBehaviour {
 
	public AudioClips[] sounds;
	public GameObject puffAnim;
	public OTAnimatingSprite sprite;

	private bool loadSoundIsDone = false;
	private Transform myTransform;
	
	/* === BUILT IN === */
	public void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.CompareTag("Player")) {
			if (playerControl.publicCanMove) {
				if (!playerControl.playerDeath) {
					if (!playerControl.deszkaMan && !playerControl.rocketMan && !playerControl.superMan) {
						
						if (collision.relativeVelocity.magnitude > 2) {
							
							if (puffAnim != null) {
								puffAnim.active = true;
								// Takes the player's x in this object's local space.
								float myX = myTransform.InverseTransformPoint(collision.transform.position).x;
								sprite.position = new Vector2(myX, sprite.position.y);
							}
							
							// For example, at start speed an impact of 5 gives (5 - 3.5) / 30 =
							// 0.05.
							mainCamera.Shake((collision.relativeVelocity.magnitude - (3.5f + gameControl.Speed - gameControl.gameModes[0].startSpeed)) / 30);
							
						}
						
						audio.clip = getAudioClip(0);
						audio.Play();
					}
				}
			}
		}
	}
	
	public void OnCollisionExit(Collision collision) {
		if (collision.gameObject.tag == "Player") {
			if (!playerControl.deszkaMan && !playerControl.rocketMan && !playerControl.superMan) {
				audio.clip = getAudioClip(1);
				audio.Play();
			}
		}
	}
	
	public void Start () {
		loadSoundIsDone = true;
		myTransform = transform;
	}

	/* === OWN === */
	public AudioClip getAudioClip(int id) {
		// Returns null until Start has run; otherwise it picks a random clip from the set at id.
		return (loadSoundIsDone == false) ? null : sounds[id].audio[Random.Range(0, sounds[id].audio.Length)];
	}
}
