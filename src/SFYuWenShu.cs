/*
 * Each attack adds 2 to a stored energy value, calls SetEnergy(1) on the game manager, and grants
 * that stored value as extra attack. When the value reaches the owner's level times 5, it is
 * granted once more and reset. At level 3 the threshold is 15, reached on the 8th attack at 16. At
 * level 0 it resets after every attack.
 */
using UnityEngine;

public class SFYuWenShu : SFWeaponBase {
	private int m_Energy;
	public override void AttackEffect(GameObject Target, GameObject Owner)
	{
		m_Energy += 2;
		int level = Owner.GetComponent<SFCharactor>().m_Level;
		SFGameManager.Manager().SetEnergy(1);
		Owner.GetComponent<SFCharactor>().SetExtraATK(m_Energy);
		if(m_Energy >= level * 5)
		{
			Owner.GetComponent<SFCharactor>().SetExtraATK(m_Energy);
			m_Energy = 0;
		}
	}
}
