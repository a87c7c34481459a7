/*
 * Registers its object with SFGameManager, deactivates it, and puts the object and its direct
 * children on the Ground layer.
 */
using UnityEngine;

public class SFFlyingRoad : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		SFGameManager.Manager().ImAFlyingRoad(this.gameObject);
		
		this.gameObject.SetActive(false);
		
		transform.gameObject.layer = LayerMask.NameToLayer("Ground");
		
		foreach(Transform child in transform){
			child.gameObject.layer = LayerMask.NameToLayer("Ground");
		}
	}
	
}
