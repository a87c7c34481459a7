/*
 * Trigger that makes entered coins home in by adding SFAutoTrace and pushes entered enemies
 * horizontally toward its center.
 */
using UnityEngine;

public class SFTomado : SFRampageBase {
    Vector2 pos1;
    Vector2 pos2;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Coin")
        {
            other.gameObject.AddComponent<SFAutoTrace>();
        }
        if (other.tag == "Enermy")
        {
            // Force scales with the x gap: an enemy 2 units to the right gets (-400, 0).
            Vector2 dir = new Vector2(transform.position.x - other.transform.position.x, 0);
            other.rigidbody2D.AddForce(dir * 200);
        }
    }
}
