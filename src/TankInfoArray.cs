/*
 * Static parallel arrays for the world and friend rankings; SetMyAvatar fills WeiboAvatar with the
 * player's image first.
 */
using UnityEngine;

public class TankInfoArray : MonoBehaviour {
	
	public static string[] WorldName;
	public static int[] WorldScore;
	public static Texture2D[] WorldAvatar;
	public static string[] WeiboName;

	public static int[] WeiboScore;
	public static Texture2D[] WeiboAvatar;
	
	public static string[] Id;
}
