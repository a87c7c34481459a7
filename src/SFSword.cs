/*
 * Flying-sword companion with two stages. Stage 0 hovers 1 left of and 0.5 above the player with a
 * bob. Stage 1 flies at the target at 24 units per second. An "Enermy" contact starts an attack at
 * most once every 5 seconds, and since time starts at 0, the first attack is possible after 5
 * seconds. TurnBack returns the sword to stage 0 and its resting rotation. It is called here when
 * the target is gone and by SFKiddySword on a hit.
 */
using UnityEngine;

public class SFSword : MonoBehaviour
{
	private Transform Player;
	private Quaternion m_restRotation;
	private float angle;
	private int stage;
	private float lastAttackTime;
	private Transform Target;

	void Start ()
	{
		Player = SFGameManager.Manager().GetPlayerObj().transform;
		m_restRotation = Quaternion.Euler(new Vector3(0, 0, 250));
		transform.rotation = m_restRotation;
	}

	void Update ()
	{
		switch(stage)
		{
		case 0:
			Follow();
			break;
		case 1:
			Attack();
			break;
		}
	}
	void Attack()
	{
		// A destroyed target compares as false here, which sends the sword back.
		if(Target)
		{
			transform.right = Target.position - transform.position;
			// Re-aims every frame and moves along the new local right, so the sword homes in on a
			// moving target.
			transform.Translate(Vector3.right * 24 * Time.deltaTime);
		}else
		{
			TurnBack();
		}
	}

	void Follow()
	{
		Vector3 tempPos = Player.position;
		tempPos.x--;
		tempPos.y += 0.5f;
		angle += Time.deltaTime * 15;
		float bob = Mathf.Cos(angle);
		bob *= 0.5f;
		tempPos.y = Mathf.Lerp(tempPos.y,tempPos.y + bob,Time.deltaTime*2);
		transform.position = tempPos;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.layer == LayerMask.NameToLayer("Enermy") && Time.time - lastAttackTime > 5)
		{
			stage = 1;
			lastAttackTime = Time.time;
			Target = other.transform;
		}
	}

	public void TurnBack()
	{
		stage = 0;
		transform.rotation = m_restRotation;
	}
}
