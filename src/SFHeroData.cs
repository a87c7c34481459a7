/*
 * Holds one hero's level, name, equipment and model names.
 */
using UnityEngine;

public class SFHeroData : MonoBehaviour {

	public int m_Level;
	public string m_HeroName;
	public string m_Weapon;
	public string m_Armour;
	public string m_ModelSelect;
	public string[] m_Model;

}
