/*
 * Holds static hero, pat, weapon and armour names, plus a diamond count that PayForResurgence
 * lowers by 20 when it holds at least 20.
 */
using UnityEngine;

public class SFMessage : MonoBehaviour
{
	public static string HeroName = "XY";
	public static string PatName;
	public static string WeaponName;
	public static string ArmourName;

	//复活需要钻石量
	static int DiamondNum;
	public static int GetDiamondNum()
	{
		return DiamondNum;
	}
	public static void PayForResurgence()
	{

		if(DiamondNum >=20)
		{
			DiamondNum -=20;
		}
		else
		{

		}
	}
}
