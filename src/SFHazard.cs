/*
 * Tags itself Hazard. On collision it deals 1 damage to a Player-tagged object through the game
 * manager, or sends UnderAttack with 20 to an Enermy-tagged one, which is enough to kill a default
 * or Shield enemy.
 */
using UnityEngine;

public class SFHazard : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		gameObject.tag = "Hazard";
	}
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "Player" )
		{
			SFGameManager.Manager().AttackThePlayer(1);
		}
		
		if(other.gameObject.tag == "Enermy" )
		{
			other.gameObject.SendMessage("UnderAttack",20);
		}
	}
	
}
