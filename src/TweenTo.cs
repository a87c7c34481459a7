/*
 * Back button: reads TweenItem.curContainer, then aims the scale tween at that container and the
 * position tween at TankButton or EmptyObject.
 */
using UnityEngine;

public class TweenTo : MonoBehaviour {

	public GameObject AttackButtonMode;
	public GameObject MarketContainer;
	public GameObject TankContainer;
	public GameObject EquipContainer;
	public GameObject TankButton;
	public GameObject EmptyObject;
	public TweenPositionChange tpc;
	public TweenLocalscaleChange trc;

	void OnClick () {
		if (SFTouchSystem.islock)
			return;
		// Only the targets are set here; the tweens play in those components' own OnClick.
		// FoodContainer matches no case and leaves both targets as they were.
		switch (TweenItem.curContainer)
		{
		case TweenItem.ContainerItem.AttackContainer:
			trc.Contain = AttackButtonMode;
			tpc.Contain = EmptyObject;
			break;
		case TweenItem.ContainerItem.MarketContainer:
			trc.Contain = MarketContainer;
			tpc.Contain = EmptyObject;
			// Back in the market after a detour, its own back leads to the main screen again.
			TweenItem.curContainer = TweenItem.ContainerItem.AttackContainer;
			break;
		case TweenItem.ContainerItem.TankContainer:
			trc.Contain = TankContainer;
			tpc.Contain = TankButton;
			break;
		case TweenItem.ContainerItem.EquipContainer:
			trc.Contain = EquipContainer;
			tpc.Contain = EmptyObject;
			break;
		}
	}
}
