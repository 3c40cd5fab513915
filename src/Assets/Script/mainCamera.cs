/*
 * Scrolls the camera right at gameControl.Speed units per second and adds a decaying vertical
 * shake. The shake is started through the static Shake, which needs Instance to have been set by
 * Start.
 */
using UnityEngine;

[System.Serializable]
public class mainCamera : MonoBehaviour {

	/* === PRIVATE STUFFS === */
	private Transform myTransform;
	
	/* === GLOBAL === */
	[System.NonSerialized]
	public static mainCamera Instance;
	
	private float originalPosition;
	private float shake_decay;
	private float shake_intensity;

	/* === BUILTINS === */
	public void Start () {
		 myTransform = transform;
		 Instance = this;
	}

	public void Update () {
		if (gameControl.Speed != 0) {
			myTransform.position = new Vector3(myTransform.position.x + Time.smoothDeltaTime * gameControl.Speed, myTransform.position.y, myTransform.position.z);
		}
		if (shake_intensity > 0) {
			if (gameControl.Speed != 0) {
				// The offset is always upward, between 0 and the current intensity above the saved
				// height.
				myTransform.position = new Vector3(myTransform.position.x, originalPosition + Random.value * shake_intensity, myTransform.position.z);
				shake_intensity -= shake_decay;
				if (shake_intensity <= 0f) {
					myTransform.position = new Vector3(myTransform.position.x, originalPosition, myTransform.position.z);
				}
			} else {
				shake_intensity = 0f;
				myTransform.position = new Vector3(myTransform.position.x, originalPosition, myTransform.position.z);
			}
		}
	}

	/* === CALLABLE === */
	public void _Shake(float power) {
		// Restoring the height first keeps an ongoing shake's offset out of the new
		// originalPosition.
		if (shake_intensity != 0) {
			myTransform.position = new Vector3(myTransform.position.x, originalPosition, myTransform.position.z);
		}
		originalPosition = myTransform.position.y;
		shake_intensity = power;
		// Intensity drops by a thirtieth of power per frame, so a shake lasts about 30 frames
		// whatever its power.
		shake_decay = power / 30;
	}
	
	public static void Shake(float power) {
		Instance._Shake(power);
	}
}
