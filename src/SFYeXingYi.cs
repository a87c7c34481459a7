using UnityEngine;

/// <summary>
/// Armour that sets the player's animator speed to 1.5.
/// </summary>
public class SFYeXingYi : SFArmorBase {
	/// <summary>
	/// player Speed up
	/// </summary>
	public override void Special()
	{
		SFGameManager.Manager().GetPlayerObj().GetComponent<Animator>().speed=1.5f;
	}
}
