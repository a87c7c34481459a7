using UnityEngine;

/// <summary>
/// At most once every 5 seconds, an attack spawns an electricity bolt at the target, moving right
/// at 8 units per second.
/// </summary>
public class SFLiangYinQiang : SFWeaponBase {
	/// <summary>
	/// Starting at -5 lets any attack after time 0 fire at once.
	/// </summary>
	float lastBoltTime = -5;

	public override void AttackEffect(GameObject Target, GameObject Owner)
	{
		if(Time.time - lastBoltTime > 5)
		{
			SFEffectCreator.GetSingleTone().GetElectricityBolt(Target.transform.position).rigidbody2D.velocity = new Vector2(8,0);
			lastBoltTime = Time.time;
		}
	}
}
