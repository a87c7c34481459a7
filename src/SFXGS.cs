/*
 * A pet that tracks 4 units ahead of the player and cycles a titan mode. Every reFreshTime seconds
 * Skill enlarges its Mode child and lets the Enermy and Pet layers collide. Ten seconds later
 * ReleaseTitan undoes both. Touching Ground sets an upward speed of 5, and in titan mode Hazard or
 * Enermy contacts spawn bombs.
 */
using UnityEngine;

public class SFXGS : SFPatBase {

	private GameObject Clone;
	
	private bool isTitan;
	private float titanStartTime;
	
	// Update is called once per frame
	void Update () {
		Vector3 pos=transform.position;
		// Lerp clamps t to 1, so once Time.time reaches 1 the pet's x is set directly to the
		// player's x plus 4.
		pos.x=Mathf.Lerp(pos.x,Player.position.x+4,Time.time);
		transform.position=pos;
		if (Time.time-time>reFreshTime) {
			Skill();
			time=Time.time;
			// Resetting titanStartTime with each Skill call makes the 10-second release count from
			// the latest activation.
			titanStartTime=Time.time;
		}
		if (Time.time-titanStartTime>10 && isTitan) {
			ReleaseTitan();
		}
	}
	
	/// <summary>
	/// 技能表现
	/// </summary>
	public override void Skill()
	{
		isTitan=true;
		// At m_level 2 the titan scale is 1.1 times 2, or 2.2, and ReleaseTitan sets it back to
		// 1.1.
		transform.FindChild("Mode").localScale=Vector3.one*(1+m_level*0.05f)*2;
		Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Enermy"),LayerMask.NameToLayer("Pet"),false);
	}
	
	private void ReleaseTitan()
	{
		isTitan=false;
		transform.FindChild("Mode").localScale=Vector3.one*(1+m_level*0.05f);
		Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Enermy"),LayerMask.NameToLayer("Pet"),true);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.layer==LayerMask.NameToLayer("Ground")) {
			Vector2 velocity=rigidbody2D.velocity;
			velocity.y=5;
			rigidbody2D.velocity=velocity;
			if (isTitan) {
				audio.Play();
			}
		}
		if (isTitan) {
			if (other.gameObject.tag=="Hazard") {
					SFEffectCreator.GetSingleTone().GetBombBoom(transform.position);
			}
			if (other.gameObject.tag=="Enermy") {
					SFEffectCreator.GetSingleTone().GetBombBoom(transform.position);
			}
		}
	}
}
