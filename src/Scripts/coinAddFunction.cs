/*
 * Shows a yellow floating label near a given height that rises or sinks and fades out. iTween
 * drives the movement, and its callbacks set the label's alpha and hand the object to
 * hitControl.DeleteObject2 when the fade completes.
 */
using UnityEngine;

[System.Serializable]
public class coinAddFunction : MonoBehaviour
{
	public UILabel myLabel;
	public Transform myTransform;
	private float targetY;
	
	public virtual void Initialize(Transform layer, float posY)
	{
		gameObject.active = true;
		myTransform.parent = layer;
		myTransform.localScale = new Vector3(32,32,1);
		myLabel.color = new Color(1, 1, 0, 1);
		myTransform.localPosition = new Vector3(130,-450,32);
		
		// Below 2.5 the label starts 0.5 above posY and moves 0.6 up (posY 1 gives 1.5 then 2.1);
		// otherwise it starts 0.5 below and moves down.
		if(posY < 2.5f)
		{
			Vector3 pos = myTransform.position;
			pos.y = posY+0.5f;
			myTransform.position = pos;
			targetY = myTransform.position.y + 0.6f;
		}
		else
		{
			Vector3 pos = myTransform.position;
			pos.y = posY-0.5f;
			myTransform.position = pos;
			targetY = myTransform.position.y - 0.6f;
		}
		
		iTween.MoveTo(myLabel.gameObject, iTween.Hash("y",targetY,"time", 1f,"easetype",iTween.EaseType.easeOutQuad));
		// Fades alpha 1 to 0 over 0.75 s after a 0.25 s delay, ending with the 1 s move.
		iTween.ValueTo(myLabel.gameObject,iTween.Hash("from", 1f, "to", 0f, "time", 0.75f,"delay",0.25f, "onupdatetarget",gameObject, "onupdate","alphaUpdateCallBack","oncompletetarget",gameObject, "oncomplete","alphaFinishCallBack","easetype", iTween.EaseType.linear));
	}
	
	public virtual void alphaUpdateCallBack(float val)
	{
		myLabel.color = new Color(1, 1, 0, val);
	}
	
	public virtual void alphaFinishCallBack()
	{
		hitControl.DeleteObject2(this);
	}
}
