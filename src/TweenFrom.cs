/*
 * Closes whichever top-level container is fully shown and records it in TweenItem.curContainer,
 * while also choosing what the position tween will move.
 */
using UnityEngine;

public class TweenFrom : MonoBehaviour {

	public GameObject SupplyContainer;
	public GameObject AttackButtonMode;
	public GameObject MarketContainer;
	public GameObject TankContainer;
	public GameObject EquipContainer;
	public GameObject TankButton;
	public GameObject EmptyObject;
	public TweenPositionChange tpc;
	TopItemTweenScale ts;
	
	void Awake () {
		ts = GetComponent<TopItemTweenScale>();
	}
	void OnClick()
	{
		// A TankButton left of x = 1 becomes the position tween's target; otherwise EmptyObject
		// takes that role.
		if(TankButton.transform.position.x < 1)
		{
			tpc.Contain = TankButton;
		}
		else
		{
			tpc.Contain = EmptyObject;
		}
		// Any branch below that matches overrides this assignment. When none matches, it stays,
		// but ChangeScale is not called.
		if(SupplyContainer.transform.localScale.y >= 0.95f)
		{
			ts.Contain = SupplyContainer;
		}
		// Only the first container at 95% height or more, checked in this order, is closed.
		if(AttackButtonMode.transform.localScale.y >= 0.95f)
		{
			ts.Contain = AttackButtonMode;
			TweenItem.curContainer = TweenItem.ContainerItem.AttackContainer;
			ts.ChangeScale();
		}
		else if(MarketContainer.transform.localScale.y >= 0.95)
		{
			ts.Contain = MarketContainer;
			TweenItem.curContainer = TweenItem.ContainerItem.MarketContainer;
			ts.ChangeScale();
		}
		else if(TankContainer.transform.localScale.y >= 0.95f)
		{
			ts.Contain = TankContainer;
			TweenItem.curContainer = TweenItem.ContainerItem.TankContainer;
			ts.ChangeScale();
		}
		else if(EquipContainer.transform.localScale.y >= 0.95f)
		{
			ts.Contain = EquipContainer;
			TweenItem.curContainer = TweenItem.ContainerItem.EquipContainer;
			ts.ChangeScale();
		}
		
	}

}
