/*
 * Loads effect prefabs from Resources once at Start and spawns copies on request, most of them
 * taking the main camera's rotation. Callers reach it through the static m_EffectCreator, which is
 * set at the end of Start, so GetSingleTone returns null before that. Spawners that take a
 * Transform parent the copy to it so the effect moves with that object, while the others leave it
 * free in the scene. Some spawners return the instance for the caller to keep or destroy.
 */
using UnityEngine;

public class SFEffectCreator : MonoBehaviour {
	
	private GameObject HeartEffect;
	private GameObject coinStartEffect;
	private GameObject CoinEffect;
	private GameObject HitEffect;
	private GameObject ExplodeEffect;
	private GameObject SmokeEffect;
	private GameObject FlashEffect;
	private GameObject FinalSkillLight;
	private GameObject SFBoomEffect;
	private GameObject CloudEffect;
	private GameObject SpeedEffect;
	private GameObject SpaceTimeLineEffect;
	private GameObject LightSpeedEffect;
	private GameObject StartBoomEffect;
	private GameObject FlyingStartEffect;
	private GameObject SpaceTimeDoor;
	private GameObject ElectricityBolt;
	private GameObject XiaoYEffect;
	private GameObject HealthRecoverEffect;
	private GameObject KOEffect;
	private GameObject BombBoomEffect;
	
	private GameObject SlashEffect;
	
	/// <summary>
	/// Static handle set in Start; if several SFEffectCreator objects exist, the last one to start
	/// is the one returned.
	/// </summary>
	public static SFEffectCreator m_EffectCreator;
	
	void Start () {

		// Each path is under a Resources folder; an asset that fails to load leaves its field
		// null, and only GetSFBoomEffect checks for that before instantiating.
		HitEffect = Resources.Load("Effect/CFXM_Hit_B White") as GameObject;
		ExplodeEffect = Resources.Load("Effect/Explosion") as GameObject;
		SmokeEffect = Resources.Load("Effect/Smoke") as GameObject;
		FlashEffect = Resources.Load("Effect/CFXM_Flash") as GameObject;
		FinalSkillLight = Resources.Load("Effect/FinalSkillLight") as GameObject;
		SFBoomEffect = Resources.Load("Effect/SFBoom") as GameObject;
		CloudEffect = Resources.Load("Effect/Cloud") as GameObject;
		SpeedEffect = Resources.Load("Effect/AirSpeed") as GameObject;
		SpaceTimeLineEffect = Resources.Load("Effect/SpaceTimeLine") as GameObject;
		LightSpeedEffect = Resources.Load("Effect/LightSpeed") as GameObject;
		coinStartEffect = Resources.Load("Effect/coinStartEffect") as GameObject;
		StartBoomEffect = Resources.Load("Effect/StartBoom") as GameObject;
		FlyingStartEffect = Resources.Load("Effect/FlyingStart") as GameObject;
		SpaceTimeDoor = Resources.Load("Effect/SpaceTimeDoor") as GameObject;
		ElectricityBolt = Resources.Load("Effect/ElectricityBolt") as GameObject;
		XiaoYEffect = Resources.Load("Effect/XiaoYEffect") as GameObject;
		HealthRecoverEffect = Resources.Load("Effect/HealthRecover") as GameObject;
		KOEffect = Resources.Load("Effect/KO") as GameObject;
		BombBoomEffect = Resources.Load("Effect/BombBoom") as GameObject;		
		SlashEffect = Resources.Load("Effect/CFXM_SmallExplosionAlt") as GameObject;
		CoinEffect = Resources.Load("Effect/Coin") as GameObject;
		HeartEffect = Resources.Load("Effect/Heart") as GameObject;
		
		// Fetches this same component, assigned last so the handle only appears after every prefab
		// is loaded.
		m_EffectCreator = this.GetComponent<SFEffectCreator>();
	}
	
	public static SFEffectCreator GetSingleTone(){
		return m_EffectCreator;
	}
	
	public void GetCoinEffect(Vector3 pos){
		// The copy takes the main camera's rotation and is not parented, so it stays where it was
		// spawned.
		Instantiate(CoinEffect,pos,Camera.main.transform.rotation);
	}
	
	public void GetHeartEffect(Vector3 pos){
		Instantiate(HeartEffect,pos,Camera.main.transform.rotation);
	}
	
	public void GetHitEffect(Vector3 pos){
		Instantiate(HitEffect,pos,Camera.main.transform.rotation);
	}
	
	public void GetHitEffectFollow(Vector3 pos,Transform target){
		// The cast with as is needed because this Instantiate overload returns Object; parenting
		// afterward keeps the spawn position, and from then on the effect moves with target.
		GameObject effect = Instantiate(HitEffect,pos,Camera.main.transform.rotation) as GameObject;
		
		effect.transform.parent = target;
	}
	
	public void GetExplosionEffect(Vector3 pos){
		Instantiate(ExplodeEffect,pos,Camera.main.transform.rotation);
	}
	
	public void GetSmokeEffect(Vector3 pos){
		Instantiate(SmokeEffect,pos,Camera.main.transform.rotation);
	}
	
	public void GetFlashEffect(Vector3 pos,Transform target){
		GameObject effect = Instantiate(FlashEffect,pos,Camera.main.transform.rotation) as GameObject;
		
		effect.transform.parent = target;
	}
	
	public void GetFinalSkillEffect(Vector3 pos,Transform target){
		GameObject effect = Instantiate(FinalSkillLight,pos,Camera.main.transform.rotation) as GameObject;
		
		effect.transform.parent = target;
	}
	
	public void GetSFBoomEffect(Vector3 pos,Transform target){
		// Unlike the other spawners, this one skips silently when its prefab is missing, and it
		// uses identity rotation.
		if(SFBoomEffect){
			GameObject effect = Instantiate(SFBoomEffect,pos,Quaternion.identity) as GameObject;
			effect.transform.parent = target;
		}
	}
	
	public GameObject GetCloud(Vector3 pos,Transform target){
		// Rotation comes from target rather than the camera, and the instance is returned for the
		// caller to keep or destroy.
		GameObject effect = Instantiate(CloudEffect,pos,target.rotation) as GameObject;
		
		effect.transform.parent = target;
		
		return effect;
	}
	
	public GameObject GetAirSpeedEffect(Vector3 pos,Transform target){
		
		GameObject effect = Instantiate(SpeedEffect,pos,Camera.main.transform.rotation) as GameObject;
		
		effect.transform.parent = target;
		
		return effect;
	}
	
	public GameObject GetSpaceTimeLineEffect(Vector3 pos,Transform target){
		
		// The effect starts 3 units to the right of pos, so pos (10,0,0) spawns it at (13,0,0).
		pos += Vector3.right * 3f;
		
		GameObject effect = Instantiate(SpaceTimeLineEffect,pos,Camera.main.transform.rotation) as GameObject;
		
		effect.transform.parent = target;
		
		return effect;
	}
	
	public void GetLightSpeedEffect(Vector3 pos){
		Instantiate(LightSpeedEffect,pos,Camera.main.transform.rotation);
	}
	
	public void GetCoinStartEffect(Vector3 pos){
		Instantiate(coinStartEffect,pos,Camera.main.transform.rotation);
	}
	
	public void GetStartBoom(Vector3 pos){
		Instantiate(StartBoomEffect,pos,Camera.main.transform.rotation);
	}
	
	public void GetFlyingStartEffect(Vector3 pos){
		Instantiate(FlyingStartEffect,pos,Camera.main.transform.rotation);
	}
	
	public GameObject GetSpaceTimeDoor(Vector3 pos){
		// Returned unparented, so moving or destroying it is left to the caller.
		return Instantiate(SpaceTimeDoor,pos,Camera.main.transform.rotation) as GameObject;
	}
	
	public GameObject GetElectricityBolt(Vector3 pos){
		return Instantiate(ElectricityBolt,pos,Camera.main.transform.rotation) as GameObject;
	}
	
	public void GetXiaoYAttackEffect(Vector3 pos){
		Instantiate(XiaoYEffect,pos,Camera.main.transform.rotation);
	}
	
	public void GetXiaoYAttackEffectFollow(Vector3 pos,Transform target){
		GameObject effect = Instantiate(XiaoYEffect,pos,Camera.main.transform.rotation) as GameObject;
		
		effect.transform.parent = target;
	}
	
	public void GetHealthRecoverEffect(Vector3 pos,Transform target){
		GameObject effect = Instantiate(HealthRecoverEffect,pos,Camera.main.transform.rotation) as GameObject;
		
		effect.transform.parent = target;
	}
	
	public void GetKOEffect(){
		// Placed one unit along world z from the camera, parented to the camera so it stays in
		// view as the camera moves, and destroyed after one second.
		GameObject effect = Instantiate(KOEffect,Camera.main.transform.position + Vector3.forward,Camera.main.transform.rotation) as GameObject;
		
		effect.transform.parent = Camera.main.transform;
		
		Destroy(effect,1f);
	}
	
	public void GetBombBoom(Vector3 pos){
		Instantiate(BombBoomEffect,pos,Camera.main.transform.rotation);
	}
	
	public void GetSlashEffect(Transform target){
		// Spawns at target's own position with identity rotation, ignoring the camera, then
		// follows target.
		GameObject effect = Instantiate(SlashEffect,target.position,Quaternion.identity) as GameObject;
		effect.transform.parent = target;
	}
	
}
