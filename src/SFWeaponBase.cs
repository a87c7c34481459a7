using UnityEngine;

/// <summary>
/// Base of the weapons. The spawned weapon hands itself to the hero, whose hits then add m_ATK to
/// the damage and call AttackEffect.
/// </summary>
public class SFWeaponBase : MonoBehaviour {

    public int m_ATK;

	void Start () {
        SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().ImTheWeapon(gameObject);
	}

    public virtual void AttackEffect(GameObject Target,GameObject Owner)
    {
    }
}
