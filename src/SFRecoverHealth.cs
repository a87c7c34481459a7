using UnityEngine;

/// <summary>
/// Restores one health on any trigger contact, whatever the tag.
/// </summary>
public class SFRecoverHealth : MonoBehaviour {

	/// <summary>
	/// Raises the trigger enter2 d event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter2D(Collider2D other)
	{
		SFGameManager.Manager().RecoverHealth(1);
	}
}
