/*
 * A pet skill that sets the player's extra attack to 25 times (1 + m_level), so level 2 gives 75.
 */
using UnityEngine;

public class SFCat : SFPatBase {

	public override void Skill()
	{
		audio.Play();
		SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().SetExtraATK(25*(1+m_level));
	}

}
