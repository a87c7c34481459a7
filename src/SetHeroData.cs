/*
 * Derives hero combat values from a level.
 */
using UnityEngine;

public class SetHeroData : MonoBehaviour {
	
	/// <summary>
	/// Returns hurtFloat, hurtInt, RampageTime and SkillRecoverTime in that order; level 2 with
	/// both times at 10 gives 1.6, 12, 12 and 9.
	/// </summary>
	private static float[] SetHeroDataByLevel(int level, float RampageTime, float SkillRecoverTime)
	{
		float hurtFloat = 1.2f + 0.2f * level;
		float hurtInt =10 +1*level;
		RampageTime += RampageTime * level *0.1f; 
		SkillRecoverTime -= SkillRecoverTime * 0.05f * level;
		float[] floatArray = {hurtFloat, hurtInt,RampageTime,SkillRecoverTime};
		
		return floatArray;
	}
	
}
