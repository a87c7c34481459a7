/*
 * Opens the supply store from another screen. It records which fully open container the back tween
 * should return to, then shows the peach, coin or diamond view chosen through SetMyItem.
 */
using UnityEngine;

public class TurnToSupply : MonoBehaviour {


	public GameObject HeartView;
	public GameObject CoinView;
	public GameObject DiamondView;
	public UILabel Title;
	SpriteRenderer ChaSprite;
	Transform MarketContainer;
	GameObject AttackContainer;
	public TweenLocalscaleChange ts;

	string mItem;

	// Looked up while the scene loads: the main screen is hidden once another container opens.
	void Awake()
	{
		AttackContainer = GameObject.Find("AttackModebutton");
	}
	void Start()
	{
		ChaSprite = FindMyObject.Single().ChaSprite;
		MarketContainer = FindMyObject.Single().MarketContainer;

	}
	public void SetMyItem(string item)
	{
		mItem = item;

	}
	void OnClick()
	{
		ChaSprite.sortingOrder = 1;
		// Only a scale of exactly 1 counts as open. When neither container is open, ts.Contain and
		// TweenItem.curContainer keep their previous values.
		if(MarketContainer.localScale.x == 1)
		{
			ts.Contain = MarketContainer.gameObject;
			TweenItem.curContainer = TweenItem.ContainerItem.MarketContainer;

		}
		else if(AttackContainer.transform.localScale.x == 1)
		{
			ts.Contain = AttackContainer;
			TweenItem.curContainer = TweenItem.ContainerItem.AttackContainer;
		}
		// mItem holds D, C or H from SetMyItem; anything else, including an unset null, switches
		// no view.
		switch (mItem)
		{
		case "D":
			HeartView.SetActive(false);
			CoinView.SetActive(false);
			DiamondView.SetActive(true);
			Title.text = "购买钻石";
			break;
			
		case "C":
			HeartView.SetActive(false);
			CoinView.SetActive(true);
			DiamondView.SetActive(false);
			Title.text = "购买金币";
			break;
			
		case "H":
			HeartView.SetActive(true);
			CoinView.SetActive(false);
			DiamondView.SetActive(false);
			Title.text = "购买体力";
			break;
		}

	}
}
