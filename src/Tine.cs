/*
 * A spike hazard that attacks once, when the player comes within DisToCha horizontally. It plays
 * its animation and sound at that moment.
 */
using UnityEngine;

public class Tine : SFHazard 
{
	private GameObject Player;
	public float DisToCha;
	private Animator m_ani;
	private bool isActive;
	
	// Use this for initialization
	void Start () 
	{
		gameObject.tag = "Hazard";
		Player = GameObject.FindGameObjectWithTag("Player");
		m_ani = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!isActive)
		{
			if(Mathf.Abs(this.transform.position.x - Player.transform.position.x) <= DisToCha)
			{
				m_ani.Play("Attack");
				SoundPlayer.GetSoundPlayer().PlaySpineSound();
				
				isActive = true;
				
				// The scare is shown only when the player is less than 1 unit above the spike, or
				// anywhere below it.
				if (Player.transform.position.y - transform.position.y < 1f)
				{
					SFGameManager.Manager().ScareYou();
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Every time the player enters the trigger, they take one damage, even before the spike
		// has activated.
		if (other.gameObject.tag == "Player")
		{
			other.gameObject.SendMessage("UnderAttack", 1);
		}
	}
}
