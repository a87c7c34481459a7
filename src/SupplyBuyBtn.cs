using UnityEngine;

/// <summary>
/// Confirm button for a diamond purchase in the supply market; the object's name and tag drive what
/// is offered.
/// </summary>
public class SupplyBuyBtn : MonoBehaviour {
	Transform DiamConfirm;
	TweenAlpha DiamAlpha;
	TweenScale DiamScale;
	UILabel DiamLabel;
	ConfirmBuy DiamCB;
	string[] parts;
	string who;
	ShowConfirmWindow scw;
	// Use this for initialization
	void Awake () {

		who = transform.tag;

		// The name is split on 'D', so a name like "50D10" gives parts[0] = "50" (amount) and
		// parts[1] = "10" (diamond cost); a name without 'D' leaves parts one element long and
		// ShowDiamWin fails.
		parts = transform.name.Split ('D');
		scw = transform.GetComponent<ShowConfirmWindow> ();

	}

	void Start () {
		DiamConfirm = FindMyObject.Single ().DiamConfirm;
		DiamAlpha = FindMyObject.Single ().DiamAlpha;
		DiamScale = FindMyObject.Single ().DiamScale;
		DiamLabel = FindMyObject.Single ().DiamLabel;
		DiamCB = DiamConfirm.FindChild ("DiamondButton").GetComponent<ConfirmBuy> ();
	}
	void OnClick()
	{
		ShowDiamWin ();
	}
	void ShowDiamWin()
	{
		DiamCB.SetButton (parts [0], parts [1] , who,"SupplyMarket");
		scw.ShowConfirmWin (DiamScale, DiamAlpha);
		// Only the "HeartBox" and "CoinBox" tags set the label; any other tag leaves the previous
		// text showing.
		switch (who)
		{
		case "HeartBox":
			DiamLabel.text = "Would you cost " + parts [1] + " diamonds to purchase: " + parts[0] + " peaches";
			break;
		case "CoinBox":
			DiamLabel.text = "Would you cost " + parts [1] + " diamonds to purchase: " + parts[0] + " coins";
			break;
		}

	}

}
