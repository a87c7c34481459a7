/*
 * On click, brings the character sprite forward with sorting order 1, only while the market
 * container's x scale is exactly 1.
 */
using UnityEngine;

public class SetChaPrite : MonoBehaviour
{
	private Transform MarketContainer;
	private SpriteRenderer ChaSprite;
	void Start ()
	{
		ChaSprite = FindMyObject.Single().ChaSprite;
		MarketContainer = FindMyObject.Single().MarketContainer;
	}

	void OnClick()
	{
		if (MarketContainer.localScale.x == 1f) {
						ChaSprite.sortingOrder = 1;
				} 
	}
}
