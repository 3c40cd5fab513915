/*
 * Fills the label with one randomly picked tip, prefixed with "TIP - ", on the first Update only;
 * integer Random.Range excludes its upper bound, so the index stays inside publicTips.
 */
using UnityEngine;

public class labelControl : MonoBehaviour {
	public UILabel label;
	private bool initialize = true;
	public virtual void Start (){
	}
	public virtual void Update (){
		if(initialize){
			label.text = "TIP - "+Settings.publicTips[Random.Range(0, Settings.publicTips.Length)];
			initialize = false;
		}
	}
}
