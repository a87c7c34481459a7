/*
 * Effect asks the game manager to recover 10 energy.
 */
using UnityEngine;

public class SFRecoverEnergy : SFAttackEffectBase
{
	public void Effect()
	{
		SFGameManager.Manager().RecoverEnergy(10);
	}
}
