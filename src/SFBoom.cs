/*
 * On trigger contact, destroys "Hazard" objects or sends "Enermy" objects UnderAttack with 50,
 * spawning smoke at that object in either case.
 */
using UnityEngine;

public class SFBoom : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag =="Hazard"){
			
			Destroy(other.gameObject);
			
			SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
		}

		if(other.gameObject.tag == "Enermy"){
			
			other.gameObject.SendMessage("UnderAttack",50,SendMessageOptions.DontRequireReceiver);
			
			SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
		}
	}
}
