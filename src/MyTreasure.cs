/*
 * Static coin, diamond and heart balances, changed through MyInfo.SetMyTreasure.
 */
using UnityEngine;

public class MyTreasure : MonoBehaviour {
	
	public static int mCoin;
	public static int mDiamond;
	public static int mHeart = 0;
}
