/*
 * Every ten seconds, shows its row's coin price from PropInfo.Coin with a dollar sign and renames
 * itself Coin plus the row number. Rows past the end of the array are left unchanged.
 */
using UnityEngine;

public class PropPrice : Num
{
	
	private UILabel m_coin;
	
	// Use this for initialization
	void Start ()
	{
		m_coin = GetComponent<UILabel> ();
		InvokeRepeating ("GetCoinNum", 0, 10);
	}
	
	void GetCoinNum ()
	{
		string index = GetMyIndex ();
		transform.name = "Coin" + index;
	
		int PropPos = int.Parse (index);
		if (PropInfo.instance.Coin.Length >= PropPos) {
			m_coin.text = PropInfo.instance.Coin [PropPos - 1].ToString () + "$";
		}
		
	}
}
