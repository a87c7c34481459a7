/*
 * Base for pickup items. Each frame the item's x moves halfway toward the player; on touching the
 * player it applies the virtual ApplyEffect, plays Sound, makes the character happy and destroys
 * itself.
 */
using UnityEngine;

public class SFToolBase : MonoBehaviour {

    Transform player;

	public float EffectTime =5f;


    void Awake()
    {
        // Cached in Awake, so a player object must exist when the item is created.
        player = SFGameManager.Manager().GetPlayerObj().transform;
        gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Tool";
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;
        // A trigger collider makes OnTriggerEnter2D fire on contact instead of a physical
        // collision.
        collider2D.isTrigger = true;
		startTime = Time.time;
    }

    void Update()
    {
        TraceThePlayer();
    }

    public void TraceThePlayer()
    {
        Vector3 pos = transform.position;
        // Halves the x gap each frame, e.g. 8 units, then 4, then 2, so the speed depends on frame
        // rate.
        pos.x = Mathf.Lerp(pos.x, player.position.x,0.5f);
        
        transform.position = pos;
    }

   float startTime;

    
    void OnTriggerEnter2D( Collider2D other ) {
        // Only a collider on the player's own transform counts; child colliders do not.
        if (other.transform == player)
        {
            m_Target = other.gameObject;
            ApplyEffect(other.gameObject);
            Sound();   
            SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().Happy();
			Destroy(gameObject);
		}
        
        
    }
    GameObject m_Target;
    public virtual void Sound() {
        SoundPlayer.GetSoundPlayer().PlayToolSound();
    }

    public virtual void ApplyEffect(GameObject g)
    {
	
    }
}
