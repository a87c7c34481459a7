/*
 * Drifts a cloud left at speed units per second and wraps it to 7 units ahead of the camera once
 * it is 7 behind.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {
	public float speed = 3;

	// Update is called once per frame
	void Update () {
		if (Camera.main.transform.position.x - transform.position.x  > 7) {
			Vector3 pos=transform.position;
			pos.x=Camera.main.transform.position.x+7;
			transform.position=pos;
		}
		transform.Translate(Vector3.left*Time.deltaTime*speed);
	}
}
