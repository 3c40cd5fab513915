/*
 * Runs a full-screen fade between game screens. Setting fadingStart fades the sprite in over
 * alphaAnimTime. At full alpha, the branch named by fadingTarget moves the camera, toggles scenes
 * or sets gameControl flags. The sprite then fades out after animWaitTime and deactivates its own
 * object.
 */
using UnityEngine;

[System.Serializable]
public class fadeFunction : MonoBehaviour {

	public GameObject luckywheel;
	public Transform mainCamera;
	public float alphaAnimTime;
	public float animWaitTime;
	public bool fadingStart;
	public string fadingTarget;
	public GameObject scene1;
	public GameObject scene2;
	public GameObject endscene;
	public OTSprite startscreenBg;

	/* === PRIVATES === */
	private OTSprite sprite;
	private float actAlpha;
	private float targetAlpha;
	private float alphaAnimStartTime;
	private float nextChangeTime;
	private bool alphaAnim;

	/* === BUILTINS === */
	public void Start () {
		sprite = gameObject.GetComponent(typeof(OTSprite)) as OTSprite;
	}

	public void Update () {
		if (fadingStart) {
			alphaAnim = true;
			alphaAnimStartTime = Time.time;
			actAlpha = 0;
			targetAlpha = 1;
			fadingStart = false;
		}
		
		if (alphaAnim) {
			// Mathf.Lerp clamps its fraction to 0..1, so alpha lands exactly on the target, which
			// the equality test below relies on. A start time set in the future holds alpha at 1
			// during the wait.
			sprite.alpha = Mathf.Lerp(actAlpha, targetAlpha, (Time.time - alphaAnimStartTime) / alphaAnimTime);
			
			if (sprite.alpha == targetAlpha) {
				
				if (targetAlpha != 0) {
					
					targetAlpha = 0;
					actAlpha = 1;
					alphaAnimStartTime = Time.time + animWaitTime; // WAIT BEFORE BG MOVE
					
					// A fadingTarget that matches no branch still fades out, with no other action.
					if (fadingTarget == "luckyWheel") {
						
						mainCamera.position = new Vector3(mainCamera.position.x, -10, mainCamera.position.z);
						luckywheel.SetActiveRecursively(true);
						
						gameControl.clearScene = true;

					} else if (fadingTarget == "secondChance") {

						mainCamera.position = new Vector3(mainCamera.position.x, 2.5f, mainCamera.position.z);
						gameControl.secondChance = true;

					} else if (fadingTarget == "theend") {

						endscene.SetActiveRecursively(true);
						
						gameControl.clearScene = true;
						gameControl.clearBgs = true;
						
						mainCamera.position = new Vector3(mainCamera.position.x, 10, mainCamera.position.z);
												
					} else if (fadingTarget == "restart") {

						scene2.SetActiveRecursively(false);
						mainCamera.position = gameControl.cameraPosition;
						
						(scene2.GetComponent(typeof(startScreenControl)) as startScreenControl).waitTime = 1.2f;
												
						scene2.SetActiveRecursively(true);
						gameControl.restart = true;
						musicControl.TurnOff();
						
					} else if (fadingTarget == "mainpage") {

						scene1.SetActiveRecursively(false);
						mainCamera.position = gameControl.cameraPosition;
					
						scene1.SetActiveRecursively(true);
						gameControl.restart = true;

					} else if (fadingTarget == "items") {
					
						mainCamera.position = new Vector3(mainCamera.position.x, 2.5f, mainCamera.position.z);
						
						MainMenuControl.forceToOpenItems = true;
						scene1.active = false;
						scene1.SetActiveRecursively(true);
						gameControl.restart = true;

					} else if (fadingTarget == "freecoins") {
					
						mainCamera.position = new Vector3(mainCamera.position.x, 2.5f, mainCamera.position.z);
						
						MainMenuControl.forceToOpenFreeCoins = true;
						scene1.active = false;
						scene1.SetActiveRecursively(true);
						gameControl.restart = true;

					} else if (fadingTarget == "mainpagefrompause") {
						
						obstaclegroupControl.restart = true;
						gameControl.clearScene = true;
						gameControl.clearBgs = true;
						// Keeping both ends at 1 makes the next frame reach full alpha again, so
						// the renamed target's branch runs then, before the fade-out.
						targetAlpha = 1;
						actAlpha = 1;
						
						fadingTarget = "mainpage"; // going to main page
						
					} else if (fadingTarget == "restartfrompause") {

						gameControl.Speed = 0;
						gameControl.clearScene = true;
						gameControl.clearBgs = true;
						targetAlpha = 1;
						actAlpha = 1;
						fadingTarget = "restart"; // going to start
						
					}
					
				} else {
					// A fade-out has reached 0. The object is deactivated, so it must be
					// reactivated and fadingStart set before it can fade again.
					alphaAnim = false;
					gameObject.active = false;
				}
			}
		}
	}
}
