/*
 * A turret that fires a single arrow. The first frame the player is within ShotDist horizontally,
 * it plays the shoot sound through the AudioSource added in Start. It then spawns Arrow at
 * ShootPoint, turned by ConvertAngle, and clears ShootNow for good.
 */
using UnityEngine;

public class Shoot : MonoBehaviour 
{
	private Transform Player;
	
	bool ShootNow = true;
	
	Transform ShootPoint;
	
	float ShotDist = 8f;
	
	public Transform Arrow;
	
	Vector3 attackPoint;
	
	void Start()
	{
		Player = SFGameManager.Manager().GetPlayerObj().transform;
		ShootPoint = transform.FindChild("ShootPoint");
		gameObject.AddComponent<AudioSource>();
	}
	// Update is called once per frame
	void Update () 
	{
		if (Mathf.Abs(transform.position.x-Player.position.x)<=ShotDist && ShootNow)
		{
			audio.clip = SoundPlayer.GetSoundPlayer().GetShootSound();
			audio.Play();
			float ang = ConvertAngle();
			
			if (Arrow)
			{
				Instantiate(Arrow, ShootPoint.position, Quaternion.Euler(0f,0f,ang));
			}

			ShootNow = false;
		}
	}
	
	float ConvertAngle()
	{
		// The vector runs from the player to ShootPoint. A player directly left at the same height
		// gives 0°, and one directly below gives 90°.
		float dx = ShootPoint.position.x - Player.position.x;
		
		float dy = ShootPoint.position.y - Player.position.y;
		
		float radians = Mathf.Atan2(dy,dx);
		
		// This converts from radians to degrees for Quaternion.Euler.
		return radians * 180 / Mathf.PI;
	}
}
