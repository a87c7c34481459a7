/*
 * Counts attacks. On every 20th, it calls SetHealth(1) and grants 50 to 79 extra attack, then
 * resets the count.
 */
using UnityEngine;

public class SFQingLongYanYueDao : SFWeaponBase {
	int times;
	public override void AttackEffect(GameObject Target, GameObject Owner)
	{
		times++;
		if(times >= 20)
		{
			Owner.GetComponent<SFCharactor>().SetHealth(1);
			Owner.GetComponent<SFCharactor>().SetExtraATK(Random.Range(50,80));
			times = 0;
		}
	}
}
