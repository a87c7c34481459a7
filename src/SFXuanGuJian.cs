/*
 * Calls SetEnergy(2) on the owner on every attack, and SetHealth(1) on every 50th attack.
 */
using UnityEngine;

public class SFXuanGuJian : SFWeaponBase {
	int times;
	public override void AttackEffect(GameObject Target, GameObject Owner)
	{
		Owner.GetComponent<SFCharactor>().SetEnergy (2);
		times++;
		if(times >= 50)
		{
			Owner.GetComponent<SFCharactor>().SetHealth(1);
			times = 0;
		}
	}
}
