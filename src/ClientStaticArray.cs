/*
 * Holds global lookup tables as static ArrayLists shared across scenes: equipment flags for
 * characters, pets, vehicles, weapons, armor and clothes, pet state and level lists, and the
 * matching price lists. The lists are untyped, so each element comes back as object and must be
 * cast by the reader.
 */
using UnityEngine;
using System.Collections;

public class ClientStaticArray  {

	//角色装备标识
	public static ArrayList ChaFlag = new ArrayList ();
	public static ArrayList PetFlag = new ArrayList ();
	public static ArrayList VehFlag = new ArrayList ();
	public static ArrayList WepFlag = new ArrayList ();
	public static ArrayList ArmFlag = new ArrayList ();
	public static ArrayList CloFlag = new ArrayList ();

	//宠物状态
	public static ArrayList PetSpirit = new ArrayList ();
	public static ArrayList PetState = new ArrayList ();
	public static ArrayList PetsStage = new ArrayList ();
	public static ArrayList PetsLevel = new ArrayList ();
	public static ArrayList ChaLevel = new ArrayList ();
	public static ArrayList PetFuntion = new ArrayList ();
	public static ArrayList ClothNum = new ArrayList ();

	//装备价格
	public static ArrayList ChaPrice = new ArrayList ();
	public static ArrayList PetPrice = new ArrayList ();
	public static ArrayList VehPrice = new ArrayList ();
	public static ArrayList WepPrice = new ArrayList ();
	public static ArrayList ArmPrice = new ArrayList ();
	public static ArrayList CloPrice = new ArrayList ();

	/// <summary>
	/// Only the counts of these two lists are read here, by WAMarketInstance, as the number of
	/// owned boxes to load.
	/// </summary>
	public static ArrayList WepOwn = new ArrayList ();
	public static ArrayList ArmOwn = new ArrayList ();

}
