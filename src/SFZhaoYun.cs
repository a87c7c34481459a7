/*
 * Sets up the player character's special voice, a chance to dodge hits at low health, and extra
 * damage on the hits it lands.
 */
using UnityEngine;
//主角模型类
//滞空二段跳
//冲刺粒子特效
public class SFZhaoYun : SFCharactor
{
	
	public SFZhaoYun():base()
	{
		
	}
	
	
	public override void LoadSpecialObj ()
	{
		m_Voice.m_Specail = Resources.Load ("Sound/Voice/JuHuaNaLai") as AudioClip;
	}

	public override bool isAttackEffect ()
	{
		if(GetHealth()<=(GetMaxHealth()/3))
		{
			// Range(0,9) gives 0 to 8, so at or below a third of max health only 7 or 8, two
			// chances in nine, let the hit land.
			if(Random.Range(0,9)>=7)
			{
				return true;
			}
			else
			{
				m_Face.Complacent();
				SFPopNumManager.GetManager().PopMiss(transform.position);
				return false;
			}
		}
		return true;
	}
	
	//跳跃模式
	public override void TrebleJumpBehaviour ()
	{
		AirSpeed();
	}

	//冲刺模式
	public override void RampageBehaviour()
	{
		RampageClone = Instantiate(m_Rampage,transform.position,transform.rotation) as GameObject;
		RampageClone.transform.parent = transform;
		Destroy(RampageClone, RampageTime);
	}

	public override void HitTheTarget (GameObject t, Vector3 pos)
	{
		if (isRampageing) 
		{
			// This is set before the low-health step, so that multiplier applies to rampage damage
			// too.
			SetDamage(20*(1+m_Level));
			SetEnergy(5);
		}
		if(GetHealth()<=(GetMaxHealth()/3))
		{
			m_Face.Angry();
			//随机多倍伤害
			if(Random.Range(0,99)<90)
			{
				SetDamage(GetDamage()*Random.Range(2,2+m_Level));
			}
			else
			{
				SetDamage(GetDamage()*(m_Level+1)*20);
			}
		}
		else
		{
			m_Face.Complacent();
		}
	}


}
