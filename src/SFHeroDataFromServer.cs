/*
 * Holds a hero record as an id and indexes, which SFMappingList turns into names.
 */
using UnityEngine;

public class SFHeroDataFromServer : MonoBehaviour {

	public int id;
	public int[] modelList;
	public int weaponID;
	public int armourID;
	public int level;
	public int modelUsingID;
}
