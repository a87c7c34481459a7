/*
 * Numeric state codes for a market box button, matched against CurrentState in CPSpriteChange.
 */
using UnityEngine;

public class BoxButtonState {
	
	public const uint Normal=0;
	public const uint BeChose=1;
	public const uint Lockin=2;
	public const uint Unbuy=3;
}
