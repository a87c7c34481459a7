/*
 * Counts down from Awake; after the given duration it sends the named release message to the
 * target and destroys itself.
 */
using UnityEngine;

public class SFEffect : MonoBehaviour {

	private float m_StartTime;
	
	private float m_EffectTime = 5f;

	private string m_releaseStateName;

	private GameObject m_Target;

	void Awake()
	{
		m_StartTime = Time.time;
	}

	/// <summary>
	/// The duration counts from Awake, not from this call.
	/// </summary>
	public void Effect(GameObject Target, float effectTime, string releaseStateName)
	{
		m_Target = Target;
		m_EffectTime = effectTime;
		m_releaseStateName = releaseStateName;
	}

	void Update()
	{
		if(Time.time - m_StartTime > m_EffectTime)
		{
			m_Target.SendMessage(m_releaseStateName);
			Destroy(gameObject);
		}
	}
}
