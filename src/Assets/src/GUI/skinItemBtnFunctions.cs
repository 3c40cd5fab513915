/*
 * On click, asks the parent object's components to run Select.
 */
using UnityEngine;

public class skinItemBtnFunctions : MonoBehaviour {

	public void OnMouseUpAsButton(){
		transform.parent.SendMessage("Select");
	}
		
}
