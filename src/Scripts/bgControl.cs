/*
 * Builds an endlessly scrolling four-layer background by chaining sprite pieces to the right as
 * the camera advances. LateUpdate checks one layer per frame in a 1-4 rotation and spawns a piece
 * once the last one's right edge nears the camera. Scenery alternates between category 0 and a
 * random category 1-8 from bgSets. A set runs as a start piece, then shuffled body pieces, then an
 * end piece when its change time expires. The flags newBgisSet and oldBgClose carry that cycle,
 * and CreateBackground switches actBgCat after placing the end piece.
 */
using UnityEngine;

[System.Serializable]
public class bgSet
{
	public string name;
	public string layer1Name;
	public int layer1Number;
	public int layer1StartId;
	public int layer1EndId;
	public string layer2Name;
	public int layer2Number;
	public string layer3Name;
	public int layer3Number;
	public minMax changeTime;
}
     
	 
[System.Serializable]
public class bgControl : MonoBehaviour
{
	public Transform layer1Helper;
	public Transform layer2Helper;
	public Transform layer3Helper;
	public Transform layer4Helper;
	public GameObject startBG;
	/// <summary>
	/// Indexed by actBgCat. Entry 0 is the default scenery and entries 1-8 are drawn at random, so
	/// at least nine sets are needed.
	/// </summary>
	public bgSet[] bgSets;
	public string layer4;
    public Transform mainCamera;
	
	public static float sceneHeight;
	public static bool restart = false;
	
	private Transform lastBackground;
	private Transform lastLayer2;
	private Transform lastLayer3;
	private Transform lastLayer4;
	private int[] bgSetChance;
	private int[] backgroundChance;
	private int[] layer2sChance;
	private bool enableLayer2 = true;
	private int[] layer3sChance;
	private bool enableLayer3 = true;
	private bool move;
	private int actBgCat;
	private float nextBgChangeTime;
	/// <summary>
	/// True from a set's first piece until closing begins; layer 2 and 3 only spawn while it is
	/// true.
	/// </summary>
	private bool newBgisSet = false;
	/// <summary>
	/// Set when the change time expires, so the next CreateBackground places an end piece and
	/// switches category.
	/// </summary>
	private bool oldBgClose = false;
	/// <summary>
	/// Layer to check this frame (1 stars, 2 layer2, 3 layer3, 4 background), so each layer is
	/// checked every fourth LateUpdate.
	/// </summary>
	private int frame = 1;
	private bool firstRun = false;
	private int[] decorChance = new int[3];
	private int rand;
	/// <summary>
	/// Shuffled 1-based piece numbers, consumed in order through layer1id and rewound to the start
	/// when exhausted.
	/// </summary>
	private int[] layer1order;
	private int layer1id;
	private int[] layer2order;
	private int layer2id;
	private int[] layer3order;
	private int layer3id;
	
	public virtual void Start()
	{
		// Category 0 draws from 8 background pieces and 4 layer2 pieces.
		layer1order = new int[8];
		layer1order = CreateArray(layer1order);
		layer2order = new int[4];
		layer2order = CreateArray(layer2order);
		
		lastBackground = startBG.transform;				
		CreateStar(0);
		CreateBackground(0);
	}
	
	public virtual void LateUpdate()
	{
		//Game restart
		if(restart)
		{
			lastBackground = startBG.transform;
			newBgisSet = false;
			oldBgClose = false;
			actBgCat = 0;
			
			Vector3 helperPos = layer1Helper.position;
			helperPos.x = 7.5f;
			layer1Helper.position = helperPos;
			helperPos = layer2Helper.position;
			helperPos.x = 7.5f;
			layer2Helper.position = helperPos;
			helperPos = layer3Helper.position;
			helperPos.x = 7.5f;
			layer3Helper.position = helperPos;
			helperPos = layer4Helper.position;
			helperPos.x = 7.5f;
			layer4Helper.position = helperPos;
			
			// With these cleared, the first star is placed at x 0, and layer 2/3 stay idle until a
			// set's start piece creates them again.
			lastLayer2 = null;
			lastLayer3 = null;
			lastLayer4 = null;
			
			layer1order = new int[8];
			layer1order = CreateArray(layer1order);
			layer2order = new int[4];
			layer2order = CreateArray(layer2order);
			
			layer1id = 0;
			layer2id = 0;
			
			CreateBackground(0);
			CreateStar(0);
			
			// Clearing firstRun makes the next started frame draw a fresh change time for category
			// 0.
			firstRun = false;
			restart = false;
			frame = 1;
		}
		else if(gameControl.gameStarted)
		{
			if (!firstRun)
			{
				nextBgChangeTime = Time.time + Random.Range(bgSets[actBgCat].changeTime.min, bgSets[actBgCat].changeTime.max);
				firstRun = true;
			}
			
		    if(Time.time > nextBgChangeTime && oldBgClose==false && newBgisSet == true)
		    {
		    	// While the rocket runs, the switch is postponed by a new random interval instead
		    	// of closing the set.
		    	if(gameControl.rocketStart)
		    		nextBgChangeTime = Time.time + Random.Range(bgSets[actBgCat].changeTime.min, bgSets[actBgCat].changeTime.max);
		    	else
		    	{
		   			// Closing stops layer 2/3 chaining; the next background piece becomes the
		   			// set's end piece.
		   			newBgisSet = false;
					oldBgClose = true;
					
					enableLayer2 = false;
					enableLayer3 = false;
				}
			}
			
			if(Time.time > gameControl.startingTime)
			{
				if(frame == 1)
				{
					// localScale.x serves as the piece width, so this is the last star's right
					// edge compared with the camera x plus 5.
					if (lastLayer4.position.x + lastLayer4.localScale.x < mainCamera.position.x + 5)
					{
						CreateStar(0);
						if (!gameControl.objectCreated) gameControl.objectCreated = true;
					}
				}
				else if(frame == 2)
				{
					// Layer 2 only grows during an open non-default set and only after the start
					// piece has created its first sprite.
					if((lastLayer2 != null) && (enableLayer2 == true && actBgCat != 0 && newBgisSet == true))
						if (lastLayer2.position.x + lastLayer2.localScale.x < (mainCamera.position.x + 11))
						{
							CreateLayer2(0);
							if (!gameControl.objectCreated) gameControl.objectCreated = true;
						}
				}
				else if(frame == 3)
				{
					if((lastLayer3 != null) && (enableLayer3 == true && actBgCat != 0 && newBgisSet == true))
						if (lastLayer3.position.x + lastLayer3.localScale.x < (mainCamera.position.x + 12))
						{
							CreateLayer3(0);
							if (!gameControl.objectCreated) gameControl.objectCreated = true;
						}
				}
				else if(frame == 4)
				{
					if ((lastBackground.position.x + lastBackground.localScale.x < (mainCamera.position.x + 10) ))
					{
						CreateBackground(0);
						if (!gameControl.objectCreated) gameControl.objectCreated = true;
					}
				}
				
				frame++;
				if(frame > 4) frame = 1;
			}
		}
	}
	
	/// <summary>
	/// Appends one star piece at z 5 behind the last star, overlapping it by 0.025 to hide seams.
	/// </summary>
	public virtual void CreateStar(float posX)
	{
		GameObject tmp = null;
		tmp = OT.CreateObject(layer4);
		tmp.transform.parent = layer4Helper;
		Vector3 localPos = tmp.transform.localPosition;
		localPos.z = 5;
		tmp.transform.localPosition = localPos;
		if(lastLayer4) posX = lastLayer4.transform.localPosition.x + lastLayer4.transform.localScale.x - 0.025f; else posX = 0;
		tmp.GetComponent<starFunctions>().Initialize(posX);
		lastLayer4 = tmp.transform;
	}
	
	public virtual void CreateLayer2(float posX)
	{
		float staticPositionY = 0;
		// Sprite index continues after the set's layer1 pieces, e.g. layer1Number 6 and order
		// value 2 give 7; category 0 uses the order value directly.
		if(actBgCat != 0)
			rand = bgSets[actBgCat].layer1Number + layer2order[layer2id] - 1;
		else
			rand = layer2order[layer2id];
		
		layer2id++;
		
		if(layer2id >= layer2order.Length) layer2id = 0;
		
		GameObject tmp = null;
		tmp = OT.CreateObject(bgSets[actBgCat].layer2Name);
		tmp.tag = "bgLayer2Sprite";
		tmp.transform.parent = layer2Helper;
		Vector3 localPos = tmp.transform.localPosition;
		localPos.z = 1;
		tmp.transform.localPosition = localPos;
		
		// Chaining applies only inside a non-default set; otherwise the caller-supplied posX from
		// CreateBackground places the piece.
		if(lastLayer2 && actBgCat != 0 && enableLayer2)
			posX = lastLayer2.transform.localPosition.x + lastLayer2.transform.localScale.x;
		
		if(actBgCat == 0) staticPositionY = 0.55f;
		tmp.GetComponent<bgFunctions>().Initialize(posX, staticPositionY,rand,1);
		lastLayer2 = tmp.transform;
		enableLayer2 = true;
		// ENEMY create
		if(actBgCat == 1 || actBgCat == 2 || actBgCat == 8)
		{
			// Random.Range(0,2) returns 0 or 1, so an enemy is created half the time in categories
			// 1, 2 and 8.
			rand = Random.Range(0,2);
			
			if(rand != 0)
				enemyControl.Create(0,0,2);
		}
	}
	
	
	
	/// <summary>
	/// Appends a layer3 piece while shuffled entries remain; once they run out, enableLayer3 turns
	/// false and layer 3 stops.
	/// </summary>
	public virtual void CreateLayer3(float posX)
	{
		if(layer3id < layer3order.Length)
		{
		
			// Index follows the layer1 and layer2 pieces, e.g. 6 + 4 + order value 1 - 1 = 10.
			rand = layer3order[layer3id] + (bgSets[actBgCat].layer1Number + bgSets[actBgCat].layer2Number) - 1;
			
			layer3id++;
			
			// Categories 5 and 6 do not wrap, so they show each layer3 piece once, e.g. three
			// pieces for layer3Number 3.
			if(actBgCat != 5 && actBgCat != 6)
				if(layer3id >= layer3order.Length) layer3id = 0;
			
			GameObject tmp = null;
			tmp = OT.CreateObject(bgSets[actBgCat].layer3Name);
			tmp.tag = "bgLayer3Sprite";
			tmp.transform.parent = layer3Helper;
			Vector3 localPos = tmp.transform.localPosition;
			localPos.z = 2;
			tmp.transform.localPosition = localPos;
			
			if(lastLayer3 && enableLayer3)
				posX = lastLayer3.transform.localPosition.x + lastLayer3.transform.localScale.x;
			tmp.GetComponent<bgFunctions>().Initialize(posX, 0,rand,2);
			lastLayer3 = tmp.transform;
			
			if(actBgCat == 1 || actBgCat == 2 || actBgCat == 8)
			{
				rand = Random.Range(0,2);
				
				if(rand != 0)
					enemyControl.Create(0,0,3);
			}
				
				enableLayer3 = true;
		}
		else enableLayer3 = false;
	}
	
	/// <summary>
	/// Places the next layer1 piece flush after lastBackground, chooses it by phase (end, start, or
	/// shuffled body), adds decor in category 0, and switches category after an end piece.
	/// </summary>
	public virtual void CreateBackground(float posX)
	{
		bool type1 = false;
		bool type2 = false;
		
		if(oldBgClose)
		{
			if(actBgCat != 0)
				rand = bgSets[actBgCat].layer1EndId;
			else{
				// Random.Range(1,4) yields 1-3 and 3 is remapped, so category 0 ends and starts on
				// piece 1, 2 or 4.
				rand = Random.Range(1,4);
				if(rand == 3) rand = 4;
			}
			
		}
		else if(!newBgisSet)
		{
			if(actBgCat == 0)
				{
					rand = Random.Range(1,4);
					if(rand == 3) rand = 4;
				}
			else
				{
					rand = bgSets[actBgCat].layer1StartId;
					type1 = true;
				}
				
			// Each new set gets its own random duration from its changeTime range.
			nextBgChangeTime = Time.time + Random.Range(bgSets[actBgCat].changeTime.min, bgSets[actBgCat].changeTime.max);
			newBgisSet = true;
			type2 = true;
		}
		else 
		{
			// Body pieces cycle through the shuffled order; in other categories the +1 shifts
			// values 1..n to 2..n+1.
			rand = layer1order[layer1id];
			layer1id++;
			if(layer1id >= layer1order.Length) layer1id = 0;
			
			if(actBgCat != 0)
				rand++;
			
		}
		GameObject tmp = null;
		tmp = OT.CreateObject(bgSets[actBgCat].layer1Name);
		tmp.transform.parent = layer1Helper;
		tmp.tag = "bgSprite";
		Vector3 localPos = tmp.transform.localPosition;
		localPos.z = 0;
		tmp.transform.localPosition = localPos;
		
		if(lastBackground)
			posX = lastBackground.transform.localPosition.x + lastBackground.transform.localScale.x;
		
		// The first piece of a set overlaps the previous one by 0.05.
		if(type2) posX-= 0.05f;
			
		tmp.GetComponent<bgFunctions>().Initialize(posX, 0,rand - 1,0);
		// Decorelem létrehozása
		
		if(actBgCat == 0)
		{
			int dec = 0;
			if(dec == 0)
			{
				// Values 2 and 3 (half the draws) choose the farther of each decor type's two
				// offsets.
				int dorcType = Random.Range(0,4);
				int decType;
				GameObject decorTmp = null;
				float decX = 0;
				// Piece 1 takes decor type 1-3 and pieces 2-4 take type 2-3; higher pieces get
				// none.
				if(rand == 1)
				{
					decType = Random.Range(1,4);
					decorTmp = OT.CreateObject("Decor_"+decType);
					decorTmp.transform.parent = layer1Helper;
					
					if(decType == 1)
						if(dorcType > 1)
							decX = posX + 4.85921f;
						else
							decX = posX + 2.66949500f;
					else if(decType == 2)
						if(dorcType > 1)
							decX = posX + 6.6f;
						else
							decX = posX + 0.9544122f;
					else if(decType == 3)
						if(dorcType > 1)
							decX = posX + 6.587866f;
						else
							decX = posX + 0.9372827f;
					decorTmp.GetComponent<decorFunctions>().Initialize(decX);
				}
				else if(rand > 1 && rand < 5)
				{
					decType = Random.Range(2,4);
					decorTmp = OT.CreateObject("Decor_"+decType);
					decorTmp.transform.parent = layer1Helper;
					
					if(decType == 2)
						if(dorcType > 1)
							decX = posX + 6.6f;
						else
							decX = posX + 0.9544122f;
					else if(decType == 3)
						if(dorcType > 1)
							decX = posX + 6.587866f;
						else
							decX = posX + 0.9372827f;
					decorTmp.GetComponent<decorFunctions>().Initialize(decX);
				}
			}
		}
		
		lastBackground = tmp.transform;
		
		if(actBgCat == 0)
		{
			// The layer2 x is tmp's world x minus layer2Helper's x, shifted by a term that depends
			// on gameControl.cameraRight.
			if(rand == 6)
				CreateLayer2((-1 * layer2Helper.position.x) + tmp.transform.position.x - 0.1f * (gameControl.cameraRight + 6) + 0.6f);
		}
		else if(type1)
		{
			// A set's start piece seeds the first layer2 and layer3 pieces, which later chain on
			// their own.
			CreateLayer2(((-1 * layer2Helper.position.x) + tmp.transform.position.x) - 0.1f * (gameControl.cameraRight + 6));
			CreateLayer3(((-1 * layer3Helper.position.x) + tmp.transform.position.x) - 0.3f * (gameControl.cameraRight + 7));
		}
		
		if(oldBgClose)
		{
			oldBgClose = false;
			newBgisSet = false;
			
			if(actBgCat == 0)
			{
				// Random.Range(1,9) picks category 1-8.
				actBgCat = Random.Range(1,9);
				layer1order = new int[bgSets[actBgCat].layer1Number - 2]; // comsterail és a kilépési rész nem kerül bele
				// The shuffle works in place, so the returned array need not be stored.
				CreateArray(layer1order);
				layer2order = new int [bgSets[actBgCat].layer2Number];
				CreateArray(layer2order);
				layer3order = new int [bgSets[actBgCat].layer3Number];
				CreateArray(layer3order);
				
				layer1id = 0;
				layer2id = 0;
				layer3id = 0;	
			}
			else 
			{
				// Leaving a set always returns to category 0 with its fixed 8/4 piece orders.
				actBgCat = 0;
				layer1order = new int[8];
				layer1order = CreateArray(layer1order);
				layer2order = new int[4];
				layer2order = CreateArray(layer2order);
				
				layer1id = 0;
				layer2id = 0;
			}
		}
	}
	
	public virtual int[] RandomizeArray(int[] arr)
	{
		int tmp;
		int rand;
		
		for (int i = arr.Length-1; i > 0; i--)
		{
			// Fisher-Yates shuffle: Random.Range's int max is exclusive, so the swap index is
			// 0..i.
			rand = Random.Range(0,i+1);
			tmp = arr[i];
			arr[i] = arr[rand];
			arr[rand] = tmp;
		}
		return arr;
	}
	
	/// <summary>
	/// Fills 1..Length, e.g. 1,2,3,4 for Length 4, then returns a random permutation of the same
	/// array.
	/// </summary>
	public virtual int[] CreateArray(int[] arr)
	{
		for(int i = 0; i < arr.Length; i++)
			arr[i] = i+1;
			
		return RandomizeArray(arr);
	}
}
