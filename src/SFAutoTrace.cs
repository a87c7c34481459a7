/*
 * Follows the "Player"-tagged object: snaps onto it whenever this object's x is smaller, and eases
 * toward it every frame.
 */
using UnityEngine;

public class SFAutoTrace : MonoBehaviour {
	
	private Transform Target;
	void Start () {
		Target = GameObject.FindWithTag("Player").transform;
	}
	
	void Update () {
		
		if(transform.position.x < Target.position.x){
			transform.position = Target.position;
		}
		
		transform.position = Vector3.Lerp(transform.position,Target.position,Time.deltaTime * 10.0f);

	}
}
