/*
 * Moves a group of coins left at gameControl.Speed while canMove is set. Once the group passes x =
 * -6, it returns to its Awake position and sets gameControl.objectCreated.
 */
using UnityEngine;

[System.Serializable]
public class coinGroup : MonoBehaviour {
	
	public int width;
	public int height;
	
	Transform myTransform;
	
	Vector3 defPlace;
	
	public bool canMove;
	
	public virtual void Awake()
	{
		myTransform	= transform;
		defPlace = myTransform.position;
	}
	
	public virtual void Update()
	{
		if(canMove)
			myTransform.Translate(Vector3.left * Time.smoothDeltaTime * gameControl.Speed);
	}

	public virtual void LateUpdate()
	{
		// The reset runs only while gameControl.objectCreated is false, and this group then sets
		// it to true.
		if(canMove && !gameControl.objectCreated)
			if(myTransform.position.x < -6)
			{
				gameControl.objectCreated = true;
				canMove = false;
				myTransform.position = defPlace;
			}
	}
	
	public virtual void Reset()
	{
		myTransform.position = defPlace;
	}
}
