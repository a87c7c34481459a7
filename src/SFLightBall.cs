/*
 * On touching the Player tag, asks the game manager to attack the player for 2 and shows a hit
 * effect.
 */
using UnityEngine;

public class SFLightBall : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            SFGameManager.Manager().AttackThePlayer(2);
            SFEffectCreator.GetSingleTone().GetHitEffect(other.transform.position);
        }
    }
}
