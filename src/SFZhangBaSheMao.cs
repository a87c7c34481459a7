/*
 * Each attack calls SetEnergy(1) and banks 10 extra attack. Every 10th attack grants the 100
 * banked and resets both counters.
 */
using UnityEngine;

public class SFZhangBaSheMao : SFWeaponBase {
	int times;
	int EXATK;
	public override void AttackEffect(GameObject Target, GameObject Owner)
	{
		Owner.GetComponent<SFCharactor>().SetEnergy (1);
		times++;
		EXATK += 10;
		if(times >= 10)
		{
			times = 0;
			Owner.GetComponent<SFCharactor>().SetExtraATK(EXATK);
			EXATK = 0;
		}
	}
}
