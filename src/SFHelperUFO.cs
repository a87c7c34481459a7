/*
 * Rescue flight. In stage 0, the UFO eases toward a point 2 left of and 2 above the camera,
 * carrying the player 1.5 units below it. When it reaches y 1.5 it calls Revive and switches to
 * stage 1, flying up and to the right. The object is destroyed once it rises above y 6.
 */
using UnityEngine;

public class SFHelperUFO : MonoBehaviour
{

	private Transform player;
	private Vector3 offset = new Vector3(0,-1.5f,0);
	private Vector3 targetPos = new Vector3(-2,2,0);
	private int stage;
	// Use this for initialization
	void Start ()
	{
		player = SFGameManager.Manager().GetPlayerObj().transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch(stage)
		{
		case 0:
			if(transform.position.y >= 1.5f)
			{
				SFGameManager.Manager().Revive();
				stage = 1;
			}else
			{
				player.position = transform.position + offset;
				Vector3 pos = Camera.main.transform.position;
				pos.z = 0;
				// The Lerp factor is deltaTime*5: at 60 fps the UFO closes about 8% of the
				// remaining gap each frame.
				transform.position = Vector3.Lerp(transform.position,pos + targetPos ,Time.deltaTime * 5);
			}
			break;
		case 1:
			Fly();
			break;
		}
		// This check runs in both stages.
		if(transform.position.y > 6)
		{
			Destroy(gameObject);
			System.GC.Collect();
		}
	}

	void Fly()
	{
		// The direction (3,1,0) is not normalized, so the speed is about 5 times the square root
		// of 10, roughly 15.8 units per second.
		Vector3 direction = Vector3.right *3 + Vector3.up;
		transform.Translate(direction * 5 * Time.deltaTime);
		// Resets rotation so that the local-space Translate moves along world right and up.
		transform.rotation = Quaternion.Euler(new Vector3());
	}
}
