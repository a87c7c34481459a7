/*
 * Counts attacks and spawns a bomb explosion at the target on every 10th one, then resets the
 * count.
 */
using UnityEngine;

public class SFKaiShanFu : SFWeaponBase {
	int times;
	public override void AttackEffect(GameObject Target, GameObject Owner)
	{
		times++;
		if(times >= 10)
		{
			SFEffectCreator.GetSingleTone().GetBombBoom(Target.transform.position);
			times = 0;
		}
	}
}
