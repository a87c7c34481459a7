/*
 * A pet skill that plays its sound, spawns the SuperDrink prefab at the player's position, then
 * calls UtrMan on the player's SFCharactor.
 */
using UnityEngine;

public class SFATM : SFPatBase {

	public GameObject SuperDrink;
	
	private GameObject Clone;
	
	/// <summary>
	/// 技能
	/// </summary>
	public override void Skill()
	{
		audio.Play();
		Instantiate(SuperDrink,SFGameManager.Manager().GetPlayerObj().transform.position,Quaternion.identity);
		SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().UtrMan();
	}
}
