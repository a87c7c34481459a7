/*
 * Call spawns Obj with this object's position and rotation, then destroys this object.
 */
using UnityEngine;

public class SFCallEffect : MonoBehaviour {
	public GameObject Obj;
	
	private void Call()
	{
		Instantiate(Obj,transform.position,transform.rotation);
		Destroy(gameObject);
	}
}
