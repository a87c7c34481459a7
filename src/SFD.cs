/*
 * A pet skill that plays its sound and spawns the Wave prefab at the pet's position.
 */
using UnityEngine;

public class SFD : SFPatBase {
	public GameObject Wave;
	private GameObject Clone;
	
	public override void Skill()
	{
		audio.Play();
		Clone=Instantiate(Wave,transform.position,Quaternion.identity) as GameObject;
	}
}
