/*
 * Hit box on a child of an SFSword. On touching an "Enermy"-layer object, it sends UnderAttack
 * with 50, sets the parent sword back to following, and spawns a hit effect.
 */
using UnityEngine;

public class SFKiddySword : MonoBehaviour
{
	private SFSword m_sword;
	void Start () {
		// The parent must carry SFSword, or the TurnBack call below fails.
		m_sword = transform.parent.GetComponent<SFSword>();
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.layer == LayerMask.NameToLayer("Enermy"))
		{
			other.gameObject.SendMessage("UnderAttack",50,SendMessageOptions.DontRequireReceiver);
			m_sword.TurnBack();
			SFEffectCreator.GetSingleTone().GetHitEffect(other.transform.position);
		}
	}
}
