/*
 * A scenery tree that scrolls left at half the player's current speed. Once it is more than
 * distanceToChangePos behind the camera, it is moved to 10 units ahead.
 */
using UnityEngine;

public class SFCountrysideTree : MonoBehaviour {

	private SFCharactor m_Charactor;
	public float distanceToChangePos = 16;
	public float Speed = 2;
	// Use this for initialization
	void Start () {
		m_Charactor=GameObject.FindGameObjectWithTag("Player").GetComponent<SFCharactor>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.main.transform.position.x - transform.position.x  > distanceToChangePos) {
			Vector3 pos=transform.position;
			pos.x=Camera.main.transform.position.x+10;
			transform.position=pos;
		}
		// Speed is recomputed every frame from the player, so any value set in the Inspector is
		// overwritten.
		Speed=m_Charactor.GetSpeed()*0.5f;
		transform.Translate(Vector3.left*Time.deltaTime*Speed);
	}
}
