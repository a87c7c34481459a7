/*
 * Shared navigation state: TweenFrom and TurnToSupply record the open container, and TweenTo reads
 * it. It starts as AttackContainer.
 */
using UnityEngine;

public class TweenItem {

	public enum ContainerItem
	{
		AttackContainer,
		MarketContainer,
		TankContainer,
		EquipContainer,
		FoodContainer
	}

	public enum ButtonItem
	{
		AttackButton,
		TankButton
	}
	public static ContainerItem curContainer;
	public static ButtonItem curButton;
}
