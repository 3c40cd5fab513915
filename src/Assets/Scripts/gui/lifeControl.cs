/*
 * Builds a row of life icons under parentObj, one per allowed life, and animates single icons out
 * or back in as the player loses or gains a life. Awake stores the single instance in the static
 * Instance, so other code can call decreaseLife and increaseLife without a reference. Both look
 * icons up by their Life_n names, so the naming in myCreateLifePool must stay in step with those
 * lookups.
 */
using UnityEngine;

public class lifeControl : MonoBehaviour {
	public Transform lifePrefab;
	public Transform parentObj;
	private Transform[] lifePool = new Transform[0];
	private GameObject obj;
	private UISprite uiSprite;
	private int actLife;
	
	[System.NonSerialized]
	public static lifeControl Instance;
	public virtual void Awake (){
		Instance = this;
	}
	
	public virtual void OnEnable(){
		myCreateLifePool(playerControl.playerLife, int.Parse(Settings.playerLife));
	}
	
	public virtual void myCreateLifePool (int num, int maxLife){
		int i=0;
		
		// Old icons are destroyed first so that re-enabling does not stack a second row.
		if(lifePool.Length != 0){
			i=0;while(i < lifePool.Length){
				Destroy(lifePool[i].gameObject);
				i = i+1;
			}
		}
		
		lifePool = new Transform[maxLife];
		i=0;while(i < maxLife){
			// Icons run leftward from x -16 in steps of 40, so the third icon (i = 2) sits at x
			// -96.
			lifePool[i] = (Transform)Instantiate(lifePrefab, new Vector3(-1*i*40 - 16,0,0), Quaternion.identity);
			lifePool[i].name = "Life_"+(i+1);
			lifePool[i].transform.parent = parentObj;
			lifePool[i].transform.localScale = new Vector3(1,1,1);
			lifePool[i].transform.localPosition = new Vector3(-1*i*40 - 16,0,0);
			i = i+1;
		}
		if(num < maxLife ){
			actLife = num;
			// Icons at index actLife and above are faded after 0.2 seconds; with 2 of 3 lives
			// left, only Life_3 is hidden.
			Invoke("Hide", 0.2f);
		}
	}
	
	public virtual void Hide (){
		var i=0;for ( i = actLife; i < lifePool.Length; i++){
			obj = GameObject.Find("Life_"+(i+1)+"/life_full");
			
			if(!obj) return;
			
			obj.transform.localScale = new Vector3(64,64,1);
			uiSprite = obj.GetComponent(typeof(UISprite)) as UISprite;
			uiSprite.color = new Color(1,1,1,0);
		}
	}
	
	public virtual void mydecreaseLife (){
		// Targets the icon just past the current life count, so playerLife must already be
		// decremented: going from 3 to 2 fades Life_3.
		obj = GameObject.Find("Life_"+(playerControl.playerLife+1)+"/life_full");
		TweenColor.Begin(obj, 0.5f, new Color(1,1,1,0));
		TweenScale.Begin(obj, 0.5f, new Vector3(64,64,1));
	}
	
	public virtual void myincreaseLife (){
		print("Life_"+(playerControl.playerLife)+"/life_full");
		// Here playerLife must already be incremented, and the icon named by the new count is
		// restored.
		obj = GameObject.Find("Life_"+(playerControl.playerLife)+"/life_full");
		TweenColor.Begin(obj, 0.01f, new Color(1,1,1,1));
		TweenScale.Begin(obj, 0.5f, new Vector3(32,32,1));
	}
		
	public static void decreaseLife (){
		Instance.mydecreaseLife();
	}
	
	public static void increaseLife (){
		Instance.myincreaseLife();
	}
}
