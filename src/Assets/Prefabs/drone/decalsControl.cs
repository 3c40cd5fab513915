/*
 * Spawns floor and ceiling decal objects through OT by name and parents them under layer. Each
 * decal is placed 1.5 units left of the camera's X while keeping the prefab's Y. Start stores the
 * component in Instance, and the static CreateDecalDown and CreateDecalUp forward to it, so they
 * depend on Start having run.
 */
using UnityEngine;

[System.Serializable]
public class decalsControl : MonoBehaviour {

	public int[] decalsUp;
	public int[] decalsDown;
	
	public Transform layer;
	
	public Transform mainCamera;
	
	[System.NonSerialized]
	public static decalsControl Instance;
	
	GameObject decal;
	float posX;
	
	public virtual void Start()
	{
		Instance = this;
	}
	public virtual void myCreateDecalDown(int itemId)
	{
		// An id of 0 picks a random entry from decalsDown; any other id goes straight into the
		// object name.
		if(itemId == 0)
			itemId = decalsDown[Random.Range(0, decalsDown.Length)];
			
		decal = OT.CreateObject("Decal_"+itemId);
		decal.transform.parent = layer;
		
		// Only X is replaced; the new position reuses the sprite's own Y.
		posX = mainCamera.position.x - 1.5f;
		((OTSprite)decal.GetComponent(typeof(OTSprite))).position = new Vector2(posX, ((OTSprite)decal.GetComponent(typeof(OTSprite))).position.y);
	}

	public virtual void myCreateDecalUp(int itemId)
	{
		if(itemId == 0)
			itemId = decalsUp[Random.Range(0, decalsUp.Length)];
			
		decal = OT.CreateObject("DecalCeil_"+itemId);
		decal.transform.parent = layer;
		
		posX = mainCamera.position.x - 1.5f;
		((OTSprite)decal.GetComponent(typeof(OTSprite))).position = new Vector2(posX, ((OTSprite)decal.GetComponent(typeof(OTSprite))).position.y);
	}
	
	public static void CreateDecalDown(int itemId)
	{
		Instance.myCreateDecalDown(itemId);
	}

	public static void CreateDecalUp(int itemId)
	{
		Instance.myCreateDecalUp(itemId);
	}
	
}
