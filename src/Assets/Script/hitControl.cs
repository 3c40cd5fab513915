/*
 * Pools short-lived hit effects for items, coins, lives and enemies, plus the earned-coin display,
 * so they are reused instead of instantiated on each hit. Start creates every instance up front,
 * parked inactive and disabled under its pool transform at idlePosition. Each Create method takes
 * the first instance whose component is disabled, enables it and hands it a position, layer and
 * sound. The matching Delete method parks it again, which frees it. The static methods route to
 * the single Instance by an integer type code: 1 item, 2 coin, 3 life, 4 enemy.
 */
using UnityEngine;

[System.Serializable]
public class hitControl : MonoBehaviour {
	
	[System.NonSerialized]
	public static hitControl Instance;
	public effectFunctions itemHitPrefab;
	public effectFunctions coinHitPrefab;
	public effectFunctions lifeHitPrefab;
	public effectFunctions enemyHitPrefab;
	public coinAddFunction earnedCoinPrefab;
	/// <summary>
	/// Item, life and enemy pools use maximumInstance; coin and earned-coin pools use
	/// maximumCoinInstance. Both also bound the search loops in the Create methods, so they must
	/// match the array sizes made in Start.
	/// </summary>
	public int maximumInstance = 10;
	public int maximumCoinInstance = 10;
	public Vector3 idlePosition = new Vector3(50, 50, 0);
	public Transform poolItemHit;
	public Transform poolCoinHit;
	public Transform poolLifeHit;
	public Transform poolEnemyHit;
	public Transform poolEarnedCoin;
	public Transform layer;
	public Transform guiLayer;
	public AudioClip[] coinHitSounds;
	public AudioClip[] itemHitSounds;

	/// <summary>
	/// The counts are cached in Start. Random.Range(0, count) with int arguments excludes count, so
	/// any index from 0 to count - 1 can be picked. Each sound array must hold at least one clip
	/// wherever it is used.
	/// </summary>
	private int itemHitSoundsCount;
	private int coinHitSoundsCount;
	private effectFunctions[] itemHitInstances;
	private effectFunctions[] coinHitInstances;
	private effectFunctions[] lifeHitInstances;
	private effectFunctions[] enemyHitInstances;
	private coinAddFunction[] earnedCoinInstances;

	/* === BUILT IN === */
	public void Start () {
		Instance = this;
		itemHitSoundsCount = itemHitSounds.Length;
		coinHitSoundsCount = coinHitSounds.Length;
		itemHitInstances = new effectFunctions[maximumInstance];
		coinHitInstances = new effectFunctions[maximumCoinInstance];
		lifeHitInstances = new effectFunctions[maximumInstance];
		enemyHitInstances = new effectFunctions[maximumInstance];
		earnedCoinInstances = new coinAddFunction[maximumCoinInstance];
		
		// The item, enemy and life pools share maximumInstance, so one loop fills all three.
		for (int i = 0; i < maximumInstance; i++) {
			itemHitInstances[i] = Instantiate(itemHitPrefab, idlePosition, Quaternion.identity) as effectFunctions;
			itemHitInstances[i].name = "itemHit_" + (i + 1);
			itemHitInstances[i].transform.parent = poolItemHit;
			// The disabled component is the free marker the Create methods search for; the
			// inactive object stays hidden while parked.
			itemHitInstances[i].gameObject.active = false;
			itemHitInstances[i].enabled = false;
			
			enemyHitInstances[i] = Instantiate(enemyHitPrefab, idlePosition, Quaternion.identity) as effectFunctions;
			enemyHitInstances[i].name = "enemyHit_" + (i + 1);
			enemyHitInstances[i].transform.parent = poolEnemyHit;
			enemyHitInstances[i].gameObject.active = false;
			enemyHitInstances[i].enabled = false;
			
			lifeHitInstances[i] = Instantiate(lifeHitPrefab, idlePosition, Quaternion.identity) as effectFunctions;
			lifeHitInstances[i].name = "lifeHit_" + (i + 1);
			lifeHitInstances[i].transform.parent = poolLifeHit;
			lifeHitInstances[i].gameObject.active = false;
			lifeHitInstances[i].enabled = false;
		}
		
		for (int i = 0; i < maximumCoinInstance; i++) {
			coinHitInstances[i] = Instantiate(coinHitPrefab, idlePosition, Quaternion.identity) as effectFunctions;
			coinHitInstances[i].name = "coinHit_" + (i + 1);
			coinHitInstances[i].transform.parent = poolCoinHit;
			coinHitInstances[i].gameObject.active = false;
			coinHitInstances[i].enabled = false;
			
			earnedCoinInstances[i] = Instantiate(earnedCoinPrefab, idlePosition, Quaternion.identity) as coinAddFunction;
			earnedCoinInstances[i].name = "earnedCoin_" + (i + 1);
			earnedCoinInstances[i].transform.parent = poolEarnedCoin;
			earnedCoinInstances[i].gameObject.active = false;
			earnedCoinInstances[i].enabled = false;
		}
	}

	/* === CREATE === */
	public void CreateItemHitObject(Vector3 position) {
		int i = 0;
		// Linear search for the first free slot. When every instance is busy, i ends at
		// maximumInstance and this hit shows no effect.
		for (i = 0; i < maximumInstance; i++) {
			if (!itemHitInstances[i].enabled) {
				break;
			}
		}
		if (i < maximumInstance) {
			itemHitInstances[i].enabled = true;
			itemHitInstances[i].Initialize(position, layer, itemHitSounds[Random.Range(0, itemHitSoundsCount)]);
		}
	}
	
	public void CreateLifeHitObject(Vector3 position) {
		int i = 0;
		for (i = 0; i < maximumInstance; i++) {
			if (!lifeHitInstances[i].enabled) {
				break;
			}
		}
		if (i < maximumInstance) {
			lifeHitInstances[i].enabled = true;
			// Life hits reuse the item hit sounds.
			lifeHitInstances[i].Initialize(position, layer, itemHitSounds[Random.Range(0, itemHitSoundsCount)]);
		}
	}
	
	public void CreateEnemyHitObject(Vector3 position) {
		int i = 0;
		for (i = 0; i < maximumInstance; i++) {
			if (!enemyHitInstances[i].enabled) {
				break;
			}
		}
		if (i < maximumInstance) {
			enemyHitInstances[i].enabled = true;
			// Enemy hits get no sound.
			enemyHitInstances[i].Initialize(position, layer, null);
		}
	}

	public void CreateCoinHitObject(Vector3 position) {
		int i = 0;
		for (i = 0; i < maximumCoinInstance; i++) {
			if (!coinHitInstances[i].enabled) {
				break;
			}
		}
		if (i < maximumCoinInstance) {
			coinHitInstances[i].enabled = true;
			coinHitInstances[i].Initialize(position, layer, coinHitSounds[Random.Range(0, coinHitSoundsCount)]);
		}
		// Called whether or not a coin effect was free, so an earned-coin display is attempted for
		// every coin hit.
		CreateEarnedCoinObject(position);
	}

	public void CreateEarnedCoinObject(Vector3 position) {
		int i = 0;
		for (i = 0; i < maximumCoinInstance; i++) {
			if (!earnedCoinInstances[i].enabled) {
				break;
			}
		}
		if (i < maximumCoinInstance) {
			earnedCoinInstances[i].enabled = true;
			// Only the y of the hit position is passed, and the display goes on the GUI layer
			// rather than the game layer.
			earnedCoinInstances[i].Initialize(guiLayer, position.y);
		}
	}

	/* === DELETE === */
	public void DeleteCoinHitObject(effectFunctions item) {
		// Reparenting, moving to idlePosition and disabling together undo Create; the disabled
		// flag is what lets the next Create reuse this instance.
		item.transform.parent = poolCoinHit;
		item.transform.position = idlePosition;
		item.gameObject.active = false;
		item.enabled = false;
	}
	
	public void DeleteItemHitObject(effectFunctions item) {
		item.transform.parent = poolItemHit;
		item.transform.position = idlePosition;
		item.gameObject.active = false;
		item.enabled = false;
	}
	
	public void DeleteLifeHitObject(effectFunctions item) {
		item.transform.parent = poolLifeHit;
		item.transform.position = idlePosition;
		item.gameObject.active = false;
		item.enabled = false;
	}
	
	public void DeleteEnemyHitObject(effectFunctions item) {
		item.transform.parent = poolEnemyHit;
		item.transform.position = idlePosition;
		item.gameObject.active = false;
		item.enabled = false;
	}
	
	public void DeleteEarnedCoinObject(coinAddFunction item) {
		item.transform.parent = poolEarnedCoin;
		item.transform.position = idlePosition;
		item.gameObject.active = false;
		item.enabled = false;
	}

	/******************/
	/* STATIC METHODS */
	/******************/
	public static void CreateObject(int type, Vector3 position) {
		if (position != null) {
			if (type == 1) { // ITEM
				Instance.CreateItemHitObject(position);
			} else if (type == 2) { // COIN
				Instance.CreateCoinHitObject(position);
			} else if (type == 3) {
				Instance.CreateLifeHitObject(position); // LIFE
			} else if (type == 4) {
				Instance.CreateEnemyHitObject(position); // ENEMY
			}
		}
	}

	public static void DeleteObject(int type, effectFunctions item) {
		if (type == 1) { // ITEM
			Instance.DeleteItemHitObject(item);
		} else if (type == 2) { // COIN
			Instance.DeleteCoinHitObject(item);
		} else if (type == 3) {
			Instance.DeleteLifeHitObject(item); // LIFE
		} else if (type == 4) {
			Instance.DeleteEnemyHitObject(item); // ENEMY
		}
	}

	/// <summary>
	/// Earned-coin displays are coinAddFunction rather than effectFunctions, so they have their own
	/// static release.
	/// </summary>
	public static void DeleteObject2(coinAddFunction item) {
		Instance.DeleteEarnedCoinObject(item);
	}
}
