/*
 * On each attack, grants extra attack equal to twice the owner's damage for 25 of the 99 possible
 * rolls.
 */
using UnityEngine;

public class SFHeiSeHuaJi : SFWeaponBase
{
	public override void AttackEffect(GameObject Target,GameObject Owner)
	{
		if(Random.Range(0,99) < 25)//25% percentage
		{
			SFCharactor charactor = Owner.GetComponent<SFCharactor>();
			// Random.Range(2,3) on ints always returns 2, so a damage of 40 gives 80 extra.
			charactor.SetExtraATK(charactor.GetDamage() * Random.Range(2,3));
		}
	}
}
