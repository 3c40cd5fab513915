/*
 * Spawns one collectible each time the current mode's run distance passes a scheduled threshold,
 * then schedules the next one a random, speed-dependent step ahead. The schedule is recomputed
 * when the play mode changes, which is checked once a second.
 */
using UnityEngine;

[System.Serializable]
public class itemControl : MonoBehaviour {

	[System.NonSerialized]
	public static itemControl Instance;
	public float maxHeight = 2.3f;
	public float minHeight = 0.65f;
	public int itemNum = 6;
	public Transform layer;
	public Distance createItemDist = new Distance(0, 5, 10, 10, 20);
	public Transform mainCamera;

	private float nextItemCreateDistance;
	private int playMode;
	private GameObject item;
	private int rand;

	/* === BUILT IN === */
	public void Start() {
		
		Instance = this;
		InvokeRepeating("CheckPlayMode", 1f, 1f);
		
	}

	/* === OWN === */
	public float getDistance(Distance dist) {
		
		float result = 0f;
		result = gameControl.gameModes[playMode].distance;
		
		// f is how far the speed lies between the mode's start and max speeds. Mathf.Lerp clamps
		// it to 0..1, so at f = 0.5 the step is drawn between the midpoint of min1..min2 and the
		// midpoint of max1..max2.
		float f = (gameControl.Speed - gameControl.gameModes[playerControl.playMode].startSpeed) / (gameControl.gameModes[playerControl.playMode].actmaxSpeed() - gameControl.gameModes[playerControl.playMode].startSpeed);
		result += Random.Range(Mathf.Lerp(dist.min1, dist.min2, f), Mathf.Lerp(dist.max1, dist.max2, f));
		
		return result;
		
	}
	
	public void CheckPlayMode() {
		if (playMode != playerControl.playMode) {
			playMode = playerControl.playMode;
			nextItemCreateDistance = getDistance(createItemDist);
		}
	}
	
	public void myRestart() {
		nextItemCreateDistance = createItemDist.start;
	}

	public void myCreate(float posY) {
		
		if (gameControl.gameModes[playMode].distance >= nextItemCreateDistance) {
			
			// Random.Range(0, itemNum) excludes itemNum, so itemNum 6 gives Item1 to Item6.
			rand = Random.Range(0, itemNum) + 1;
			
			// A posY of 0 means the height is random within minHeight..maxHeight.
			if (posY == 0) {
				posY = Random.Range(minHeight, maxHeight);
			}
			
			item = OT.CreateObject("Item" + rand);
			item.transform.parent = layer;
			
			(item.GetComponent(typeof(itemFunction)) as itemFunction).Initialize(mainCamera.position.x - 2.5f, posY);
			
			nextItemCreateDistance = getDistance(createItemDist);
			
		}
		
	}

	/* === OWN STATIC === */
	public static void Create(float posY) {
		Instance.myCreate(posY);
	}

	public static void Restart() {
		Instance.myRestart();
	}
}
