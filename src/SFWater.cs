/*
 * A slippery patch that slices the player once on contact. It is set as an untagged trigger. When
 * the player moves more than 3 units right of the patch, it releases control and removes itself.
 */
using UnityEngine;

public class SFWater : MonoBehaviour 
{
	private GameObject Player;
	private bool isActive;
	private Vector3 startPos;
	
	void Start()
	{
		collider2D.isTrigger = true;
		gameObject.tag = "Untagged";
	}
	
	void Update()
	{
		if (isActive)
		{
			if (Player.transform.position.x - startPos.x > 3f)
			{
				Player.SendMessage("ReleaseBeControl");
				Destroy(gameObject);
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D hit)
	{
		// Because Player is set on the first contact, the check lets only one slice happen.
		if (Player == null && hit.gameObject.tag == "Player")
		{
			hit.gameObject.GetComponent<SFCharactor>().Slice(15);
			Player = hit.gameObject;
			startPos = transform.position;
			transform.localScale = new Vector3(1,0.2f,0);
			isActive = true;
			SoundPlayer.GetSoundPlayer().PlaySliceSound();
		}
	}
}
