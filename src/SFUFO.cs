/*
 * Helper that registers with SFGameManager and hovers 1 left of and 1 above the player with a
 * small bob. HelperAction swaps this component for SFHelperUFO, which starts the rescue flight.
 */
using UnityEngine;

public class SFUFO : MonoBehaviour
{
	private Transform Player;
	private float angle;
	
	void Start () {
		SFGameManager.Manager().ImAHelper(this.gameObject);
		Player = SFGameManager.Manager().GetPlayerObj().transform;
	}

	void Update () {
		Follow();
	}

	void Follow()
	{
		Vector3 pos = Player.position;
		pos.x--;
		pos.y++;
		angle += Time.deltaTime * 15;
		float bob = Mathf.Cos(angle);
		bob *= 0.5f;
		pos.y = Mathf.Lerp(pos.y,pos.y + bob,Time.deltaTime*2);
		transform.position = pos;
	}
	void HelperAction()
	{
		gameObject.AddComponent<SFHelperUFO>();
		// SFHelperUFO is added before this component is removed, so the GameObject keeps moving.
		Destroy(this);
	}
}
