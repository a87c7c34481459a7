/*
 * Loads three prefabs from Resources in Start and serves them through a static instance; GetLoader
 * returns null until that Start has run.
 */
using UnityEngine;

public class SFLoader : MonoBehaviour 
{
	GameObject TolietPlunger;
	GameObject SlowDownEffect;
	GameObject Crack;
	static SFLoader m_Loader;

	void Start()
	{
		TolietPlunger = Resources.Load("Prefabs/Armmo/TolietPlunger") as GameObject;
		SlowDownEffect = Resources.Load("Effect/SlowDown") as GameObject;
		Crack = Resources.Load("Effect/Crack") as GameObject;
		m_Loader = GetComponent<SFLoader>();
	}
	
	public static SFLoader GetLoader()
	{
		return m_Loader;
	}

	public GameObject GetTolietPlunger()
	{
		return TolietPlunger;
	}

	public GameObject GetSlowDownEffect()
	{
		return SlowDownEffect;
	}

	public GameObject GetCrack()
	{
		return Crack;
	}

}
