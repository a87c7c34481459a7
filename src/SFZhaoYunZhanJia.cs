using UnityEngine;

/// <summary>
/// Armour that grants 50 energy.
/// </summary>
public class SFZhaoYunZhanJia : SFArmorBase {

	/// <summary>
	/// ArmorEffect the specified Target and Owner.
	/// </summary>
	/// <param name="Target">Target.</param>
	/// <param name="Owner">Owner.</param>
	public override void ArmorEffect(GameObject Target, GameObject Owner)
	{
		Owner.GetComponent<SFCharactor>().SetEnergy(50);
	}

}
