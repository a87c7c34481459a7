/*
 * A pet skill that passes 10 plus m_level to SetEnergy, so level 2 gives 12, and shows a recover
 * effect.
 */
using UnityEngine;

public class SFAlpaka : SFPatBase {

	public override void Skill()
	{
		AddEnergy();
		audio.Play();
	}
	
	void AddEnergy()
	{
		SFGameManager.Manager().SetEnergy(10+m_level);
		SFEffectCreator.GetSingleTone().GetHealthRecoverEffect(transform.position,transform);
	}
}
