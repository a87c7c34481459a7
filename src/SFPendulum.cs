/*
 * A swinging hazard that triggers once. It uses the signed distance, so only a player to the left
 * of the pendulum counts. The warning sound repeats every frame while that distance is below 6.
 * Below 3, it plays Work, scares the player and stops checking.
 */
using UnityEngine;

public class SFPendulum : MonoBehaviour
{

	private GameObject player;
	
	private bool isActive;
	
	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		gameObject.tag = "Hazard";
		
		gameObject.layer = LayerMask.NameToLayer("Enermy");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!isActive)
		{
			float dis = transform.position.x - player.transform.position.x;
			
			if (dis < 6f)
			{
				SoundPlayer.GetSoundPlayer().PlayWarningSound();
			}
			
			if (dis < 3)
			{
				// 进入战斗状态
				GetComponent<Animator>().Play("Work");
				isActive = true;
				
				SFGameManager.Manager().ScareYou();
			}
		}
	}
}
