using UnityEngine;

/// <summary>
/// A coin on the road: the player's touch adds one coin (and one point) to the run, plays the
/// pickup sound and takes the coin away.
/// </summary>
public class SFCoin : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			SFGameManager.Manager().GetACoin(1);
			SoundPlayer.GetSoundPlayer().PlayToolSound();
			Destroy(gameObject);
		}
	}
}
