/*
 * Switches the store between its peach, coin and diamond views by the clicked object's name, 0.2
 * seconds after the click.
 */
using UnityEngine;

public class TopItemClick : MonoBehaviour {

	public GameObject HeartView;
	public GameObject CoinView;
	public GameObject DiamondView;
	public UILabel Title;
	void OnClick()
	{
		Invoke ("ChangeItem", 0.2f);
	}

	void ChangeItem()
	{
		// Exactly one view stays active and the title follows it; any other name leaves the views
		// unchanged.
		switch (transform.name)
		{
		case "heart":
			HeartView.SetActive(true);
			CoinView.SetActive(false);
			DiamondView.SetActive(false);
			Title.text = "Peach Store";
			break;

		case "coin":
			HeartView.SetActive(false);
			CoinView.SetActive(true);
			DiamondView.SetActive(false);
			Title.text = "Coin Store";
			break;

		case "diamond":
			HeartView.SetActive(false);
			CoinView.SetActive(false);
			DiamondView.SetActive(true);
			Title.text = "Diamond Store";
			break;
		}

	}
}
