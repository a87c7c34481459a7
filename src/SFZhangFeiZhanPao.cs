using UnityEngine;

/// <summary>
/// Armour that adds 80 to 107 extra attack; the int maximum is excluded.
/// </summary>
public class SFZhangFeiZhanPao : SFArmorBase {
	/// <summary>
	/// ArmorEffect the specified Target and Owner.
	/// </summary>
	/// <param name="Target">Target.</param>
	/// <param name="Owner">Owner.</param>
	public override void ArmorEffect(GameObject Target, GameObject Owner)
	{
		Owner.GetComponent<SFCharactor>().SetExtraATK(Random.Range(80,108));
	}
}
