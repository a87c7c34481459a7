/*
 * An armor whose Special sets extra coin to 2.5 percent per player level, so level 4 gives 0.1.
 * Its ArmorEffect sets extra attack to 20 per level and animation speed to 1.25.
 */
using UnityEngine;

public class SFXueShiFu : SFArmorBase {

	public override void Special()
	{
		int personLev=SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().m_Level;
		SFGameManager.Manager().SetEXTCoin(personLev*2.5f*0.01f);
	}

	public override void ArmorEffect(GameObject Target, GameObject Owner)
	{
		SFCharactor charactor=Owner.GetComponent<SFCharactor>();
		charactor.SetExtraATK(charactor.m_Level*20);
		charactor.anim.speed=1.25f;
	}
}
