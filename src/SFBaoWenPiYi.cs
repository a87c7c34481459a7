using UnityEngine;

/// <summary>
/// Armour that raises the enemy coin bonus by 0.25.
/// </summary>
public class SFBaoWenPiYi : SFArmorBase {
	/// <summary>
	/// monster coin up
	/// </summary>
	public override void Special()
	{
		SFGameManager.Manager().SetEXTCoin(0.25f);
	}
}
