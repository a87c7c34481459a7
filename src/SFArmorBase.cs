/*
 * Base for armor items: on Start it registers its own object as the player character's armor, then
 * runs the Special hook for subclasses.
 */
using UnityEngine;

public class SFArmorBase : MonoBehaviour {

	void Start () {
        SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().ImTheArmor(gameObject);
        Special();
	}
	
    public virtual void Special()
    {

    }



    public virtual void ArmorEffect(GameObject Target,GameObject Owner)
    {        
    }
}
