// Stands in for NGUI's button event list (the UIButton On Click entries set in the inspector): on a
// click it calls the named public method on the target object, as that list does.
using UnityEngine;

public class ButtonEvent : MonoBehaviour
{
	public GameObject target;
	public string method;

	void OnClick()
	{
		target.SendMessage(method);
	}
}
