/*
 * A pet skill that destroys the previous coin attracter, if any, and parents a new CoinAtracter
 * instance to the pet, so only the newest is kept.
 */
using UnityEngine;

public class SFPig : SFPatBase {
	public GameObject CoinAtracter;
	
	private GameObject Clone;
	
	/// <summary>
	/// 技能表现
	/// </summary>
	public override void Skill()
	{
		if (Clone) {
			Destroy(Clone);
		}
		Clone=Instantiate(CoinAtracter,transform.position,Quaternion.identity) as GameObject;
		Clone.transform.parent=transform;
	}
	
}
