/*
 * Static market selection state: CurrentItem is 4 for weapons and 5 for armor, and a choice of 0
 * means nothing is chosen.
 */
using UnityEngine;

public class MarketItem {

	public static  int CurrentItem;

	public static int ChaChoice;
	public static int ClothChoice;
	public static int PetChoice;
	public static int VehChoice;
	public static int WepChoice;
	public static int ArmChoice;

	public static int AnimChoice;

	//给战斗时用的宠物与装备选择使用
	public static int VehShowChoice;
	public static int PetShowChoice;

}
