using UnityEngine;

/// <summary>
/// Armour giving 20 energy and 68 to 97 extra attack, because the int maximum is excluded.
/// </summary>
public class SFDGZhanJia : SFArmorBase {

	/// <summary>
	/// ArmorEffect the specified Target and Owner.
	/// </summary>
	/// <param name="Target">Target.</param>
	/// <param name="Owner">Owner.</param>
	public override void ArmorEffect(GameObject Target, GameObject Owner)
	{
		Owner.GetComponent<SFCharactor>().SetEnergy(20);
		Owner.GetComponent<SFCharactor>().SetExtraATK(Random.Range(68,98));
	}
}
