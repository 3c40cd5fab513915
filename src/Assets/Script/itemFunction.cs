/*
 * Drives a spawned collectible. It bobs 0.05 units above and below its spawn height until the
 * magnet pulls it toward the player, and it is destroyed once it leaves view. Initialize must run
 * first, since Update does nothing until it has set the transform and sprite. Initialize also
 * starts a half-second CheckMagnet poll, which stops once the item is captured.
 */
using UnityEngine;

[System.Serializable]
public class itemFunction : MonoBehaviour {

	/* === PRIVATES === */
	private OTSprite sprite;
	private Transform myTransform;
	private float speed = 0.25f;
	private float minY;
	private float maxY;
	private float targetY;
	private Transform playerTransform;
	private bool moveByMagnet = false;
	private float magnetDif;

	/* === BUILTINS === */
	public void OnEnable() {
		// The capture range is fixed when the item is enabled, so later changes to the magnet
		// radius do not reach items that are already enabled.
		magnetDif = gameControl.Magnet.radius + gameControl.magnetZoneUpdate * 0.6f;
	}

	/* === OWN === */
	public void Update () {
		if (myTransform && sprite) {
			if (moveByMagnet) {
				Vector2 direction = new Vector2(playerTransform.position.x - myTransform.position.x, playerTransform.position.y - myTransform.position.y);
				// Speed is power / (distance + 0.2), so nearer items move faster: with power 5 at
				// distance 0.8, the item covers about 5 units per second.
				myTransform.Translate((Vector3) direction.normalized * Time.smoothDeltaTime * gameControl.Magnet.power * (1 / (direction.magnitude + 0.2f)));
			} else {
				float newY = Mathf.MoveTowards(sprite.position.y, targetY, speed * Time.deltaTime);
				sprite.position = new Vector2 (sprite.position.x, newY);
				
				// At 0.25 units per second, each 0.1-unit swing between minY and maxY takes about
				// 0.4 seconds.
				if (Mathf.Abs(sprite.position.y - targetY) < 0.01f) {
					if (targetY == maxY) {
						targetY = minY;
					} else {
						targetY = maxY;
					}
				}
			}
		}
	}

	public void Initialize(float posX, float posY) {
		myTransform = transform;
		sprite = gameObject.GetComponent(typeof(OTSprite)) as OTSprite;
		sprite.position = new Vector2(posX, posY);
		minY = posY - 0.05f;
		maxY = posY + 0.05f;
		targetY = maxY;
		moveByMagnet = false;
		sprite.depth = -2;
		myTransform.localPosition = new Vector3(myTransform.localPosition.x, myTransform.localPosition.y, -2);
		InvokeRepeating("CheckMagnet", 1, 0.5f);
	}

	public void CheckMagnet() {
		if (gameControl.magnetOn && !moveByMagnet) {
			
			// The player part is looked up once and then cached; the first match in this order
			// wins, with the Player root as the fallback.
			if (!playerTransform) {
				if (GameObject.Find("/Player/Player_Hand")) {
					playerTransform = GameObject.Find("/Player/Player_Hand").transform;
				} else if (GameObject.Find("/Player/Player_Deszka")) {
					playerTransform = GameObject.Find("/Player/Player_Deszka").transform;
				} else if (GameObject.Find("/Player/Player_Jetpack")) {
					playerTransform = GameObject.Find("/Player/Player_Jetpack").transform;
				} else if (GameObject.Find("/Player/Player_God")) {
					playerTransform = GameObject.Find("/Player/Player_God").transform;
				} else if (GameObject.Find("/Player/Player_Flash")) {
					playerTransform = GameObject.Find("/Player/Player_Flash").transform;
				} else {
					playerTransform = GameObject.Find("/Player").transform;
				}
			}
			
			if (new Vector2(playerTransform.position.x - myTransform.position.x, playerTransform.position.y - myTransform.position.y).magnitude <= magnetDif) {
				moveByMagnet = true;
				CancelInvoke();
			}
		}
	}

	public void Delete() {
		sprite.position = new Vector2 (sprite.position.x - 5, sprite.position.y);
	}

	public void OnBecameInvisible() {
		CancelInvoke();
		OT.DestroyObject(sprite);
	}
}
