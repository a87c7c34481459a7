/*
 * Base for damageable objects: a public health value, a three-state enum, empty virtual damage
 * hooks, and shared helpers that spin the object at five turns per second and disable it. Over
 * here only untags the object and makes it a trigger; it does not destroy it.
 */
using UnityEngine;

public class SFHealth : MonoBehaviour {
	public int health;
	
	public enum BaseState
	{
		normal,
		hitToOver,
		StepToOver,
	}
	public BaseState m_BaseState;
	
	public virtual void UnderAttack(int harm)
	{
		
	}
	
	public virtual void MustHit(int harm)
	{
		
	}
	
	
	public void StepToOver()
	{
		transform.Rotate(Vector3.forward*1800*Time.deltaTime);
	}
	public void HitToOver()
	{
		transform.Rotate(-Vector3.forward*1800*Time.deltaTime);		
	}
	
	public void  Over()
	{
		rigidbody2D.isKinematic = false;
		collider2D.isTrigger = true;
		gameObject.tag = "Untagged";
	}
}
