/*
 * On click, plays a touch effect, claims the login reward, then hides this button's parent panel.
 */
using UnityEngine;

public class GetReward : MonoBehaviour 
{
	void OnClick () 
	{
		SFButtonTouchEffect.GetManager().TouchEffect(transform.position, Vector3.one);
		SFLoginReward.GetManager().GetTheReward();
		transform.parent.gameObject.SetActive(false);
	}
}
