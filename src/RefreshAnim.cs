/*
 * On click, selects the market character for animation and shows its description and name from the
 * login JSON, indexed one-based.
 */
using UnityEngine;

public class RefreshAnim : MonoBehaviour 
{
	//refresh panel in market
	void OnClick()
	{
		MarketItem.AnimChoice = MarketItem.ChaChoice;
		StaticObject.Introduction.text = SetWhenLogin.c_jd["CharacterMarket"][MarketItem.ChaChoice-1]["funtion"].ToString();
		StaticObject.TitleName.text = SetWhenLogin.c_jd["CharacterMarket"][MarketItem.ChaChoice-1]["name"].ToString();
	}
}
